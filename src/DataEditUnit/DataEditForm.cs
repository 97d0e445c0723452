/*
 * Edits one refueling record kept in static fields of DataEditUnit.Units.DataEditUnit. On load the
 * fields are copied into the controls, gs_DATA is split into the day, month and year spinners plus
 * a time fraction in OldTime, and the rows are laid out to fit the screen width. On save the date
 * and OldTime are joined again and every field is written back. The radio buttons choose which of
 * litres, sum and price per litre is derived from the other two, and the numeric boxes accept only
 * digits and one decimal separator.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Borland.Vcl;
using Borland.Vcl.Units;
using Math = System.Math;
using Borland.Delphi;
using Garvezo.WindowsCE;
using DataEditUnit.Units;

namespace DataEditUnit {
  [TUnitName("DataEditUnit")]
  public class DataEditForm : Form {
    private System.ComponentModel.Container Components;
    private MainMenu MainMenu1;
    private RadioButton RadioButton5;
    private RadioButton RadioButton4;
    private RadioButton RadioButton3;
    private Button CancelButton;
    private Button SaveButton;
    private TextBox TextBox5;
    private TextBox TextBox4;
    private TextBox TextBox3;
    private TextBox TextBox2;
    private Label Label2;
    private Label Label3;
    private Label Label4;
    private Label Label5;
    private NumericUpDown YearUpDown;
    private NumericUpDown MonthUpDown;
    private NumericUpDown DayUpDown;
    private CheckBox IsFullTankCheckBox;
    private Label Label1;
    private TextBox TextBox1;
    protected Microsoft.WindowsCE.Forms.InputPanel FInputPanel;

    private void InitializeComponent() {
      MainMenu1 = new MainMenu();
      RadioButton5 = new RadioButton();
      RadioButton4 = new RadioButton();
      RadioButton3 = new RadioButton();
      CancelButton = new Button();
      SaveButton = new Button();
      TextBox5 = new TextBox();
      TextBox4 = new TextBox();
      TextBox3 = new TextBox();
      TextBox2 = new TextBox();
      Label2 = new Label();
      Label3 = new Label();
      Label4 = new Label();
      Label5 = new Label();
      YearUpDown = new NumericUpDown();
      MonthUpDown = new NumericUpDown();
      DayUpDown = new NumericUpDown();
      IsFullTankCheckBox = new CheckBox();
      Label1 = new Label();
      TextBox1 = new TextBox();
      this.SuspendLayout();
      // 
      // RadioButton5
      // 
      RadioButton5.Location = new Point(8, 160);
      RadioButton5.Name = "RadioButton5";
      RadioButton5.TabIndex = 26;
      RadioButton5.Text = "Цена за литр";
      RadioButton5.CheckedChanged += new EventHandler(RadioButton3_CheckedChanged);
      // 
      // RadioButton4
      // 
      RadioButton4.Location = new Point(8, 128);
      RadioButton4.Name = "RadioButton4";
      RadioButton4.TabIndex = 25;
      RadioButton4.Text = "Сумма";
      RadioButton4.CheckedChanged += new EventHandler(RadioButton3_CheckedChanged);
      // 
      // RadioButton3
      // 
      RadioButton3.Checked = true;
      RadioButton3.Location = new Point(8, 96);
      RadioButton3.Name = "RadioButton3";
      RadioButton3.TabIndex = 24;
      RadioButton3.TabStop = true;
      RadioButton3.Text = "Литры";
      RadioButton3.CheckedChanged += new EventHandler(RadioButton3_CheckedChanged);
      // 
      // CancelButton
      // 
      CancelButton.DialogResult = DialogResult.Cancel;
      CancelButton.Location = new Point(117, 240);
      CancelButton.Name = "CancelButton";
      CancelButton.Size = new Size(75, 40);
      CancelButton.TabIndex = 23;
      CancelButton.Text = "Отмена";
      // 
      // SaveButton
      // 
      SaveButton.Location = new Point(29, 240);
      SaveButton.Name = "SaveButton";
      SaveButton.Size = new Size(75, 40);
      SaveButton.TabIndex = 22;
      SaveButton.Text = "Сохранить";
      SaveButton.Click += new EventHandler(SaveButton_Click);
      // 
      // TextBox5
      // 
      TextBox5.Location = new Point(128, 160);
      TextBox5.Name = "TextBox5";
      TextBox5.TabIndex = 21;
      TextBox5.Text = "TextBox5";
      TextBox5.KeyPress += new KeyPressEventHandler(TextBox2_KeyPress);
      TextBox5.TextChanged += new EventHandler(TextBox4_TextChanged);
      // 
      // TextBox4
      // 
      TextBox4.Location = new Point(125, 128);
      TextBox4.Name = "TextBox4";
      TextBox4.TabIndex = 20;
      TextBox4.Text = "TextBox4";
      TextBox4.KeyPress += new KeyPressEventHandler(TextBox2_KeyPress);
      TextBox4.TextChanged += new EventHandler(TextBox4_TextChanged);
      // 
      // TextBox3
      // 
      TextBox3.Enabled = false;
      TextBox3.Location = new Point(125, 96);
      TextBox3.Name = "TextBox3";
      TextBox3.TabIndex = 19;
      TextBox3.Text = "TextBox3";
      TextBox3.KeyPress += new KeyPressEventHandler(TextBox2_KeyPress);
      TextBox3.TextChanged += new EventHandler(TextBox4_TextChanged);
      // 
      // TextBox2
      // 
      TextBox2.Location = new Point(125, 64);
      TextBox2.Name = "TextBox2";
      TextBox2.TabIndex = 18;
      TextBox2.Text = "TextBox2";
      TextBox2.KeyPress += new KeyPressEventHandler(TextBox2_KeyPress);
      // 
      // Label2
      // 
      Label2.Location = new Point(7, 64);
      Label2.Name = "Label2";
      Label2.TabIndex = 16;
      Label2.Text = "Пробег";
      // 
      // Label3
      // 
      Label3.Location = new Point(160, 8);
      Label3.Name = "Label3";
      Label3.Size = new Size(40, 24);
      Label3.TabIndex = 32;
      Label3.Text = "Год";
      // 
      // Label4
      // 
      Label4.Location = new Point(80, 8);
      Label4.Name = "Label4";
      Label4.Size = new Size(40, 24);
      Label4.TabIndex = 31;
      Label4.Text = "Месяц";
      // 
      // Label5
      // 
      Label5.Location = new Point(8, 8);
      Label5.Name = "Label5";
      Label5.Size = new Size(40, 24);
      Label5.TabIndex = 30;
      Label5.Text = "День";
      // 
      // YearUpDown
      // 
      YearUpDown.AccessibleDescription = "";
      YearUpDown.Location = new Point(160, 32);
      YearUpDown.Maximum = new decimal(new int[] {
            2100,
            0,
            0,
            0});
      YearUpDown.Minimum = new decimal(new int[] {
            2000,
            0,
            0,
            0});
      YearUpDown.Name = "YearUpDown";
      YearUpDown.Size = new Size(64, 20);
      YearUpDown.TabIndex = 29;
      YearUpDown.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
      // 
      // MonthUpDown
      // 
      MonthUpDown.Location = new Point(80, 32);
      MonthUpDown.Maximum = new decimal(new int[] {
            12,
            0,
            0,
            0});
      MonthUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      MonthUpDown.Name = "MonthUpDown";
      MonthUpDown.Size = new Size(48, 20);
      MonthUpDown.TabIndex = 28;
      MonthUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // DayUpDown
      // 
      DayUpDown.AccessibleDescription = "";
      DayUpDown.Location = new Point(8, 32);
      DayUpDown.Maximum = new decimal(new int[] {
            31,
            0,
            0,
            0});
      DayUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      DayUpDown.Name = "DayUpDown";
      DayUpDown.Size = new Size(48, 20);
      DayUpDown.TabIndex = 27;
      DayUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      // 
      // IsFullTankCheckBox
      // 
      IsFullTankCheckBox.Location = new Point(8, 184);
      IsFullTankCheckBox.Name = "IsFullTankCheckBox";
      IsFullTankCheckBox.Size = new Size(216, 24);
      IsFullTankCheckBox.TabIndex = 33;
      IsFullTankCheckBox.Text = "Заправка до полного бака";
      // 
      // Label1
      // 
      Label1.Location = new Point(8, 208);
      Label1.Name = "Label1";
      Label1.TabIndex = 16;
      Label1.Text = "Комментарии";
      // 
      // TextBox1
      // 
      TextBox1.Location = new Point(128, 208);
      TextBox1.Name = "TextBox1";
      TextBox1.TabIndex = 21;
      TextBox1.Text = "TextBox1";
      // 
      // DataEditForm
      // 
      this.AutoScaleBaseSize = new Size(5, 13);
      this.ClientSize = new Size(232, 293);
      this.Controls.Add(IsFullTankCheckBox);
      this.Controls.Add(Label3);
      this.Controls.Add(Label4);
      this.Controls.Add(Label5);
      this.Controls.Add(YearUpDown);
      this.Controls.Add(MonthUpDown);
      this.Controls.Add(DayUpDown);
      this.Controls.Add(RadioButton5);
      this.Controls.Add(RadioButton4);
      this.Controls.Add(RadioButton3);
      this.Controls.Add(TextBox5);
      this.Controls.Add(TextBox4);
      this.Controls.Add(TextBox3);
      this.Controls.Add(TextBox2);
      this.Controls.Add(CancelButton);
      this.Controls.Add(SaveButton);
      this.Controls.Add(Label2);
      this.Controls.Add(Label1);
      this.Controls.Add(TextBox1);
      this.Menu = MainMenu1;
      this.MinimizeBox = false;
      this.Name = "DataEditForm";
      this.Text = "LitroMerka";
      this.Load += new EventHandler(DataEditForm_Load);
      this.ResumeLayout(false);
	}

    /// <summary>
    /// TextChanged is already wired when these boxes are filled. Setting TextBox3 and TextBox4
    /// leaves a designer placeholder in a later box, so parsing fails. Setting TextBox5 lets all
    /// three parse, and with the default Litres choice the loaded litres are recomputed as sum
    /// divided by price.
    /// </summary>
    private void DataEditForm_Load(object sender, EventArgs e) {
      TextBox2.Text = DataEditUnit.Units.DataEditUnit.gs_PROBEG;
        TextBox3.Text = DataEditUnit.Units.DataEditUnit.gs_LITRES;
        TextBox4.Text = DataEditUnit.Units.DataEditUnit.gs_SUMMA;
        TextBox5.Text = DataEditUnit.Units.DataEditUnit.gs_PRICEPERLITRE;
        TextBox1.Text = DataEditUnit.Units.DataEditUnit.gs_COMMENTS;
        IsFullTankCheckBox.Checked = DataEditUnit.Units.DataEditUnit.IsFullTank;
        ushort Year = 0, Month = 0, Day = 0;
        DataEditUnit.Units.DataEditUnit.OldTime = (TDateTime)0.0;
        try
        {
            // gs_DATA holds a TDateTime as a number: the integer part is the date and the
            // fraction is the time of day. If it fails to parse, the spinners keep their designer
            // defaults and OldTime stays 0, not the time of the record edited before.
            SysUtils.DecodeDate((TDateTime)SysUtils.StrToFloat(DataEditUnit.Units.DataEditUnit.gs_DATA), ref Year, ref Month, ref Day);
            DataEditUnit.Units.DataEditUnit.OldTime = (TDateTime)Borland.Delphi.Units.System.Frac(SysUtils.StrToFloat(DataEditUnit.Units.DataEditUnit.gs_DATA));
            YearUpDown.Value = Year;
            MonthUpDown.Value = Month;
            DayUpDown.Value = Day;
        }
        catch (Exception)
        {
        }
        // Labels and radio buttons sit at x=2. Text boxes start at half the working width, with
        // width (screenWidth-6)/2, and each row goes 2 px below the taller control of the row
        // above. For example, a width of 240 gives boxes at Left 120 and Width 117.
        int screenWidth = Screen.PrimaryScreen.WorkingArea.Width;
        Label2.Left = 2;
        Label2.Top = DayUpDown.Top + DayUpDown.Height + 2;

        TextBox2.Left = screenWidth / 2;
        TextBox2.Top = Label2.Top;
        TextBox2.Width = (screenWidth - 6) / 2;

        RadioButton3.Left = 2;

        int maxHeight = Math.Max(Label2.Height, TextBox2.Height);
        RadioButton3.Top = Label2.Top + maxHeight + 2;

        TextBox3.Left = TextBox2.Left;
        TextBox3.Top = RadioButton3.Top;
        TextBox3.Width = TextBox2.Width;

        RadioButton4.Left = 2;

        maxHeight = Math.Max(RadioButton3.Height, TextBox3.Height);
        RadioButton4.Top = RadioButton3.Top + maxHeight + 2;

        TextBox4.Left = TextBox2.Left;
        TextBox4.Top = RadioButton4.Top;
        TextBox4.Width = TextBox2.Width;

        RadioButton5.Left = 2;

        maxHeight = Math.Max(RadioButton4.Height, TextBox4.Height);
        RadioButton5.Top = RadioButton4.Top + maxHeight + 2;

        TextBox5.Left = TextBox2.Left;
        TextBox5.Top = RadioButton5.Top;
        TextBox5.Width = TextBox2.Width;

        IsFullTankCheckBox.Left = 2;

        maxHeight = Math.Max(RadioButton5.Height, TextBox5.Height);
        IsFullTankCheckBox.Top = RadioButton5.Top + maxHeight + 2;

        Label1.Left = 2;
        Label1.Top = IsFullTankCheckBox.Top + IsFullTankCheckBox.Height + 2;

        TextBox1.Left = TextBox2.Left;
        TextBox1.Top = Label1.Top;
        TextBox1.Width = TextBox2.Width;

        // Both buttons take the text-box width, and Cancel sits 2 px to the right of Save. With a
        // width of 117, Cancel's Left is 2+117+2 = 121.
        SaveButton.Left = 2;
        SaveButton.Width = TextBox2.Width;
        SaveButton.Top = Label1.Top + Label1.Height + 2;
        SaveButton.ForeColor = Color.Green;
        SaveButton.BackColor = Color.LightYellow;

        CancelButton.Left = SaveButton.Left + SaveButton.Width + 2;
        CancelButton.Width = TextBox2.Width;
        CancelButton.Top = SaveButton.Top;
        CancelButton.ForeColor = Color.Red;
        CancelButton.BackColor = Color.LightYellow;
    }

    private void SaveButton_Click(object sender, System.EventArgs e) {
        double dt;
        TDateTime d;
        // The spinners allow impossible dates such as 31 April. TryEncodeDate rejects these, so a
        // message is shown, nothing is written and the form stays open.
        if (SysUtils.TryEncodeDate((ushort)YearUpDown.Value, (ushort)MonthUpDown.Value, (ushort)DayUpDown.Value, out d)) {
            try {
                // Adding OldTime keeps the record's original time of day. For example, date 45000
                // plus 0.5 gives 45000.5.
                dt = d + DataEditUnit.Units.DataEditUnit.OldTime;
                DataEditUnit.Units.DataEditUnit.gs_DATA = SysUtils.FloatToStrF(dt, TFloatFormat.ffGeneral, 15, 0);
                DataEditUnit.Units.DataEditUnit.gs_PROBEG = TextBox2.Text;
                DataEditUnit.Units.DataEditUnit.gs_LITRES = TextBox3.Text;
                DataEditUnit.Units.DataEditUnit.gs_SUMMA = TextBox4.Text;
                DataEditUnit.Units.DataEditUnit.gs_PRICEPERLITRE = TextBox5.Text;
                DataEditUnit.Units.DataEditUnit.gs_COMMENTS = TextBox1.Text;
                DataEditUnit.Units.DataEditUnit.IsFullTank = IsFullTankCheckBox.Checked;
                // Setting DialogResult closes the modal form with Yes. If any earlier step throws,
                // it is not set and the form stays open.
                this.DialogResult = DialogResult.Yes;
            } catch (Exception) {
            }
        } else {
            MessageBox.Show("Выбрана некорректная дата", "LitroMerka");
        }
    }

    /// <summary>
    /// TextBox2 through TextBox5 share this key filter. Control characters such as backspace always
    /// pass, even at the limit, while any printable key is refused once the text reaches 9
    /// characters.
    /// </summary>
    private void TextBox2_KeyPress(object sender, KeyPressEventArgs e) {
      char C;
      e.Handled = false;
      if (e.KeyChar < 32) {
        return;
      }
      if (((TextBox) sender).Text.Length >= 9) {
        e.Handled = true;
        return;
      }
      C = e.KeyChar;
      // The decimal separator depends on locale, so it is mapped to (char)1 to give the switch a
      // constant case.
      if (C.ToString() == SysUtils.DecimalSeparator.ToString())
        C = (char)1;

      switch (C) 
      {
		case (char)1:
			// A second separator is refused, because the box already contains one.
			if (Borland.Delphi.Units.System.Pos(SysUtils.DecimalSeparator, ((TextBox) sender).Text) != 0) 
			{
				e.Handled = true;
			}
          break;
        default:
          // Any other printable key must be a digit, so a minus sign is refused.
          if (!((C >= '0') && (C <= '9')))
			{
				e.Handled = true;
			}
          break;
      }
	}

	/// <summary>
	/// All three radio buttons share this handler. It disables only the box whose radio is checked,
	/// marking that value as the derived one.
	/// </summary>
	private void RadioButton3_CheckedChanged(object sender, System.EventArgs e) 
	{
		TextBox3.Enabled = !RadioButton3.Checked;
		TextBox4.Enabled = !RadioButton4.Checked;
		TextBox5.Enabled = !RadioButton5.Checked;
	}

	/// <summary>
	/// TextBox3, TextBox4 and TextBox5 share this handler. All three must parse as numbers; if any
	/// fails, the exception is swallowed and nothing is recalculated. For example, a sum of 500 and
	/// a price of 50 give 10 litres.
	/// </summary>
	private void TextBox4_TextChanged(object sender, System.EventArgs e) 
	{
		double Vol1, Vol2 = 0, Price = 0;
		if ((TextBox2.Text != "") || (TextBox3.Text != "") || (TextBox4.Text != "") || (TextBox5.Text != "")) 
		{
          try 
          {
			Vol1 = SysUtils.StrToFloat(TextBox3.Text);
			Vol2 = SysUtils.StrToFloat(TextBox4.Text);
			Price = SysUtils.StrToFloat(TextBox5.Text);
			// The price > 0 and litres > 0 guards avoid dividing by zero. Writing the derived box
			// raises TextChanged again, and the handler recomputes from the same two inputs.
			if ((RadioButton3.Checked) && (Price > 0)) 
			  TextBox3.Text = SysUtils.FloatToStrF(Vol2 / Price, TFloatFormat.ffGeneral, 15, 0);
			if (RadioButton4.Checked) 
			  TextBox4.Text = SysUtils.FloatToStrF(Vol1 * Price, TFloatFormat.ffGeneral, 15, 0);
			if ((RadioButton5.Checked) && (Vol1 > 0)) 
			  TextBox5.Text = SysUtils.FloatToStrF(Vol2 / Vol1, TFloatFormat.ffGeneral, 15, 0);
          } catch (Exception) 
          {
          }
		}
	}

  /// <summary>
  /// This creates the soft input panel disabled and hooks every text box through the helper. It
  /// also registers the Closed handler, so shutdown is set up only after the form has loaded.
  /// </summary>
  protected void Form_Load_InitializeInputPanel(Object sender, EventArgs e) {
    FInputPanel = new Microsoft.WindowsCE.Forms.InputPanel();

    FInputPanel.EnabledChanged += new EventHandler(InputPanel_EnabledChanged);
    FInputPanel.Enabled = false;
    this.Closed += new EventHandler(Form_Closed_ShutdownInputPanel);

    InputPanelHelperEx.HookAllTextBoxBases(FInputPanel, this);
  }

  protected void Form_Closed_ShutdownInputPanel(Object sender, EventArgs e) {
    InputPanelHelperEx.HandleShutDown(FInputPanel, this);
  }

  protected void InputPanel_EnabledChanged(Object sender, EventArgs e) {
  }

	protected override void Dispose(bool Disposing) 
	{
		if ((Disposing) && (Components != null)) 
		{
			Components.Dispose();
		}
		base.Dispose(Disposing);
	}

    public DataEditForm() {
      InitializeComponent();
      // This is added after InitializeComponent, so it runs after DataEditForm_Load has filled
      // the text boxes.
      this.Load += new EventHandler(Form_Load_InitializeInputPanel);
    }

    /// <summary>
    /// This hides the base property so that the designer's assignment in InitializeComponent goes
    /// through FormHelper.
    /// </summary>
    public new Size AutoScaleBaseSize {
      get {
        return FormHelper.get_AutoScaleBaseSize(this);
      }
      set {
        FormHelper.set_AutoScaleBaseSize(this, value);
      }
    }
  }
}
