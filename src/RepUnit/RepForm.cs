/*
 * Shows the fill-ups of the shared data view as text lines and lets one of them be edited and
 * saved. Loading sets the data and schema paths beside the running assembly, fills the list and
 * fits the controls to the screen's working area. Editing hands the selected row to DataEditForm
 * through DataEditUnit's static fields and copies the fields back on Yes. It then writes the data
 * set to XmlDATA and refills the list. A successful save makes the OK button close the form with
 * Yes instead of OK.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Garvezo.WindowsCE;

namespace RepUnit
{
    /// <summary>
    /// Lists the fill-ups of the shared view, one line a row: list index i is view row i.
    /// </summary>
    [TUnitName("RepUnit")]
    public class RepForm : Form
    {
        private System.ComponentModel.Container Components;
        private ListBox ListBox1;
        private Button EditButton;
        private Button OKButton;

        private void InitializeComponent()
        {
            ListBox1 = new ListBox();
            EditButton = new Button();
            OKButton = new Button();
            ControlHelper.SuspendLayout(this);
            // 
            // ListBox1
            // 
            ListBox1.Location = new Point(2, 2);
            ControlHelper.set_Name(ListBox1, "ListBox1");
            ListBox1.Size = new Size(228, 240);
            ControlHelper.set_TabIndex(ListBox1, 0);
            // 
            // EditButton
            // 
            EditButton.Location = new Point(120, 248);
            ControlHelper.set_Name(EditButton, "EditButton");
            EditButton.Size = new Size(104, 40);
            ControlHelper.set_TabIndex(EditButton, 1);
            EditButton.Text = "Изменить";
            EditButton.Click += new EventHandler(EditButton_Click);
            // 
            // OKButton
            // 
            OKButton.DialogResult = DialogResult.OK;
            OKButton.Location = new Point(8, 248);
            ControlHelper.set_Name(OKButton, "OKButton");
            OKButton.Size = new Size(104, 40);
            ControlHelper.set_TabIndex(OKButton, 2);
            OKButton.Text = "ОК";
            // 
            // RepForm
            // 
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(232, 293);
            this.Controls.Add(OKButton);
            this.Controls.Add(EditButton);
            this.Controls.Add(ListBox1);
            MinimizeBox = false;
            ControlHelper.set_Name(this, "RepForm");
            Text = "LitroMerka";
            this.Load += new EventHandler(RepForm_Load);
            ControlHelper.ResumeLayout(this, false);
        }

        private void RepForm_Load(object sender, EventArgs e)
        {
            int ScreenX = Screen.PrimaryScreen.WorkingArea.Width;
            int ScreenY = Screen.PrimaryScreen.WorkingArea.Height;
            RepUnit.Units.RepUnit.XmlDATA = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + "LitroMerkaData.xml";
            RepUnit.Units.RepUnit.XmlSchema = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + "LitroMerkaSchema.xml";
            FillList();
            // Two equal buttons at the bottom, the list over the rest, all with 2-pixel gaps.
            OKButton.Width = (ScreenX - 6) / 2;
            OKButton.Left = 2;
            // The designer height of 40 is kept, so in a working area 268 high the buttons start
            // at 268 - 40 - 2 = 226, and the list below spans 2 to 224.
            OKButton.Top = ScreenY - OKButton.Height - 2;
            OKButton.ForeColor = Color.Red;
            OKButton.BackColor = Color.LightYellow;
            EditButton.Width = OKButton.Width;
            EditButton.Left = OKButton.Left + OKButton.Width + 2;
            EditButton.Top = OKButton.Top;
            EditButton.ForeColor = Color.Blue;
            EditButton.BackColor = Color.LightYellow;
            ListBox1.Left = 2;
            ListBox1.Top = 2;
            ListBox1.Width = ScreenX - 4;
            ListBox1.Height = OKButton.Top - 4;
        }

        /// <summary>
        /// One line a view row: date, odometer, litres and sum.
        /// </summary>
        private void FillList()
        {
            ushort Year = 0, Month = 0, Day = 0;
            // List index i must stay view row i, because EditButton_Click maps SelectedIndex
            // straight back into this same view.
            DataView View = JustADataUnit.Units.JustADataUnit.Global_DataView1;
            ListBox1.Items.Clear();
            for (int i = 0; i < View.Count; i++)
            {
                // DATA is read as a day count whose fraction is the time of day. DecodeDate keeps
                // only day, month and year, so two fill-ups on one day show the same date.
                SysUtils.DecodeDate((TDateTime)Convert.ToDouble(View[i]["DATA"]), ref Year, ref Month, ref Day);
                // Day and month are padded to two digits and the year is not. The other values
                // print in their default text, so a row with PROBEG 1000, LITRES 40 and SUMMA 2000
                // ends in "1000 40 2000".
                ListBox1.Items.Add(SysUtils.Format("%.2d.%.2d.%d %s %s %s", new object[] { Day, Month, Year, View[i]["PROBEG"], View[i]["LITRES"], View[i]["SUMMA"] }));
            }
        }

        /// <summary>
        /// Opens the editor on the selected row; a Yes from it is written back into the row and
        /// saved to the data file.
        /// </summary>
        private void EditButton_Click(object sender, EventArgs e)
        {
            if (ListBox1.SelectedIndex == -1)
            {
                return;
            }
            // The view row at the selected index is the right one only while the list mirrors the
            // view. .Row gives the table row that the assignments below change.
            DataRow Row = JustADataUnit.Units.JustADataUnit.Global_DataView1[ListBox1.SelectedIndex].Row;
            // The editor's values travel only through these static fields. All seven are set
            // before ShowDialog and read back after it, and everything but IsFullTank goes as
            // text.
            DataEditUnit.Units.DataEditUnit.gs_DATA = Convert.ToString(Row["DATA"]);
            DataEditUnit.Units.DataEditUnit.gs_PROBEG = Convert.ToString(Row["PROBEG"]);
            DataEditUnit.Units.DataEditUnit.gs_LITRES = Convert.ToString(Row["LITRES"]);
            DataEditUnit.Units.DataEditUnit.gs_SUMMA = Convert.ToString(Row["SUMMA"]);
            DataEditUnit.Units.DataEditUnit.gs_PRICEPERLITRE = Convert.ToString(Row["PRICEPERLITRE"]);
            DataEditUnit.Units.DataEditUnit.gs_COMMENTS = Convert.ToString(Row["COMMENTS"]);
            DataEditUnit.Units.DataEditUnit.IsFullTank = Convert.ToBoolean(Row["ISFULLTANK"]);
            DataEditUnit.DataEditForm F = new DataEditUnit.DataEditForm();
            if (F.ShowDialog() == DialogResult.Yes)
            {
                try
                {
                    // Strings go into typed columns, and DataRow converts each one to its column's
                    // type, for example "1200" to a number. Text that cannot be converted throws
                    // here and ends in the message below.
                    Row["DATA"] = DataEditUnit.Units.DataEditUnit.gs_DATA;
                    Row["PROBEG"] = DataEditUnit.Units.DataEditUnit.gs_PROBEG;
                    Row["LITRES"] = DataEditUnit.Units.DataEditUnit.gs_LITRES;
                    Row["SUMMA"] = DataEditUnit.Units.DataEditUnit.gs_SUMMA;
                    Row["PRICEPERLITRE"] = DataEditUnit.Units.DataEditUnit.gs_PRICEPERLITRE;
                    Row["COMMENTS"] = DataEditUnit.Units.DataEditUnit.gs_COMMENTS;
                    Row["ISFULLTANK"] = DataEditUnit.Units.DataEditUnit.IsFullTank;
                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.AcceptChanges();
                    // WriteXml with a file name writes the rows of every table without a schema
                    // and replaces the whole file. The schema file is left as it is.
                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.WriteXml(RepUnit.Units.RepUnit.XmlDATA);
                    // The report behind this form is built again from the saved file.
                    OKButton.DialogResult = DialogResult.Yes;
                }
                catch (Exception E)
                {
                    Borland.Delphi.Units.System.ec = E;
                    MessageBox.Show("Ошибка сохранения FUEL", "LitroMerka");
                    Borland.Delphi.Units.System.ec = null;
                }
                // The list is refilled after every Yes, even when saving failed, so it shows the
                // row as it now stands in memory.
                FillList();
            }
            F.Dispose();
        }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing && (Components != null))
            {
                Components.Dispose();
            }
            base.Dispose(Disposing);
        }

        public RepForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Hides the inherited property, so reads and writes, including the one in
        /// InitializeComponent, go through FormHelper.
        /// </summary>
        public new Size AutoScaleBaseSize
        {
            get
            {
                return FormHelper.get_AutoScaleBaseSize(this);
            }
            [param: In]
            set
            {
                FormHelper.set_AutoScaleBaseSize(this, value);
            }
        }

        /// <summary>
        /// Runs the class constructor of RepUnit.Units.RepUnit before RepForm is first used, so its
        /// statics are set up before RepForm_Load assigns XmlDATA and XmlSchema.
        /// </summary>
        static RepForm()
        {
            TRuntimeHelpersHelper.RunClassConstructor(typeof(RepUnit.Units.RepUnit).TypeHandle);
        }
    }
}
