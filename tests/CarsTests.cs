using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Ui;

public class CarsTests
{
    [Fact]
    public void StartShowsAButtonPerCarAboveExit()
    {
        Files.Write(new[] { "Lada", "Volga" }, null);
        string[] buttons = null;
        Program(f => buttons = f.Controls.OfType<Button>().OrderBy(b => b.Top).Select(b => b.Text).ToArray(), Click("Выход"));
        Assert.Equal(new[] { "Редактировать список Авто", "Lada", "Volga", "Выход" }, buttons);
    }
}
