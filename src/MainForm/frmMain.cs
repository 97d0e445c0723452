/*
 * Records fuel fill-ups for the selected car and shows a fuel-use summary, keeping all data in an
 * XML data file and an XML schema file next to the executable. frmMain_Load must run first,
 * because it sets both file paths, sizes the three buttons to the screen and fills the date
 * pickers with today. FuelButton_Click checks the chosen date and collects values through the
 * select and input forms. It reloads the files into the shared Global_DataSet1, creates the FUEL
 * table if it is missing, and appends one row. RepButton_Click reloads the same files and filters
 * FUEL rows through the shared Global_DataView1 by MainForm.SelectedCarID. It then hands totals
 * and averages to SummaryUnit as strings and shows the summary form.
 */
using JustADataUnit.Units;
using MainForm.Units;
using SelectUnit.Units;
using Borland.Delphi;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using Garvezo.WindowsCE;
using Borland.Vcl.Units;
using Borland.Vcl;

namespace MainForm
{
    [Borland.Delphi.TUnitName("MainForm")]
    public class frmMain : Form
    {
        private System.ComponentModel.Container Components = null;

        private System.Windows.Forms.Button FuelButton;
        private System.Windows.Forms.Button RepButton;
        private System.Windows.Forms.Button ExitButton;
        private System.Windows.Forms.SaveFileDialog SaveFileDialog1;
        /// <summary>
        /// Day, month and year are read together by SysUtils.TryEncodeDate. These ranges (day 1–31,
        /// month 1–12, year 2000–2100) still allow dates such as 30 February, which the encode
        /// rejects.
        /// </summary>
        private System.Windows.Forms.NumericUpDown DayUpDown;
        private System.Windows.Forms.NumericUpDown MonthUpDown;
        private System.Windows.Forms.NumericUpDown YearUpDown;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.Label Label2;
        private System.Windows.Forms.Label Label3;
        /// <summary>
        /// Sets the starting layout and wires the event handlers. The positions given here for the
        /// three big buttons are replaced in frmMain_Load by sizes computed from the screen.
        /// </summary>
        private void InitializeComponent()
        {
            this.ExitButton = new System.Windows.Forms.Button();
            this.FuelButton = new System.Windows.Forms.Button();
            this.RepButton = new System.Windows.Forms.Button();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.DayUpDown = new System.Windows.Forms.NumericUpDown();
            this.MonthUpDown = new System.Windows.Forms.NumericUpDown();
            this.YearUpDown = new System.Windows.Forms.NumericUpDown();
            this.Label1 = new System.Windows.Forms.Label();
            this.Label2 = new System.Windows.Forms.Label();
            this.Label3 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // ExitButton
            // 
            this.ExitButton.Location = new System.Drawing.Point(8, 232);
            this.ExitButton.Name = "ExitButton";
            this.ExitButton.Size = new System.Drawing.Size(216, 56);
            this.ExitButton.TabIndex = 5;
            this.ExitButton.Text = "Главное меню";
            this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
            // 
            // FuelButton
            // 
            this.FuelButton.Location = new System.Drawing.Point(8, 72);
            this.FuelButton.Name = "FuelButton";
            this.FuelButton.Size = new System.Drawing.Size(216, 56);
            this.FuelButton.TabIndex = 3;
            this.FuelButton.Text = "Заправка";
            this.FuelButton.Click += new System.EventHandler(this.FuelButton_Click);
            // 
            // RepButton
            // 
            this.RepButton.Location = new System.Drawing.Point(8, 152);
            this.RepButton.Name = "RepButton";
            this.RepButton.Size = new System.Drawing.Size(216, 64);
            this.RepButton.TabIndex = 4;
            this.RepButton.Text = "Результат";
            this.RepButton.Click += new System.EventHandler(this.RepButton_Click);
            // 
            // SaveFileDialog1
            // 
            this.SaveFileDialog1.Filter = "CSV|*.csv|All files|*.*";
            // 
            // DayUpDown
            // 
            this.DayUpDown.AccessibleDescription = "";
            this.DayUpDown.Location = new System.Drawing.Point(8, 32);
            this.DayUpDown.Maximum = new decimal(new int[4] { 31, 0, 0, 0 });
            this.DayUpDown.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
            this.DayUpDown.Name = "DayUpDown";
            this.DayUpDown.Size = new System.Drawing.Size(48, 20);
            this.DayUpDown.TabIndex = 0;
            this.DayUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
            // 
            // MonthUpDown
            // 
            this.MonthUpDown.Location = new System.Drawing.Point(80, 32);
            this.MonthUpDown.Maximum = new decimal(new int[4] { 12, 0, 0, 0 });
            this.MonthUpDown.Minimum = new decimal(new int[4] { 1, 0, 0, 0 });
            this.MonthUpDown.Name = "MonthUpDown";
            this.MonthUpDown.Size = new System.Drawing.Size(48, 20);
            this.MonthUpDown.TabIndex = 1;
            this.MonthUpDown.Value = new decimal(new int[4] { 1, 0, 0, 0 });
            // 
            // YearUpDown
            // 
            this.YearUpDown.Location = new System.Drawing.Point(160, 32);
            this.YearUpDown.Maximum = new decimal(new int[4] { 2100, 0, 0, 0 });
            this.YearUpDown.Minimum = new decimal(new int[4] { 2000, 0, 0, 0 });
            this.YearUpDown.Name = "YearUpDown";
            this.YearUpDown.Size = new System.Drawing.Size(64, 20);
            this.YearUpDown.TabIndex = 2;
            this.YearUpDown.Value = new decimal(new int[4] { 2000, 0, 0, 0 });
            // 
            // Label1
            // 
            this.Label1.Location = new System.Drawing.Point(8, 8);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(40, 24);
            this.Label1.TabIndex = 6;
            this.Label1.Text = "День";
            // 
            // Label2
            // 
            this.Label2.Location = new System.Drawing.Point(80, 8);
            this.Label2.Name = "Label2";
            this.Label2.Size = new System.Drawing.Size(40, 24);
            this.Label2.TabIndex = 7;
            this.Label2.Text = "Месяц";
            // 
            // Label3
            // 
            this.Label3.Location = new System.Drawing.Point(160, 8);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(40, 24);
            this.Label3.TabIndex = 8;
            this.Label3.Text = "Год";
            // 
            // frmMain
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(232, 293);
            this.Controls.Add(this.Label3);
            this.Controls.Add(this.Label2);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.YearUpDown);
            this.Controls.Add(this.MonthUpDown);
            this.Controls.Add(this.DayUpDown);
            this.Controls.Add(this.RepButton);
            this.Controls.Add(this.FuelButton);
            this.Controls.Add(this.ExitButton);
            this.MinimizeBox = false;
            this.Name = "frmMain";
            this.Text = "LitroMerka";
            this.Resize += new System.EventHandler(this.frmMain_Resize);
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.ResumeLayout(false);
        }
        
        private void ExitButton_Click(object sender, System.EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Does nothing further unless the date encodes, the select dialog is not cancelled, all
        /// four input values are non-zero and the user confirms twice. Only then does it load the
        /// files, add one FUEL row for the selected car and write the data file.
        /// </summary>
        private void FuelButton_Click(object sender, System.EventArgs e)
        {
            SelectUnit.SelectForm SelectForm;
            InputUnit.InputForm InputForm;
            System.Data.DataRow NewRow;
            bool IsFullTank;
            string LogMessage;
            TDateTime TimeStamp;
            // The decimal picker values are cast to ushort for the Delphi encoder. If the date is
            // impossible, such as 31 April, the result is false and only the message in the else
            // branch appears.
            if (SysUtils.TryEncodeDate((ushort)YearUpDown.Value, (ushort)MonthUpDown.Value, (ushort)DayUpDown.Value, out TimeStamp))
            {
                SelectForm = new SelectUnit.SelectForm();
                if (SelectForm.ShowDialog() != System.Windows.Forms.DialogResult.Cancel)
                {
                    // The choice made in the select form is copied into InputUnit.TypeOfInput
                    // before the input form is created and shown.
                    InputUnit.Units.InputUnit.TypeOfInput = SelectUnit.Units.SelectUnit.ResultCode;
                    InputForm = new InputUnit.InputForm();
                    InputForm.ShowDialog();
                    InputForm.Dispose();
                    // The input form's dialog result is not checked; the values are read from
                    // InputUnit's static fields instead. The product is non-zero only when none of
                    // price per litre, litres, sum and mileage is zero, so a single zero entry
                    // skips saving without any message.
                    if (InputUnit.Units.InputUnit.priceperlitre * InputUnit.Units.InputUnit.litres * InputUnit.Units.InputUnit.summa * InputUnit.Units.InputUnit.probeg != 0)
                    {
                        IsFullTank = System.Windows.Forms.MessageBox.Show("Заправка до полного бака?", "LitroMerka", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes;
                        // Builds the confirmation text, one value per line, each with the %6.2N
                        // format: two decimals and the locale's thousand separators.
                        LogMessage = "Цена за литр: " + SysUtils.Format("%6.2N", new object[] { InputUnit.Units.InputUnit.priceperlitre }) + "\r\n" + "Литры: " + SysUtils.Format("%6.2N", new object[] { InputUnit.Units.InputUnit.litres }) + "\r\n" + "Сумма: " + SysUtils.Format("%6.2N", new object[] { InputUnit.Units.InputUnit.summa }) + "\r\n" + "Пробег: " + SysUtils.Format("%6.2N", new object[] { InputUnit.Units.InputUnit.probeg, (byte)3 }) + "\r\n";
                        // On No, the entered values are dropped and no file is read or written.
                        if (System.Windows.Forms.MessageBox.Show(LogMessage + "\r\n" + "Сохранить данные?", "LitroMerka", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question, System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Yes)
                        {
                            // Both files must already exist; this method never creates them, so if
                            // either is absent the only result is the message in the else branch.
                            if (File.Exists(MainForm.Units.MainForm.XmlDATA) && File.Exists(MainForm.Units.MainForm.XmlSchema))
                            {
                                try
                                {
                                    // Reset clears tables and schema, so the schema read next
                                    // starts from empty and ReadXml fills rows according to it.
                                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.Reset();
                                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.ReadXmlSchema(MainForm.Units.MainForm.XmlSchema);
                                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.ReadXml(MainForm.Units.MainForm.XmlDATA);
                                    // First save on a schema without FUEL: the table is built in
                                    // code, and then the schema and the still-empty data are
                                    // written back to disk.
                                    if (JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables.IndexOf("FUEL") == -1)
                                    {
                                        try
                                        {
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables.Add("FUEL");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns.Add("ID");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["ID"].Caption = ".";
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["ID"].DataType = Type.GetType("System.Int32");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["ID"].Unique = true;
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["ID"].AutoIncrement = true;
                                            // With seed 100 and step 10, new rows get IDs 100,
                                            // 110, 120 and so on.
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["ID"].AutoIncrementSeed = 100;
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["ID"].AutoIncrementStep = 10;
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns.Add("DATA");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["DATA"].Caption = "Дата";
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["DATA"].DataType = Type.GetType("System.Double");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns.Add("PROBEG");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["PROBEG"].Caption = "Пробег";
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["PROBEG"].DataType = Type.GetType("System.Int32");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns.Add("LITRES");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["LITRES"].Caption = "Литры";
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["LITRES"].DataType = Type.GetType("System.Double");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns.Add("SUMMA");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["SUMMA"].Caption = "Сумма";
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["SUMMA"].DataType = Type.GetType("System.Double");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns.Add("PRICEPERLITRE");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["PRICEPERLITRE"].Caption = "Цена за литр";
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["PRICEPERLITRE"].DataType = Type.GetType("System.Double");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns.Add("ISFULLTANK");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["ISFULLTANK"].Caption = "Признак полного бака";
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["ISFULLTANK"].DataType = Type.GetType("System.Boolean");
                                            // Rows added without an ISFULLTANK value read as true.
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["ISFULLTANK"].DefaultValue = true;
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns.Add("CARS_ID");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["CARS_ID"].Caption = ".";
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["CARS_ID"].DataType = Type.GetType("System.Int32");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns.Add("COMMENTS");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["COMMENTS"].Caption = "Комментарии";
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Columns["COMMENTS"].DataType = Type.GetType("System.String");
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.AcceptChanges();
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.WriteXmlSchema(MainForm.Units.MainForm.XmlSchema);
                                            // The inner catch only shows a message; execution then
                                            // continues to the reload below either way.
                                            JustADataUnit.Units.JustADataUnit.Global_DataSet1.WriteXml(MainForm.Units.MainForm.XmlDATA);
                                        }
                                        catch (Exception)
                                        {
                                            System.Windows.Forms.MessageBox.Show("Ошибка при создании структуры FUEL", "LitroMerka");
                                        }
                                    }
                                    // Reloads from the files just written, so the new row is added
                                    // to the table exactly as the schema on disk defines it.
                                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.Reset();
                                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.ReadXmlSchema(MainForm.Units.MainForm.XmlSchema);
                                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.ReadXml(MainForm.Units.MainForm.XmlDATA);
                                    JustADataUnit.Units.JustADataUnit.Global_DataView1.Table = JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"];
                                    // The filter compares CARS_ID with the selected car id written
                                    // as a quoted literal, so only that car's fill-ups are
                                    // counted.
                                    JustADataUnit.Units.JustADataUnit.Global_DataView1.RowFilter = "CARS_ID = '" + MainForm.Units.MainForm.SelectedCarID + '\'';
                                    if (JustADataUnit.Units.JustADataUnit.Global_DataView1.Count > 0)
                                    {
                                        // Checks against the PROBEG of the last row in the view's
                                        // current order. An equal mileage also triggers the
                                        // warning, because the test is <=.
                                        if (InputUnit.Units.InputUnit.probeg <= SysUtils.StrToInt(Convert.ToString(JustADataUnit.Units.JustADataUnit.Global_DataView1[JustADataUnit.Units.JustADataUnit.Global_DataView1.Count - 1]["PROBEG"])))
                                        {
                                            // The default button is No (Button2), so simply
                                            // confirming the dialog cancels the save.
                                            if (System.Windows.Forms.MessageBox.Show("Введеное значение пробега меньше предыдущего! Сохранить данные?", "LitroMerka", System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Exclamation, System.Windows.Forms.MessageBoxDefaultButton.Button2) != System.Windows.Forms.DialogResult.Yes)
                                            {
                                                // Abort raises an exception. This leaves the try
                                                // block before the row is added, so nothing is
                                                // written.
                                                SysUtils.Abort();
                                            }
                                        }
                                    }
                                    NewRow = JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].NewRow();
                                    // TimeStamp holds only the chosen date as whole days; adding
                                    // the current time of day gives the fraction. For example, a
                                    // date at noon becomes the day count plus 0.5.
                                    double FullDataTime = TimeStamp + TDateTime.TheTime();
                                    // The value is formatted with up to 15 significant digits and
                                    // then stored in the Double column, which converts the string
                                    // back to a number.
                                    NewRow["DATA"] = SysUtils.FloatToStrF(FullDataTime, TFloatFormat.ffGeneral, 15, 0);
                                    NewRow["PROBEG"] = InputUnit.Units.InputUnit.probeg;
                                    NewRow["LITRES"] = InputUnit.Units.InputUnit.litres;
                                    NewRow["SUMMA"] = InputUnit.Units.InputUnit.summa;
                                    NewRow["PRICEPERLITRE"] = InputUnit.Units.InputUnit.priceperlitre;
                                    NewRow["ISFULLTANK"] = IsFullTank;
                                    NewRow["CARS_ID"] = MainForm.Units.MainForm.SelectedCarID;
                                    NewRow["COMMENTS"] = "";
                                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"].Rows.Add(NewRow);
                                    // AcceptChanges marks the new row unchanged before WriteXml
                                    // writes every current row of the data set. Only the data file
                                    // is written here; the schema file stays as loaded.
                                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.AcceptChanges();
                                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.WriteXml(MainForm.Units.MainForm.XmlDATA);

                                }
                                catch (Exception)
                                {
                                    System.Windows.Forms.MessageBox.Show("Ошибка при сохранении данных FUEL", "LitroMerka");
                                }
                            }
                            else
                            {
                                System.Windows.Forms.MessageBox.Show("Не надены файлы данных!", "LitroMerka");
                            }
                        }
                    }
                }
                // The select form is disposed whether or not it was cancelled.
                SelectForm.Dispose();
            }
            else
            {
                System.Windows.Forms.MessageBox.Show("Выбрана некорректная дата", "LitroMerka");
            }
        }

        /// <summary>
        /// Both paths point into the folder of the running assembly. They are stored in
        /// MainForm.Units.MainForm, where both click handlers read them.
        /// </summary>
        private void frmMain_Load(object sender, System.EventArgs e)
        {
            MainForm.Units.MainForm.XmlDATA = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\LitroMerkaData.xml";
            MainForm.Units.MainForm.XmlSchema = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\LitroMerkaSchema.xml";
            int BtnHeight;
            int ScreenWidth = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
            int ScreenHeight = System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height;
            // Divides the height below the date row among the three buttons. The 8 pixels cover
            // four 2-pixel gaps: above the first button, between each pair, and below the last.
            // Example: with a working area of 268, top 32 and height 20, (268 − 32 − 20 − 8) / 3 =
            // 69 using integer division.
            BtnHeight = (ScreenHeight - this.DayUpDown.Top - this.DayUpDown.Height - 8) / 3;

            FuelButton.Width = ScreenWidth - 4;
            FuelButton.Height = BtnHeight;
            FuelButton.Left = 2;
            // Each button starts 2 pixels below the one above it, so the three stack without
            // overlapping. With the example numbers, they start at 54, 125 and 196.
            FuelButton.Top = this.DayUpDown.Top + this.DayUpDown.Height + 2;
            FuelButton.ForeColor = Color.Blue;
            FuelButton.BackColor = Color.LightYellow;

            RepButton.Width = ScreenWidth - 4;
            RepButton.Height = BtnHeight;
            RepButton.Left = 2;
            RepButton.Top = FuelButton.Top + BtnHeight + 2;
            RepButton.ForeColor = Color.Blue;
            RepButton.BackColor = Color.LightYellow;

            ExitButton.Width = ScreenWidth - 4;
            ExitButton.Height = BtnHeight;
            ExitButton.Left = 2;
            ExitButton.Top = RepButton.Top + BtnHeight + 2;
            ExitButton.ForeColor = Color.Red;
            ExitButton.BackColor = Color.LightYellow;

            // The year must stay within the picker's 2000–2100 range, since NumericUpDown rejects
            // values outside Minimum and Maximum.
            YearUpDown.Value = TDateTime.Now().Year();
            MonthUpDown.Value = TDateTime.Now().Month();
            DayUpDown.Value = TDateTime.Now().Day();
        }

        private void frmMain_Resize(object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Builds the summary for the selected car. It shows the mileage span, total litres, number
        /// of fill-ups and total money spent, plus litres per 100 km and money per km when the
        /// mileage span is non-zero.
        /// </summary>
        private void RepButton_Click(object sender, System.EventArgs e)
        {
            {
                // As on the save path, the files are read only when both exist.
                if (File.Exists(MainForm.Units.MainForm.XmlDATA) && File.Exists(MainForm.Units.MainForm.XmlSchema))
                {
                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.Reset();
                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.ReadXmlSchema(MainForm.Units.MainForm.XmlSchema);
                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.ReadXml(MainForm.Units.MainForm.XmlDATA);
                }
                int I;
                double SumMoney = 0;
                int kmAmount = 0;
                double Litres100Km;
                double SummLitres = 0;
                double SumMoney2 = 0;
                double SummLitres2 = 0;
                // If FUEL is absent, no totals are computed; all sums and kmAmount stay 0, and the
                // per-km fields are set to empty.
                if (JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables.IndexOf("FUEL") != -1)
                {
                    JustADataUnit.Units.JustADataUnit.Global_DataView1.Table = JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["FUEL"];
                    JustADataUnit.Units.JustADataUnit.Global_DataView1.RowFilter = "CARS_ID = '" + MainForm.Units.MainForm.SelectedCarID + '\'';
                    if (JustADataUnit.Units.JustADataUnit.Global_DataView1.Count > 0)
                    {
                        try
                        {
                            // Sorting by PROBEG makes row 0 the lowest mileage and the last row
                            // the highest, so kmAmount is the distance covered between them.
                            JustADataUnit.Units.JustADataUnit.Global_DataView1.Sort = "PROBEG";
                            kmAmount = SysUtils.StrToInt(Convert.ToString(JustADataUnit.Units.JustADataUnit.Global_DataView1[JustADataUnit.Units.JustADataUnit.Global_DataView1.Count - 1]["PROBEG"]))
 - SysUtils.StrToInt(Convert.ToString(JustADataUnit.Units.JustADataUnit.Global_DataView1[0]["PROBEG"]));
                            SumMoney = 0;
                            SummLitres = 0;
                            // Starts at index 1, so the lowest-mileage row's litres and money are
                            // left out of these two sums. They feed the per-distance figures
                            // below; the second loop, from index 0, totals every row.
                            for (I = 1; I <= JustADataUnit.Units.JustADataUnit.Global_DataView1.Count - 1; I++)
                            {
                                SumMoney += SysUtils.StrToFloat(Convert.ToString(JustADataUnit.Units.JustADataUnit.Global_DataView1[I]["SUMMA"]));
                                SummLitres += SysUtils.StrToFloat(Convert.ToString(JustADataUnit.Units.JustADataUnit.Global_DataView1[I]["LITRES"]));
                            }
                            SumMoney2 = 0;
                            SummLitres2 = 0;
                            for (I = 0; I <= JustADataUnit.Units.JustADataUnit.Global_DataView1.Count - 1; I++)
                            {
                                SumMoney2 += SysUtils.StrToFloat(Convert.ToString(JustADataUnit.Units.JustADataUnit.Global_DataView1[I]["SUMMA"]));
                                SummLitres2 += SysUtils.StrToFloat(Convert.ToString(JustADataUnit.Units.JustADataUnit.Global_DataView1[I]["LITRES"]));
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                // Every result is handed to SummaryUnit as a string before the summary form is
                // created.
                SummaryUnit.Units.SummaryUnit.SumKM = Borland.Delphi.Units.System.ej(kmAmount);
                SummaryUnit.Units.SummaryUnit.TotalLitres = Borland.Delphi.Units.System.eh(SummLitres2, 6, 2);
                SummaryUnit.Units.SummaryUnit.CountFUELS = Borland.Delphi.Units.System.ej(JustADataUnit.Units.JustADataUnit.Global_DataView1.Count);
                SummaryUnit.Units.SummaryUnit.SumUE = Borland.Delphi.Units.System.eh(SumMoney2, 6, 2);
                // kmAmount is 0 when there is a single row or all rows share one mileage. In that
                // case the per-km fields are left empty instead of dividing by zero.
                if (kmAmount != 0)
                {
                    // Example: mileages 1000, 1500 and 2000 with 40, 30 and 35 litres give
                    // kmAmount = 1000 and SummLitres = 65, so the result is 6.5 litres per 100 km;
                    // TotalLitres shows 105.
                    Litres100Km = SummLitres / kmAmount * 100;
                    SummaryUnit.Units.SummaryUnit.FUEL100 = Borland.Delphi.Units.System.eh(Litres100Km, 6, 2);
                    // The same variable is reused for money per kilometre: the money summed from
                    // index 1 divided by kmAmount.
                    Litres100Km = SumMoney / kmAmount;
                    SummaryUnit.Units.SummaryUnit.Price1KM = Borland.Delphi.Units.System.eh(Litres100Km, 6, 2);
                }
                else
                {
                    SummaryUnit.Units.SummaryUnit.Price1KM = "";
                    SummaryUnit.Units.SummaryUnit.FUEL100 = "";
                }
                SummaryUnit.SummaryForm summaryForm = new SummaryUnit.SummaryForm();
                if (summaryForm.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
                {
                    // A Yes result rebuilds the summary by calling this method again. The current
                    // form is disposed only after that nested call returns.
                    RepButton_Click(sender, e);
                }
                summaryForm.Dispose();
            }
        }

        public frmMain()
        {
            // Must run first, since it creates the controls and connects the Load and Click
            // handlers.
            InitializeComponent();
        }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing)
            {
                if ((Components != null))
                {
                    Components.Dispose();
                }
            }
            base.Dispose(Disposing);
        }

        /// <summary>
        /// Reads and writes go through FormHelper instead of the form itself; the assignment in
        /// InitializeComponent uses this property.
        /// </summary>
        public System.Drawing.Size AutoScaleBaseSize
        {
            get
            {
                return Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
            }
            set
            {
                Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
            }
        }
    }
}
