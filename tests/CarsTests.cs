/*
 * Drives the whole program through its windows to check the start screen, the car-list editor, the
 * upgrade of older data files, the About box and the way into a car screen. Each test first writes
 * or deletes the data files through Files. It then passes Program a script of steps in the order
 * the windows appear. Steps capture controls into locals, and Answer steps given a list also
 * record the text of the message they answer. Assertions run once Program returns, against the
 * captured values and the files on disk.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static Ui;

public class CarsTests
{
    /// <summary>
    /// Captions are sorted from top to bottom, so the order checked is the on-screen order and not
    /// the order of the Controls collection.
    /// </summary>
    static string[] Buttons(Form f)
    {
        return f.Controls.OfType<Button>().OrderBy(b => b.Top).Select(b => b.Text).ToArray();
    }

    static string[] Cars()
    {
        // Returns the car names as saved in the CARS table of the data file, in row order.
        return Files.Read().Tables["CARS"].Rows.Cast<DataRow>().Select(r => (string)r["NAME"]).ToArray();
    }

    [Fact]
    public void StartShowsAButtonPerCarAboveExit()
    {
        Files.Write(new[] { "Lada", "Volga" }, null);
        string[] buttons = null;
        int[] widths = null;
        Program(f =>
        {
            buttons = Buttons(f);
            widths = f.Controls.OfType<Button>().Select(b => b.Width).Distinct().ToArray();
        }, Click("Выход"));
        Assert.Equal(new[] { "Редактировать список Авто", "Lada", "Volga", "Выход" }, buttons);
        // A single distinct width, equal to the working area less 4, means every button spans the
        // screen with a 2-pixel margin on each side.
        Assert.Equal(new[] { Screen.PrimaryScreen.WorkingArea.Width - 4 }, widths);
    }

    [Fact]
    public void FirstRunCreatesTheCarListAndTheNextStartShowsIt()
    {
        Files.Delete();
        var said = new List<string>();
        string[] first = null, next = null;
        Program(f => first = Buttons(f), Click("Редактировать список Авто"), f =>
        {
            Field<TextBox>(f, "TextBox1").Text = "Lada";
            Click("Добавить")(f);
        }, Click("ОК"), Answer(DialogResult.OK, said));
        Assert.Equal(new[] { "Редактировать список Авто", "Выход" }, first);
        // Saving the edited list asks for a restart instead of adding the button at once. The next
        // run of Program shows the new car.
        Assert.Equal(new[] { "Для вступления изменений в силу необходимо перезапустить программу" }, said);
        Assert.Equal(new[] { "Lada" }, Cars());
        Program(f => next = Buttons(f), Click("Выход"));
        Assert.Equal(new[] { "Редактировать список Авто", "Lada", "Выход" }, next);
    }

    [Fact]
    public void CarListRefusesRepeatsIgnoresEmptyNamesAndAsksBeforeRenameAndDelete()
    {
        Files.Write(new[] { "Lada", "Volga" }, null);
        var said = new List<string>();
        Action<Form> type(string name, string button) => f =>
        {
            Field<TextBox>(f, "TextBox1").Text = name;
            Click(button)(f);
        };
        ListBox list(Form f) => Field<ListBox>(f, "ListBox1");
        // Adding an existing name is refused with a message, and an empty name is dropped with no
        // message. Renaming the second car asks first. The first delete is declined, and the
        // second, with the first line still selected, goes through.
        Program(Click("Редактировать список Авто"), type("Lada", "Добавить"), Answer(DialogResult.OK, said), f =>
        {
            type("", "Добавить")(f);
            Assert.Equal(new[] { "Lada", "Volga" }, list(f).Items.Cast<string>());
            list(f).SelectedIndex = 1;
            type("Niva", "Изменить")(f);
        }, Answer(DialogResult.Yes, said), f =>
        {
            list(f).SelectedIndex = 0;
            Click("Удалить")(f);
        }, Answer(DialogResult.No, said), f =>
        {
            Assert.Equal(new[] { "Lada", "Niva" }, list(f).Items.Cast<string>());
            Click("Удалить")(f);
        }, Answer(DialogResult.Yes, said), Click("ОК"), Answer(DialogResult.OK));
        // Only four prompts are recorded, because the closing restart message is answered without
        // a list.
        Assert.Equal(new[] { "Машина с таким именем уже есть", "Изменить?", "Удалить?", "Удалить?" }, said);
        Assert.Equal(new[] { "Niva" }, Cars());
    }

    /// <summary>
    /// Older layout: DATA is a date-time, PROBEG is text, and FUEL has neither ISFULLTANK nor
    /// COMMENTS.
    /// </summary>
    const string OldSchema = @"<?xml version=""1.0"" standalone=""yes""?>
<xs:schema id=""LitroMerka"" xmlns="""" xmlns:xs=""http://www.w3.org/2001/XMLSchema"" xmlns:msdata=""urn:schemas-microsoft-com:xml-msdata"">
  <xs:element name=""LitroMerka"" msdata:IsDataSet=""true"" msdata:Locale=""ru-RU""><xs:complexType><xs:choice minOccurs=""0"" maxOccurs=""unbounded"">
    <xs:element name=""CARS""><xs:complexType><xs:sequence>
      <xs:element name=""ID"" type=""xs:int"" minOccurs=""0"" /><xs:element name=""NAME"" type=""xs:string"" minOccurs=""0"" />
    </xs:sequence></xs:complexType></xs:element>
    <xs:element name=""FUEL""><xs:complexType><xs:sequence>
      <xs:element name=""ID"" type=""xs:int"" minOccurs=""0"" /><xs:element name=""DATA"" type=""xs:dateTime"" minOccurs=""0"" />
      <xs:element name=""PROBEG"" type=""xs:string"" minOccurs=""0"" /><xs:element name=""LITRES"" type=""xs:double"" minOccurs=""0"" />
      <xs:element name=""SUMMA"" type=""xs:double"" minOccurs=""0"" /><xs:element name=""PRICEPERLITRE"" type=""xs:double"" minOccurs=""0"" />
      <xs:element name=""CARS_ID"" type=""xs:int"" minOccurs=""0"" />
    </xs:sequence></xs:complexType></xs:element>
  </xs:choice></xs:complexType></xs:element>
</xs:schema>";

    /// <summary>
    /// Writes car 100 and one fill-up at ten o'clock local time whose odometer text is probeg. A
    /// test can thus pick a value that converts or one that does not.
    /// </summary>
    static void WriteOld(string probeg)
    {
        string date = new DateTime(2010, 3, 5, 10, 0, 0, DateTimeKind.Local).ToString("o");
        File.WriteAllText(Files.Schema, OldSchema);
        File.WriteAllText(Files.Data, "<LitroMerka><CARS><ID>100</ID><NAME>Lada</NAME></CARS><FUEL><ID>1</ID><DATA>" + date +
            "</DATA><PROBEG>" + probeg + "</PROBEG><LITRES>40</LITRES><SUMMA>2000</SUMMA><PRICEPERLITRE>50</PRICEPERLITRE><CARS_ID>100</CARS_ID></FUEL></LitroMerka>");
    }

    [Fact]
    public void StartUpgradesOlderDataFilesOnce()
    {
        WriteOld("1000");
        Program(Click("Выход"));
        string data = File.ReadAllText(Files.Data), schema = File.ReadAllText(Files.Schema);
        DataTable fuel = Files.Read().Tables["FUEL"];
        Assert.Equal(typeof(double), fuel.Columns["DATA"].DataType);
        // DATA is now a number: the whole part is the written day as a day count, and 10 / 24 is
        // the ten o'clock time, about 0.4167 of a day.
        Assert.Equal(40242 + 10 / 24.0, (double)fuel.Rows[0]["DATA"], 9);
        // The text "1000" has become the number 1000, the new ISFULLTANK column holds true, and
        // CARS_ID still links the car.
        Assert.Equal(new object[] { 1000, 40.0, true, 100 }, new[] { "PROBEG", "LITRES", "ISFULLTANK", "CARS_ID" }.Select(c => fuel.Rows[0][c]));
        Assert.True(fuel.Columns.Contains("COMMENTS"));
        // A second start must leave both files exactly as the first start left them, so the
        // upgrade runs only once.
        Program(Click("Выход"));
        Assert.Equal(data, File.ReadAllText(Files.Data));
        Assert.Equal(schema, File.ReadAllText(Files.Schema));
    }

    [Fact]
    public void FailedUpgradeSaysSoAndDisablesListEditing()
    {
        // "abc" cannot become an odometer number, so the upgrade fails.
        WriteOld("abc");
        var said = new List<string>();
        string[] buttons = null;
        bool editable = true;
        Program(Answer(DialogResult.OK, said), f =>
        {
            buttons = Buttons(f);
            editable = Find<Button>(f, "Редактировать список Авто").Enabled;
        }, Click("Выход"));
        Assert.Equal(new[] { "Ошибка конвертации структуры БД" }, said);
        // After the failure no car button is shown and the list editor cannot be opened.
        Assert.Equal(new[] { "Редактировать список Авто", "Выход" }, buttons);
        Assert.False(editable);
    }

    [Fact]
    public void AboutShowsThePictureAboveTheLabelsAndATapClosesIt()
    {
        Files.Write(new[] { "Lada" }, null);
        PictureBox picture = null;
        Label[] labels = null;
        Program(Menu("Файл", "О программе..."), f =>
        {
            picture = Field<PictureBox>(f, "PictureBox1");
            labels = new[] { Field<Label>(f, "Label1"), Field<Label>(f, "Label2") };
            // OnClick is protected, so reflection raises the picture's Click as a tap would. The
            // tap must close the box, because the next step presses Выход on the start screen.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(picture, new object[] { EventArgs.Empty });
        }, Click("Выход"));
        Assert.Equal(new[] { 120, 60 }, new[] { picture.Width, picture.Height });
        // Each label starts 2 pixels below the control above it, in the order picture, Label1,
        // Label2.
        Assert.Equal(new[] { picture.Bottom + 2, labels[0].Bottom + 2 }, labels.Select(l => l.Top));
        Assert.StartsWith("v.", labels[0].Text);
    }

    [Fact]
    public void ExitMenuItemEndsTheProgram()
    {
        Files.Write(new[] { "Lada" }, null);
        // Passes when Program returns after the menu's exit item, with no Выход button pressed.
        Program(Menu("Файл", "Выход"));
    }

    [Fact]
    public void CarButtonOpensTheCarScreenForTodayAndMainMenuGoesBack()
    {
        Files.Write(new[] { "Lada", "Volga" }, null);
        decimal[] date = null;
        string car = null;
        Form back = null;
        Program(Click("Volga"), f =>
        {
            date = new[] { "DayUpDown", "MonthUpDown", "YearUpDown" }.Select(n => Field<NumericUpDown>(f, n).Value).ToArray();
            car = MainForm.Units.MainForm.SelectedCarID;
            Click("Главное меню")(f);
        }, f => back = f, Click("Выход"));
        Assert.Equal(new decimal[] { DateTime.Today.Day, DateTime.Today.Month, DateTime.Today.Year }, date);
        // The second car written, Volga, is expected under id 110, while other tests expect the
        // first car under 100.
        Assert.Equal("110", car);
        // Главное меню returns to the start screen, a CarsUnit.CarsForm.
        Assert.IsType<CarsUnit.CarsForm>(back);
    }
}
