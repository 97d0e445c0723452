using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Ui;

public class ReportTests
{
    [Fact]
    public void RecordsListTheCarsFillUps()
    {
        Files.Write(new[] { "Lada", "Volga" }, new object[] { 45000.5, 1500, 30.5, 1500, 100 }, new object[] { 45001.5, 1000, 40, 2000, 100 }, new object[] { 45002.5, 7000, 10, 500, 110 });
        string[] lines = null;
        Program(Click("Lada"), Click("Результат"), Click("Данные..."), f => lines = Find<ListBox>(f, "").Items.Cast<string>().ToArray(), Click("ОК"), Click("Всё понятно"), Click("Главное меню"), Click("Выход"));
        Assert.Equal(new[] { "16.03.2023 1000 40 2000", "15.03.2023 1500 30,5 1500" }, lines);
    }
}
