/*
 * Shows a summary dialog with six totals read from static members of Units.SummaryUnit. The
 * constructor builds fixed controls. The Load handler then fills in the values, styles them and
 * stretches the two buttons across the screen's working area. OKButton closes the dialog with OK.
 * DetailButton opens RepForm modally, and a Yes from it becomes this dialog's result.
 */
namespace SummaryUnit
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;
    using Borland.Delphi;
    using Borland.Vcl;
    using Borland.Vcl.Units;
    using Garvezo.WindowsCE;
    using RepUnit;
    using SummaryUnit.Units;

    [TUnitName("SummaryUnit")]
    public class SummaryForm : Form
    {
        private Container Components;
        private Button OKButton;
        private Label Label2;
        private Label Label5;
        private Label Label7;
        private Label Label9;
        private Label Label11;
        private Label Label13;
        private Label SumKMLabel;
        private Label CountFUELSLabel;
        private Label TotalLitresLabel;
        private Label SumUELabel;
        private Label FUEL100Label;
        private Label Price1KMLabel;
        private Button DetailButton;

        /// <summary>
        /// Captions sit in a left column at x=2 and value labels at x=150, with placeholder text
        /// until Load replaces them. The Load handler is attached here, so values are filled only
        /// when the form is first shown.
        /// </summary>
        private void InitializeComponent()
        {
            OKButton = new Button();
            Label2 = new Label();
            Label5 = new Label();
            Label7 = new Label();
            Label9 = new Label();
            Label11 = new Label();
            Label13 = new Label();
            SumKMLabel = new Label();
            CountFUELSLabel = new Label();
            TotalLitresLabel = new Label();
            SumUELabel = new Label();
            FUEL100Label = new Label();
            Price1KMLabel = new Label();
            DetailButton = new Button();
            ControlHelper.SuspendLayout(this);
            OKButton.DialogResult = DialogResult.OK;
            OKButton.Location = new Point(8, 152);
            ControlHelper.set_Name(OKButton, "OKButton");
            OKButton.Size = new Size(104, 40);
            ControlHelper.set_TabIndex(OKButton, 0);
            OKButton.Text = "Всё понятно";
            Label2.Location = new Point(2, 8);
            ControlHelper.set_Name(Label2, "Label2");
            Label2.Size = new Size(130, 23);
            ControlHelper.set_TabIndex(Label2, 2);
            Label2.Text = "Суммарный пробег:";
            Label5.Location = new Point(2, 32);
            ControlHelper.set_Name(Label5, "Label5");
            Label5.Size = new Size(130, 23);
            ControlHelper.set_TabIndex(Label5, 4);
            Label5.Text = "Количество заправок:";
            Label7.Location = new Point(2, 56);
            ControlHelper.set_Name(Label7, "Label7");
            Label7.Size = new Size(130, 23);
            ControlHelper.set_TabIndex(Label7, 6);
            Label7.Text = "Заправлено литров:";
            Label9.Location = new Point(2, 80);
            ControlHelper.set_Name(Label9, "Label9");
            Label9.Size = new Size(130, 23);
            ControlHelper.set_TabIndex(Label9, 8);
            Label9.Text = "Потрачено:";
            Label11.Location = new Point(2, 104);
            ControlHelper.set_Name(Label11, "Label11");
            Label11.Size = new Size(130, 23);
            ControlHelper.set_TabIndex(Label11, 10);
            Label11.Text = "Расход на 100 км:";
            Label13.Location = new Point(2, 128);
            ControlHelper.set_Name(Label13, "Label13");
            Label13.Size = new Size(130, 23);
            ControlHelper.set_TabIndex(Label13, 12);
            Label13.Text = "Цена за 1 км:";
            SumKMLabel.Location = new Point(150, 8);
            ControlHelper.set_Name(SumKMLabel, "SumKMLabel");
            SumKMLabel.Size = new Size(88, 23);
            ControlHelper.set_TabIndex(SumKMLabel, 14);
            SumKMLabel.Text = "...";
            CountFUELSLabel.Location = new Point(150, 32);
            ControlHelper.set_Name(CountFUELSLabel, "CountFUELSLabel");
            CountFUELSLabel.Size = new Size(88, 23);
            ControlHelper.set_TabIndex(CountFUELSLabel, 15);
            CountFUELSLabel.Text = "...";
            TotalLitresLabel.Location = new Point(150, 56);
            ControlHelper.set_Name(TotalLitresLabel, "TotalLitresLabel");
            TotalLitresLabel.Size = new Size(88, 23);
            ControlHelper.set_TabIndex(TotalLitresLabel, 16);
            TotalLitresLabel.Text = "...";
            SumUELabel.Location = new Point(150, 80);
            ControlHelper.set_Name(SumUELabel, "SumUELabel");
            SumUELabel.Size = new Size(88, 23);
            ControlHelper.set_TabIndex(SumUELabel, 17);
            SumUELabel.Text = "...";
            FUEL100Label.Location = new Point(150, 104);
            ControlHelper.set_Name(FUEL100Label, "FUEL100Label");
            FUEL100Label.Size = new Size(88, 23);
            ControlHelper.set_TabIndex(FUEL100Label, 18);
            FUEL100Label.Text = "...";
            Price1KMLabel.Location = new Point(150, 128);
            ControlHelper.set_Name(Price1KMLabel, "Price1KMLabel");
            Price1KMLabel.Size = new Size(88, 23);
            ControlHelper.set_TabIndex(Price1KMLabel, 19);
            Price1KMLabel.Text = "...";
            DetailButton.Location = new Point(120, 152);
            ControlHelper.set_Name(DetailButton, "DetailButton");
            DetailButton.Size = new Size(104, 40);
            ControlHelper.set_TabIndex(DetailButton, 20);
            DetailButton.Text = "Данные...";
            DetailButton.Click += new EventHandler(DetailButton_Click);
            AutoScaleBaseSize = new Size(5, 13);
            base.ClientSize = new Size(232, 293);
            base.Controls.Add(DetailButton);
            base.Controls.Add(Price1KMLabel);
            base.Controls.Add(FUEL100Label);
            base.Controls.Add(SumUELabel);
            base.Controls.Add(TotalLitresLabel);
            base.Controls.Add(CountFUELSLabel);
            base.Controls.Add(SumKMLabel);
            base.Controls.Add(Label13);
            base.Controls.Add(Label11);
            base.Controls.Add(Label9);
            base.Controls.Add(Label7);
            base.Controls.Add(Label5);
            base.Controls.Add(Label2);
            base.Controls.Add(OKButton);
            base.MinimizeBox = false;
            ControlHelper.set_Name(this, "SummaryForm");
            Text = "LitroMerka";
            base.Load += new EventHandler(SummaryForm_Load);
            ControlHelper.ResumeLayout(this, false);
        }

        private void DetailButton_Click(object sender, EventArgs e)
        {
            RepForm form = new RepForm();
            // A Yes from the report dialog sets this form's DialogResult, which also closes this
            // modal form and hands Yes to its caller. Any other result leaves this form open.
            if (form.ShowDialog() == DialogResult.Yes)
            {
                base.DialogResult = DialogResult.Yes;
            }
            // A form shown with ShowDialog is not disposed when it closes, so it is released here.
            form.Dispose();
        }

        protected override void Dispose(bool Disposing)
        {
            if (Disposing && (this.Components != null))
            {
                this.Components.Dispose();
            }
            base.Dispose(Disposing);
        }

        public SummaryForm()
        {
            InitializeComponent();
        }

        public Size AutoScaleBaseSize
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
        /// Runs the class constructor of Units.SummaryUnit first, so its static values are
        /// initialized before Load reads them.
        /// </summary>
        static SummaryForm()
        {
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Units.SummaryUnit).TypeHandle);
        }

        private void SummaryForm_Load(object sender, EventArgs e)
        {
            int ScreenWidth;
            int ScreenHeight;
            ScreenWidth = Screen.PrimaryScreen.WorkingArea.Width;
            ScreenHeight = Screen.PrimaryScreen.WorkingArea.Height;
            // Values are read at load time, not at construction, so the form shows the totals
            // current when it is displayed.
            SumKMLabel.Text = Borland.Vcl.Units.SysUtils.Trim(Units.SummaryUnit.SumKM);
            CountFUELSLabel.Text = Borland.Vcl.Units.SysUtils.Trim(Units.SummaryUnit.CountFUELS);
            TotalLitresLabel.Text = Borland.Vcl.Units.SysUtils.Trim(Units.SummaryUnit.TotalLitres);
            SumUELabel.Text = Borland.Vcl.Units.SysUtils.Trim(Units.SummaryUnit.SumUE);
            FUEL100Label.Text = Borland.Vcl.Units.SysUtils.Trim(Units.SummaryUnit.FUEL100);
            Price1KMLabel.Text = Borland.Vcl.Units.SysUtils.Trim(Units.SummaryUnit.Price1KM);
            // All six value labels share this one Font instance and move right from the designed
            // x=150 to x=160.
            SumKMLabel.Font = new Font(FontFamily.GenericMonospace.Name, 10f, FontStyle.Bold);
            SumKMLabel.ForeColor = Color.Blue;
            SumKMLabel.Left = 160;
            CountFUELSLabel.Font = SumKMLabel.Font;
            CountFUELSLabel.ForeColor = Color.Blue;
            CountFUELSLabel.Left = SumKMLabel.Left;
            TotalLitresLabel.Font = SumKMLabel.Font;
            TotalLitresLabel.ForeColor = Color.Blue;
            TotalLitresLabel.Left = SumKMLabel.Left;
            SumUELabel.Font = SumKMLabel.Font;
            SumUELabel.ForeColor = Color.Blue;
            SumUELabel.Left = SumKMLabel.Left;
            FUEL100Label.Font = SumKMLabel.Font;
            FUEL100Label.ForeColor = Color.Red;
            FUEL100Label.Left = SumKMLabel.Left;
            Price1KMLabel.Font = SumKMLabel.Font;
            Price1KMLabel.ForeColor = Color.Maroon;
            Price1KMLabel.Left = SumKMLabel.Left;
            // The two buttons split the working width with 2-pixel gaps. For a width of 240, each
            // is (240-6)/2 = 117 wide, OK starts at 2 and Detail at 121, ending at 238. Both sit 2
            // pixels above the working area's bottom.
            OKButton.Width = (ScreenWidth - 6) / 2;
            OKButton.Left = 2;
            OKButton.Top = ScreenHeight - OKButton.Height - 2;
            OKButton.ForeColor = Color.Red;
            OKButton.BackColor = Color.LightYellow;
            DetailButton.Width = OKButton.Width;
            DetailButton.Left = OKButton.Left + OKButton.Width + 2;
            DetailButton.Top = OKButton.Top;
            DetailButton.ForeColor = Color.Blue;
            DetailButton.BackColor = Color.LightYellow;
        }
    }
}
