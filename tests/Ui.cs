using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the program's forms on one UI thread. A WinForms timer acts on the topmost shown form,
/// one step a tick, so that each modal form and message box is answered in turn.
/// </summary>
static class Ui
{
    static readonly BlockingCollection<Action> Work = new BlockingCollection<Action>();
    static Exception Failure;

    static Ui()
    {
        var thread = new Thread(() =>
        {
            Application.ThreadException += (s, e) => Failure = Failure ?? e.Exception;
            foreach (var action in Work.GetConsumingEnumerable())
                action();
        });
        thread.IsBackground = true;
        thread.SetApartmentState(ApartmentState.STA);
        thread.Start();
    }

    /// <summary>Starts the program as its Main does and runs the steps on its forms.</summary>
    public static void Program(params Action<Form>[] steps)
    {
        Run(LitroMerka.Units.LitroMerka.Main, steps);
    }

    /// <summary>
    /// Calls start on the UI thread; the steps act on the forms it shows. A failed step, or a form
    /// still open a while after the last step, closes every form and fails the test, and so does
    /// an end before the last step.
    /// </summary>
    public static void Run(Action start, params Action<Form>[] steps)
    {
        var done = new ManualResetEventSlim();
        Work.Add(() =>
        {
            Failure = null;
            int next = 0;
            bool posted = false;
            DateTime last = DateTime.MaxValue;
            var timer = new System.Windows.Forms.Timer { Interval = 40 };
            // Mono fires no tick while one is running, so each step is posted to the message loop
            // and may open a modal form whose loop goes on ticking.
            timer.Tick += delegate
            {
                Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible && !(f.Modal && f.DialogResult != DialogResult.None));
                if (top == null || posted)
                    return;
                if (Failure != null || DateTime.Now - last > TimeSpan.FromSeconds(5))
                {
                    Failure = Failure ?? new Exception(top.GetType().Name + " was left open: " + Said(top));
                    top.Close();
                }
                else if (next < steps.Length)
                {
                    var step = steps[next++];
                    if (next == steps.Length)
                        last = DateTime.Now;
                    posted = true;
                    top.BeginInvoke((MethodInvoker)delegate
                    {
                        posted = false;
                        try { step(top); }
                        catch (Exception e) { Failure = Failure ?? e; }
                    });
                }
            };
            timer.Start();
            try { start(); }
            catch (Exception e) { Failure = Failure ?? e; }
            timer.Dispose();
            if (next < steps.Length)
                Failure = Failure ?? new Exception("the program ended before step " + next);
            done.Set();
        });
        done.Wait();
        if (Failure != null)
            ExceptionDispatchInfo.Capture(Failure).Throw();
    }

    public static T Find<T>(Control parent, string text) where T : Control
    {
        return All(parent).OfType<T>().First(c => c.Text == text);
    }

    public static IEnumerable<Control> All(Control parent)
    {
        return parent.Controls.Cast<Control>().SelectMany(c => new[] { c }.Concat(All(c)));
    }

    public static T Field<T>(object owner, string name)
    {
        return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
    }

    /// <summary>The text of a message box, or the caption of another form.</summary>
    public static string Said(Form f)
    {
        var text = f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
        return text == null ? f.Text : (string)text.GetValue(f);
    }

    public static Action<Form> Click(string text)
    {
        return f => Find<Button>(f, text).PerformClick();
    }

    public static Action<Form> Menu(params string[] path)
    {
        return f =>
        {
            Menu menu = f.Menu;
            foreach (var text in path)
                menu = menu.MenuItems.Cast<MenuItem>().First(m => m.Text == text);
            ((MenuItem)menu).PerformClick();
        };
    }

    /// <summary>Answers a message box with the button of that result; its text goes into said.</summary>
    public static Action<Form> Answer(DialogResult result, List<string> said = null)
    {
        return f =>
        {
            if (said != null)
                said.Add(Said(f));
            Field<Button[]>(f, "buttons").First(b => b != null && b.Text == result.ToString()).PerformClick();
        };
    }

    /// <summary>Presses InputForm's keys: digits, ',' the separator, 'C', '&lt;' and '&gt;'.</summary>
    public static Action<Form> Keys(string keys)
    {
        return f =>
        {
            foreach (char key in keys)
            {
                string text = key == '<' ? "<<" : key == '>' ? ">>" : key == ',' ? Borland.Vcl.Units.SysUtils.DecimalSeparator.ToString() : key.ToString();
                Find<Button>(f, text).PerformClick();
            }
        };
    }
}

/// <summary>The data and schema files beside the program, as the program names them.</summary>
static class Files
{
    public static readonly string Dir = Path.GetDirectoryName(typeof(CarsUnit.CarsForm).Assembly.Location);
    public static readonly string Data = Path.Combine(Dir, "LitroMerkaData.xml");
    public static readonly string Schema = Path.Combine(Dir, "LitroMerkaSchema.xml");

    public static void Delete()
    {
        File.Delete(Data);
        File.Delete(Schema);
    }

    /// <summary>
    /// Writes the cars (IDs 100, 110, ...) and, where fuel is given, a FUEL table of rows
    /// { DATA, PROBEG, LITRES, SUMMA, CARS_ID }.
    /// </summary>
    public static void Write(string[] cars, params object[][] fuel)
    {
        var ds = new DataSet("LitroMerka");
        DataTable t = Table(ds, "CARS", "NAME", typeof(string));
        t.Columns["NAME"].Unique = true;
        foreach (var name in cars)
            t.Rows.Add(null, name);
        if (fuel != null)
        {
            t = Table(ds, "FUEL", "DATA", typeof(double), "PROBEG", typeof(int), "LITRES", typeof(double), "SUMMA", typeof(double),
                "PRICEPERLITRE", typeof(double), "ISFULLTANK", typeof(bool), "CARS_ID", typeof(int), "COMMENTS", typeof(string));
            foreach (var r in fuel)
                t.Rows.Add(null, r[0], r[1], r[2], r[3], Convert.ToDouble(r[3]) / Convert.ToDouble(r[2]), true, r[4], "");
        }
        ds.WriteXmlSchema(Schema);
        ds.WriteXml(Data);
    }

    static DataTable Table(DataSet ds, string name, params object[] columns)
    {
        DataTable t = ds.Tables.Add(name);
        DataColumn id = t.Columns.Add("ID", typeof(int));
        id.AutoIncrement = true;
        id.AutoIncrementSeed = 100;
        id.AutoIncrementStep = 10;
        for (int i = 0; i < columns.Length; i += 2)
            t.Columns.Add((string)columns[i], (Type)columns[i + 1]);
        return t;
    }

    public static DataSet Read()
    {
        var ds = new DataSet();
        ds.ReadXmlSchema(Schema);
        ds.ReadXml(Data);
        return ds;
    }
}
