/*
 * Checks the per-car report and the record list and editor reached from it. WriteLada saves three
 * cars and four fill-ups: three for Lada, car 100, and one for Volga, car 110. Read captures the
 * report's six figure labels as text. Edit selects a list line and presses Изменить, so the editor
 * opens on that line's row.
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

public class ReportTests
{
    static readonly string[] Figures = { "SumKMLabel", "CountFUELSLabel", "TotalLitresLabel", "SumUELabel", "FUEL100Label", "Price1KMLabel" };

    static void WriteLada()
    {
        // Each fill-up is a DATA day count, PROBEG, LITRES, SUMMA and the car id; Niva has no
        // fill-ups.
        Files.Write(new[] { "Lada", "Volga", "Niva" }, new object[] { 45000.5, 1000, 40, 2000, 100 }, new object[] { 45001.25, 1500, 30, 1500, 100 },
            new object[] { 45002.5, 2000, 35, 1750, 100 }, new object[] { 45003.5, 5000, 50, 2500, 110 });
    }

    static Action<Form> Read(List<string[]> reports)
    {
        return f => reports.Add(Figures.Select(n => Field<Label>(f, n).Text).ToArray());
    }

    [Fact]
    public void ReportSumsTheCarsFillUps()
    {
        WriteLada();
        var reports = new List<string[]>();
        Program(Click("Lada"), Click("Результат"), Read(reports), Click("Всё понятно"), f =>
        {
            Files.Delete();
            Click("Результат")(f);
        }, Read(reports), Click("Всё понятно"), Click("Главное меню"), Click("Выход"));
        // With the files gone, the report is built from the data already loaded.
        var lada = new[] { "1000", "3", "105.00", "5250.00", "6.50", "3.25" };
        // Lada covers a distance of 2000 - 1000 = 1000 over 3 fill-ups, with 105 litres and 5250
        // spent. The fill-ups after the first give (30 + 35) / 1000 × 100 = 6.50 and (1500 + 1750)
        // / 1000 = 3.25.
        Assert.Equal(new[] { lada, lada }, reports);
    }

    [Fact]
    public void PerKmFiguresAreBlankWithoutDistance()
    {
        WriteLada();
        var reports = new List<string[]>();
        Program(Click("Volga"), Click("Результат"), Read(reports), Click("Всё понятно"), Click("Главное меню"),
            Click("Niva"), Click("Результат"), Read(reports), Click("Всё понятно"), Click("Главное меню"), Click("Выход"));
        // Volga's single fill-up gives no distance and Niva has none, so both per-distance figures
        // stay blank.
        Assert.Equal(new[] { new[] { "0", "1", "50.00", "2500.00", "", "" }, new[] { "0", "0", "0.00", "0.00", "", "" } }, reports);
    }

    static Action<Form> Edit(int line)
    {
        return f =>
        {
            Field<ListBox>(f, "ListBox1").SelectedIndex = line;
            Click("Изменить")(f);
        };
    }

    [Fact]
    public void RecordEditIsSavedAndTheReportRebuilt()
    {
        WriteLada();
        string[] lines = null, boxes = null;
        var reports = new List<string[]>();
        Program(Click("Lada"), Click("Результат"), Click("Данные..."), f =>
        {
            lines = Field<ListBox>(f, "ListBox1").Items.Cast<string>().ToArray();
            Edit(1)(f);
        }, f =>
        {
            boxes = new[] { "TextBox2", "TextBox3", "TextBox4", "TextBox5", "DayUpDown", "MonthUpDown", "YearUpDown" }.Select(n => Field<Control>(f, n).Text).ToArray();
            Field<NumericUpDown>(f, "DayUpDown").Value = 20;
            Field<TextBox>(f, "TextBox2").Text = "1200";
            Field<TextBox>(f, "TextBox4").Text = "900";
            Click("Сохранить")(f);
        }, Click("ОК"), Read(reports), Click("Всё понятно"), Click("Главное меню"), Click("Выход"));
        Assert.Equal(new[] { "15.03.2023 1000 40 2000", "16.03.2023 1500 30 1500", "17.03.2023 2000 35 1750" }, lines);
        // The editor boxes for the second line hold odometer, litres, sum and price, then day,
        // month and year.
        Assert.Equal(new[] { "1500", "30", "1500", "50", "16", "3", "2023" }, boxes);
        DataRow row = Files.Read().Tables["FUEL"].Rows[1];
        // Moving the day from 16 to 20 adds 4 to DATA, from 45001.25 to 45005.25. With sum 900 and
        // price 50, litres are computed as 900 / 50 = 18.
        Assert.Equal(new object[] { 45005.25, 1200, 18.0, 900.0, 50.0 }, new[] { "DATA", "PROBEG", "LITRES", "SUMMA", "PRICEPERLITRE" }.Select(c => row[c]));
        // The rebuilt report has litres 40 + 18 + 35 = 93 and sum 4650, giving (18 + 35) / 1000 ×
        // 100 = 5.30 and (900 + 1750) / 1000 = 2.65.
        Assert.Equal(new[] { "1000", "3", "93.00", "4650.00", "5.30", "2.65" }, reports.Single());
    }

    [Fact]
    public void RecordEditorComputesTheCheckedValueTakesOnlyNumbersAndRefusesImpossibleDates()
    {
        WriteLada();
        string before = File.ReadAllText(Files.Data);
        var said = new List<string>();
        string[] typed = null;
        Program(Click("Lada"), Click("Результат"), Click("Данные..."), Edit(0), f =>
        {
            string type(string name, string keys)
            {
                var box = Field<TextBox>(f, name);
                foreach (char key in keys)
                {
                    var press = new KeyPressEventArgs(key);
                    // OnKeyPress is protected, so reflection feeds each key to the box's handlers.
                    // A key they leave unhandled is appended, as typing would do.
                    typeof(Control).GetMethod("OnKeyPress", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { press });
                    if (!press.Handled)
                        box.Text += key;
                }
                return box.Text;
            }
            Field<RadioButton>(f, "RadioButton4").Checked = true;
            Field<TextBox>(f, "TextBox3").Text = "";
            typed = new[] { type("TextBox3", "4x5,5,"), Field<TextBox>(f, "TextBox4").Text, type("TextBox2", "0123456789"), Field<TextBox>(f, "TextBox4").Enabled.ToString() };
            Field<NumericUpDown>(f, "DayUpDown").Value = 31;
            Field<NumericUpDown>(f, "MonthUpDown").Value = 4;
            Click("Сохранить")(f);
        }, Answer(DialogResult.OK, said), Click("Отмена"), Click("ОК"), Click("Всё понятно"), Click("Главное меню"), Click("Выход"));
        // x and the second comma are refused, and 45,5 × 50 gives the sum 2275 in a disabled box.
        // The odometer keeps 1000 and takes digits up to nine characters.
        Assert.Equal(new[] { "45,5", "2275", "100001234", "False" }, typed);
        Assert.Equal(new[] { "Выбрана некорректная дата" }, said);
        // Day 31 of month 4 is refused on Сохранить, so the data file is unchanged.
        Assert.Equal(before, File.ReadAllText(Files.Data));
    }
}
