/*
 * Checks fuel logging from a car screen: the keypad, the computed third value, the saved FUEL row,
 * and the cases that must leave the files alone. FillUp scripts one fill-up as a chain of steps.
 * OnCarScreen wraps any number of them between opening a car and leaving through Главное меню and
 * Выход. Rows reads saved FUEL rows as the columns in Values, and Saved snapshots both files so a
 * test can show nothing was written.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;
using static Ui;

public class FuelTests
{
    static readonly string[] Values = { "PROBEG", "LITRES", "SUMMA", "PRICEPERLITRE", "ISFULLTANK", "CARS_ID", "COMMENTS" };

    static object[][] Rows()
    {
        return Files.Read().Tables["FUEL"].Rows.Cast<DataRow>().Select(r => Values.Select(c => r[c]).ToArray()).ToArray();
    }

    static string[] Saved()
    {
        return new[] { File.ReadAllText(Files.Data), File.ReadAllText(Files.Schema) };
    }

    /// <summary>Logs a fill-up through the car screen's "Заправка", answering the two questions.</summary>
    static Action<Form>[] FillUp(string type, string keys, DialogResult fullTank, List<string> said = null)
    {
        // The steps open the fill-up, pick the input type and type the keys, with > after each
        // value. They then answer the full-tank question with fullTank and answer Yes to saving.
        return new[] { Click("Заправка"), Click(type), Keys(keys), Answer(fullTank, said), Answer(DialogResult.Yes, said) };
    }

    static void OnCarScreen(string car, params Action<Form>[][] steps)
    {
        Program(new[] { Click(car) }.Concat(steps.SelectMany(s => s)).Concat(new[] { Click("Главное меню"), Click("Выход") }).ToArray());
    }

    [Fact]
    public void FillUpIsAddedToANewFuelTable()
    {
        Files.Write(new[] { "Lada", "Volga" }, null);
        var said = new List<string>();
        // Litres 40, sum 2000 and odometer 15000 are typed, and the price 2000 / 40 = 50 is
        // computed.
        OnCarScreen("Lada", FillUp("Литры + Сумма", "40>2000>15000>", DialogResult.Yes, said));
        Assert.Equal("Заправка до полного бака?", said[0]);
        Assert.StartsWith("Цена за литр:  50,00\r\nЛитры:  40,00\r\n", said[1]);
        Assert.EndsWith("\r\n\r\nСохранить данные?", said[1]);
        Assert.Equal(new[] { new object[] { 15000, 40.0, 2000.0, 50.0, true, 100, "" } }, Rows());
        double date = (double)Files.Read().Tables["FUEL"].Rows[0]["DATA"];
        // DATA is a day count from the epoch on this line, and its fraction is the time of saving.
        // The check allows up to 0.001 of a day, about 86 seconds.
        Assert.Equal((DateTime.Today - new DateTime(1899, 12, 30)).TotalDays, Math.Floor(date));
        Assert.InRange(DateTime.Now.TimeOfDay.TotalDays - date % 1, 0, 0.001);
    }

    [Fact]
    public void EachInputTypeComputesTheThirdValue()
    {
        Files.Write(new[] { "Lada", "Volga" }, null);
        OnCarScreen("Volga", FillUp("Цена за литр + Сумма", "50>2000>1000>", DialogResult.No), FillUp("Цена за литр + Литры", "50>40>2000>", DialogResult.Yes));
        // Price with sum gives litres 2000 / 50 = 40, and price with litres gives sum 50 × 40 =
        // 2000. The odometer is always typed last.
        Assert.Equal(new[] { new object[] { 1000, 40.0, 2000.0, 50.0, false, 110, "" }, new object[] { 2000, 40.0, 2000.0, 50.0, true, 110, "" } }, Rows());
    }

    [Fact]
    public void KeypadTakesDigitsOneSeparatorAndNineCharactersAndStepsBack()
    {
        var seen = new List<string>();
        Run(() =>
        {
            InputUnit.Units.InputUnit.TypeOfInput = 1;
            new InputUnit.InputForm().ShowDialog();
        }, f =>
        {
            void press(string keys)
            {
                Keys(keys)(f);
                seen.Add(Field<Label>(f, "Label1").Text + ":" + Field<Label>(f, "DigLabel").Text);
            }
            // Trace: > on an empty field or on 0 does not advance. C clears, a second comma is
            // dropped, and only nine characters are taken. 12,5 and 2000 are accepted and move on
            // to Сумма and Пробег, where both commas of ,15, are dropped. < steps back to the
            // earlier value, and on the first field it leaves the keypad.
            press(">");
            press("0>");
            press("C12,5,");
            press("C1234567890");
            press("C12,5>");
            press("2000>");
            press(",15,");
            press("<");
            press("<");
            press("<");
        });
        Assert.Equal(new[] { "Литры:", "Литры:0", "Литры:12,5", "Литры:123456789", "Сумма:", "Пробег:", "Пробег:15", "Сумма:2000", "Литры:12,5", "Литры:12,5" }, seen);
        // Leaving with < stores none of the typed values, so all four stay 0.
        Assert.Equal(new[] { 0.0, 0, 0, 0 }, new[] { InputUnit.Units.InputUnit.litres, InputUnit.Units.InputUnit.summa, InputUnit.Units.InputUnit.priceperlitre, InputUnit.Units.InputUnit.probeg });
    }

    [Fact]
    public void ImpossibleDateCancelAndLeavingTheKeypadSaveNothing()
    {
        Files.Write(new[] { "Lada" }, null);
        string[] before = Saved();
        var said = new List<string>();
        OnCarScreen("Lada", new[] { f =>
        {
            // Day 31 of month 2 does not exist, so the fill-up is refused with a message. Day 28
            // passes, and that form is cancelled.
            Field<NumericUpDown>(f, "DayUpDown").Value = 31;
            Field<NumericUpDown>(f, "MonthUpDown").Value = 2;
            Click("Заправка")(f);
        }, Answer(DialogResult.OK, said), f =>
        {
            Field<NumericUpDown>(f, "DayUpDown").Value = 28;
            Click("Заправка")(f);
        }, Click("Отмена"), Click("Заправка"), Click("Литры + Сумма"), Keys("<") });
        Assert.Equal(new[] { "Выбрана некорректная дата" }, said);
        Assert.Equal(before, Saved());
    }

    [Fact]
    public void LowerOdometerAsksAgainAndMissingFilesAreReported()
    {
        Files.Write(new[] { "Lada" }, new object[] { 45000.5, 2000, 40, 2000, 100 });
        string[] before = Saved(), afterNo = null;
        object[][] afterYes = null;
        var said = new List<string>();
        // Odometer 2000 against the saved 2000 already counts as lower. Answering No reports a
        // FUEL save error and writes nothing. 1900 with Yes is saved. With the files deleted, the
        // third fill-up is refused.
        OnCarScreen("Lada", FillUp("Литры + Сумма", "30>1500>2000>", DialogResult.Yes), new[] { Answer(DialogResult.No, said), Answer(DialogResult.OK, said), f => afterNo = Saved() },
            FillUp("Литры + Сумма", "30>1500>1900>", DialogResult.Yes), new[] { Answer(DialogResult.Yes, said), f =>
            {
                afterYes = Rows();
                Files.Delete();
            } },
            FillUp("Литры + Сумма", "30>1500>2500>", DialogResult.Yes), new[] { Answer(DialogResult.OK, said) });
        const string Lower = "Введеное значение пробега меньше предыдущего! Сохранить данные?";
        Assert.Equal(new[] { Lower, "Ошибка при сохранении данных FUEL", Lower, "Не надены файлы данных!" }, said);
        Assert.Equal(before, afterNo);
        Assert.Equal(new object[] { 2000, 1900 }, afterYes.Select(r => r[0]));
        // The refused fill-up did not create the data file again.
        Assert.False(File.Exists(Files.Data));
    }
}
