/*
 * Runs a keypad form that collects three positive numbers, one per step, into
 * Units.InputUnit.Datas, then fills litres, summa and priceperlitre from them and copies the third
 * entry to probeg before closing. On load it zeroes those results, puts a caption and a red
 * readout side by side across the top, and lays out every button in a three-column grid that fills
 * the working area. All buttons share Buttons_Click, which acts on the first character of the
 * button's caption. Datas and LabelCaptions are both indexed by [TypeOfInput-1, InputStep-1].
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Borland.Vcl;
using Borland.Vcl.Units;
using Garvezo.WindowsCE;

namespace InputUnit {
	[TUnitName("InputUnit")]
  public class InputForm : Form {
		[ComVisible(false)]
		[CLSCompliant(false)]
    public class MetaClass : Borland.Delphi.TComponentType {
			public MetaClass():base() {
        FInstanceTypeHandle = typeof(InputForm).TypeHandle;
			}
      public static InputForm.MetaClass SingleInstance;
      static MetaClass() {
        SingleInstance = new InputForm.MetaClass();
        TRuntimeHelpersHelper.RunClassConstructor(typeof(InputForm).TypeHandle);
      }
      virtual public object CreateInstance() {
        return new InputForm();
      }
    } // InputForm.MetaClass
    
    /// <summary>
    /// The first use of InputForm runs Units.InputUnit's class constructor, before any InputForm
    /// code reads that unit's fields.
    /// </summary>
    static InputForm() {
      TRuntimeHelpersHelper.RunClassConstructor(typeof(Units.InputUnit).TypeHandle);
    }
    private System.ComponentModel.Container Components;
    private System.Windows.Forms.Button Button1;
    private System.Windows.Forms.Button Button2;
    private System.Windows.Forms.Button Button3;
    private System.Windows.Forms.Button Button4;
    private System.Windows.Forms.Button Button5;
    private System.Windows.Forms.Button Button6;
    private System.Windows.Forms.Button Button7;
    private System.Windows.Forms.Button Button8;
    private System.Windows.Forms.Button Button9;
    private System.Windows.Forms.Button Button10;
    private System.Windows.Forms.Button Button11;
    private System.Windows.Forms.Button Button12;
    private System.Windows.Forms.Label Label1;
    private System.Windows.Forms.Button Button13;
    private System.Windows.Forms.Button Button14;
    private System.Windows.Forms.Button Button15;
    private System.Windows.Forms.Label DigLabel;
    /// <summary>
    /// The designer Location values set here are overwritten by InputForm_Load. A button's grid
    /// cell depends only on its index in Controls, and that index is fixed by the Add order at the
    /// end of this method.
    /// </summary>
    private void InitializeComponent() {
      this.Button1 = new System.Windows.Forms.Button();
      this.Button2 = new System.Windows.Forms.Button();
      this.Button3 = new System.Windows.Forms.Button();
      this.Button4 = new System.Windows.Forms.Button();
      this.Button5 = new System.Windows.Forms.Button();
      this.Button6 = new System.Windows.Forms.Button();
      this.Button7 = new System.Windows.Forms.Button();
      this.Button8 = new System.Windows.Forms.Button();
      this.Button9 = new System.Windows.Forms.Button();
      this.Button10 = new System.Windows.Forms.Button();
      this.Button11 = new System.Windows.Forms.Button();
      this.Button12 = new System.Windows.Forms.Button();
      this.Label1 = new System.Windows.Forms.Label();
      this.Button13 = new System.Windows.Forms.Button();
      this.Button14 = new System.Windows.Forms.Button();
      this.Button15 = new System.Windows.Forms.Button();
      this.DigLabel = new System.Windows.Forms.Label();
      this.Button1.Location = new System.Drawing.Point(8, 80);
      this.Button1.Text = "Button1";
      this.Button1.Click += new System.EventHandler(this.Buttons_Click);
      this.Button2.Location = new System.Drawing.Point(96, 80);
      this.Button2.Text = "Button2";
      this.Button2.Click += new System.EventHandler(this.Buttons_Click);
      this.Button3.Location = new System.Drawing.Point(184, 80);
      this.Button3.Text = "Button3";
      this.Button3.Click += new System.EventHandler(this.Buttons_Click);
      this.Button4.Location = new System.Drawing.Point(8, 112);
      this.Button4.Text = "Button4";
      this.Button4.Click += new System.EventHandler(this.Buttons_Click);
      this.Button5.Location = new System.Drawing.Point(96, 112);
      this.Button5.Text = "Button5";
      this.Button5.Click += new System.EventHandler(this.Buttons_Click);
      this.Button6.Location = new System.Drawing.Point(184, 112);
      this.Button6.Text = "Button6";
      this.Button6.Click += new System.EventHandler(this.Buttons_Click);
      this.Button7.Location = new System.Drawing.Point(8, 144);
      this.Button7.Text = "Button7";
      this.Button7.Click += new System.EventHandler(this.Buttons_Click);
      this.Button8.Location = new System.Drawing.Point(96, 144);
      this.Button8.Text = "Button8";
      this.Button8.Click += new System.EventHandler(this.Buttons_Click);
      this.Button9.Location = new System.Drawing.Point(176, 144);
      this.Button9.Text = "Button9";
      this.Button9.Click += new System.EventHandler(this.Buttons_Click);
      this.Button10.Location = new System.Drawing.Point(8, 176);
      this.Button10.Text = "Button10";
      this.Button10.Click += new System.EventHandler(this.Buttons_Click);
      this.Button11.Location = new System.Drawing.Point(96, 176);
      this.Button11.Text = "Button11";
      this.Button11.Click += new System.EventHandler(this.Buttons_Click);
      this.Button12.Location = new System.Drawing.Point(184, 184);
      this.Button12.Text = "Button12";
      this.Button12.Click += new System.EventHandler(this.Buttons_Click);
      this.Label1.Location = new System.Drawing.Point(8, 8);
      this.Label1.Size = new System.Drawing.Size(108, 16);
      this.Label1.Text = "Заправлено литров";
      this.Button13.Location = new System.Drawing.Point(184, 224);
      this.Button13.Text = "Button13";
      this.Button13.Click += new System.EventHandler(this.Buttons_Click);
      this.Button14.Location = new System.Drawing.Point(96, 216);
      this.Button14.Text = "Button14";
      this.Button14.Click += new System.EventHandler(this.Buttons_Click);
      this.Button15.Location = new System.Drawing.Point(8, 216);
      this.Button15.Text = "Button15";
      this.Button15.Click += new System.EventHandler(this.Buttons_Click);
      this.DigLabel.Location = new System.Drawing.Point(120, 8);
      this.DigLabel.Size = new System.Drawing.Size(96, 23);
      this.DigLabel.Text = "Label2";
      this.ClientSize = new System.Drawing.Size(232, 293);
      this.Controls.Add(this.DigLabel);
      this.Controls.Add(this.Button13);
      this.Controls.Add(this.Button14);
      this.Controls.Add(this.Button15);
      this.Controls.Add(this.Label1);
      this.Controls.Add(this.Button12);
      this.Controls.Add(this.Button11);
      this.Controls.Add(this.Button10);
      this.Controls.Add(this.Button9);
      this.Controls.Add(this.Button8);
      this.Controls.Add(this.Button7);
      this.Controls.Add(this.Button6);
      this.Controls.Add(this.Button5);
      this.Controls.Add(this.Button4);
      this.Controls.Add(this.Button3);
      this.Controls.Add(this.Button2);
      this.Controls.Add(this.Button1);
      this.MinimizeBox = false;
      this.Text = "LitroMerka";
      this.Resize += new System.EventHandler(this.InputForm_Resize);
      this.Load += new System.EventHandler(this.InputForm_Load);
    }
    private void InputForm_Load(object sender, System.EventArgs e) {
      int i;
      int fh;
      int kx;
      int ky;
      int btnw;
      int btnh;
      int cx;
      int cy;
      int btnt;
      int btnl;
      int cp;
      int key;
      // The tenth button found in Controls order is captioned with the locale's decimal separator,
      // the same string Buttons_Click tests captions against.
      Units.InputUnit.Captions[9] = SysUtils.DecimalSeparator.ToString();
      // The results are zeroed on every load, so a form closed with '<' at step 1 leaves them at
      // 0.
      Units.InputUnit.summa = 0;
      Units.InputUnit.litres = 0;
      Units.InputUnit.priceperlitre = 0;
      Units.InputUnit.probeg = 0;
      this.DigLabel.Text = "";
      this.DigLabel.Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace.Name, 16, FontStyle.Bold);
      // PreferredHeight is read after the 16-point font is set, so the readout height, and fh
      // below, reflect that font.
      this.DigLabel.Height = this.DigLabel.PreferredHeight;
      this.DigLabel.ForeColor = Color.Red;
      kx = Screen.PrimaryScreen.WorkingArea.Width;
      ky = (Screen.PrimaryScreen.WorkingArea.Height);
      // TypeOfInput and InputStep both count from 1, hence the -1 on each index.
      this.Label1.Text = Units.InputUnit.LabelCaptions[(Units.InputUnit.TypeOfInput) - 1, (Units.InputUnit.InputStep) - 1];
      this.Label1.Top = 2;
      this.Label1.Left = 2;
      // With a 240-pixel working area, Label1 is 112 wide at left 2 and DigLabel is 122 wide at
      // left 116, ending at pixel 238.
      this.Label1.Width = ((kx) - 16) / 2;
      this.DigLabel.Width = (this.Label1.Width) + 10;
      this.DigLabel.Top = 2;
      this.DigLabel.Left = (this.Label1.Left + ((this.Label1.Width))) + 2;
      // Five rows of three cells hold the fifteen buttons. For example, a 268-pixel height with a
      // 26-pixel readout gives cy = (268-2-26-12)/5 = 45, and a 240 width gives cx = 76.
      cy = (((ky) - this.DigLabel.Top) - this.DigLabel.Height - 12) / 5;
      cx = ((kx) - 10) / 3;
      btnw = cx;
      btnh = cy;
      key = 0;
      fh = (this.DigLabel.Top + this.DigLabel.Height);
      // cp is moved one past the last index inside the guard, so the do-while visits indexes 0
      // through Count-1 and is skipped when Controls is empty.
      cp = base.Controls.Count - 1;
      i = 0;
      if (i<=cp) {
        cp++;
        do {
          // Labels are skipped without advancing key, so key counts buttons only. Button13, at
          // Controls index 1, becomes key 1 in the top-left cell.
          if ((this.Controls[i]) is Button) {
            key = key + 1;
            // The column is (key-1)%3 and the row is (key-1)/3, each with 2-pixel gaps. Example:
            // key 5 with 76 by 50 cells sits at left 80, top fh + 54.
            btnl = (2 * ((((key) - 1) % 3) + 1)) + (((key) - 1) % 3) * btnw;
            btnt = (fh) + (2 * ((((key) - 1) / 3) + 1)) + (((key) - 1) / 3) * btnh;
            this.Controls[i].Width = btnw;
            this.Controls[i].Height = btnh;
            this.Controls[i].Top = btnt;
            this.Controls[i].Left = btnl;
            this.Controls[i].Font = new System.Drawing.Font(@"", 12, FontStyle.Bold);
            this.Controls[i].ForeColor = Color.Blue;
            this.Controls[i].BackColor = Color.LightYellow;
            // Captions are taken in key order, so reordering the Controls.Add calls changes which
            // caption, and so which action, each button gets.
            this.Controls[i].Text = Units.InputUnit.Captions[(key) - 1];
          } // if
          i++;
        } while (i!=cp);
      } // if
    }
    private void InputForm_Resize(object sender, System.EventArgs e) {
    }
    private void Buttons_Click(object sender, System.EventArgs e) {
      double s;
      if ((sender) is Button) {
        char ch = ((sender) as Control).Text[0];
        // When this test on ch and DecimalSeparator returns 0, ch is replaced by '\x01' and the
        // button is handled by the last case, whatever separator character the locale uses.
        if (Borland.Delphi.Units.System.eq(Borland.Delphi.Units.System.es(ch),SysUtils.DecimalSeparator.ToString()) == 0) {
          ch = '\x01';
        }
        switch (ch) {
          case '<':
            // At step 1 this closes the form. At steps 2 and 3 it moves back one step and refills
            // the readout with the value stored for that step, in general format with up to 15
            // digits.
            switch (Units.InputUnit.InputStep) {
              case 1:
                this.Close();
                break;
              case 2:
              case 3:
                Units.InputUnit.InputStep = (Units.InputUnit.InputStep) - 1;
                this.DigLabel.Text = SysUtils.FloatToStrF(Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, (Units.InputUnit.InputStep) - 1], TFloatFormat.ffGeneral, 15, 0);
                break;
            } // switch
            // This runs for every step, including after Close at step 1.
            this.Label1.Text = Units.InputUnit.LabelCaptions[(Units.InputUnit.TypeOfInput) - 1, (Units.InputUnit.InputStep) - 1];
            break;
          case 'Д':
          case '>':
            // Parse failures and the non-finite checks below end in the catch without advancing
            // InputStep, closing the form or updating Label1.
            try {
              s = SysUtils.StrToFloat(this.DigLabel.Text);
              // A zero or negative value is ignored: nothing is stored and the step stays the
              // same.
              if ((s)> 0) {
                // The value is stored before the step check, so moving back to this step with '<'
                // later shows it again.
                Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, (Units.InputUnit.InputStep) - 1] = s;
                // Only InputStep 3 enters this switch; steps 1 and 2 take the else branch and
                // advance with an empty readout.
                if (((Units.InputUnit.InputStep) < 1) || ((Units.InputUnit.InputStep) > 2)) {
                  switch (Units.InputUnit.InputStep) {
                    case 3:
                      // The results are cleared first, then filled according to TypeOfInput; the
                      // two entries mean different things for each type.
                      Units.InputUnit.summa = 0;
                      Units.InputUnit.litres = 0;
                      Units.InputUnit.priceperlitre = 0;
                      Units.InputUnit.probeg = 0;
                      switch (Units.InputUnit.TypeOfInput) {
                        case 1:
                          // For TypeOfInput 1 the entries are litres then summa; for example, 40
                          // and 2000 give priceperlitre 50.
                          Units.InputUnit.litres = Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 0];
                          Units.InputUnit.summa = Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 1];
                          {double d = Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 1] / Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 0];
                          // A non-finite quotient or product throws OverflowException, which the
                          // catch below absorbs, leaving the form open on step 3.
                          if (global::System.Double.IsInfinity(d) || global::System.Double.IsNaN(d)) throw new System.OverflowException();
                          Units.InputUnit.priceperlitre = d;}
                          break;
                        // For TypeOfInput 2 the entries are priceperlitre then summa; for example,
                        // 50 and 2000 give litres 40.
                        case 2:
                          {double d = Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 1] / Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 0];
                          if (global::System.Double.IsInfinity(d) || global::System.Double.IsNaN(d)) throw new System.OverflowException();
                          Units.InputUnit.litres = d;}
                          Units.InputUnit.summa = Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 1];
                          Units.InputUnit.priceperlitre = Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 0];
                          break;
                        // For TypeOfInput 3 the entries are priceperlitre then litres; for
                        // example, 50 and 40 give summa 2000.
                        case 3:
                          Units.InputUnit.litres = Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 1];
                          {double d = Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 0] * Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 1];
                          if (global::System.Double.IsInfinity(d) || global::System.Double.IsNaN(d)) throw new System.OverflowException();
                          Units.InputUnit.summa = d;}
                          Units.InputUnit.priceperlitre = Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 0];
                          break;
                      } // switch
                      // The third entry goes to probeg for every type, and InputStep goes back to
                      // 1, so the next time the form opens it shows the first prompt.
                      Units.InputUnit.probeg = Units.InputUnit.Datas[(Units.InputUnit.TypeOfInput) - 1, 2];
                      Units.InputUnit.InputStep = 1;
                      this.Close();
                      break;
                  } // switch
                } // if
                else {
                  Units.InputUnit.InputStep = (Units.InputUnit.InputStep) + 1;
                  this.DigLabel.Text = "";
                } // else
                this.Label1.Text = Units.InputUnit.LabelCaptions[(Units.InputUnit.TypeOfInput) - 1, (Units.InputUnit.InputStep) - 1];
              } // if
            } // try
            catch (Exception E) {
              Borland.Delphi.Units.System.ec =  E;
              Borland.Delphi.Units.System.ec =  null;
            } // catch
            break;
          case 'C':
            this.DigLabel.Text = "";
            break;
          case '1':
          case '2':
          case '3':
          case '4':
          case '5':
          case '6':
          case '7':
          case '8':
          case '9':
          case '0':
            // Digit entry stops at 9 characters, and any separator already typed counts toward
            // that limit.
            if (((this.DigLabel.Text).Length) < 9) {
              this.DigLabel.Text = (this.DigLabel.Text) + ((sender) as Control).Text;
            } // if
            break;
          case '\x01':
            // The separator is accepted only when it is not already present (Pos returns 0), never
            // at step 3, and within the same 9-character limit, so step 3 takes whole numbers
            // only.
            if ((((((Borland.Delphi.Units.System.Pos(SysUtils.DecimalSeparator.ToString(), this.DigLabel.Text)) == 0)) && ((!(((Units.InputUnit.InputStep) == 3))))) && (((this.DigLabel.Text).Length) < 9))) {
              this.DigLabel.Text = (this.DigLabel.Text) + ((sender) as Control).Text;
            } // if
            break;
        } // switch
      } // if
    }
    protected override void Dispose(bool Disposing) {
      if ((Disposing) && (Components != null)) {
        Components.Dispose();
      } // if
      base.Dispose(Disposing);
    }
    public InputForm():base() {
// VCL.NET Required for Designer Support
      InitializeComponent();
  }
    /// <summary>
    /// This hides Form.AutoScaleBaseSize and routes it to FormHelper, so reads give -1 by -1 and
    /// writes are discarded.
    /// </summary>
    public new Size AutoScaleBaseSize {
      get {
        return FormHelper.get_AutoScaleBaseSize(this);
      }
      [param: In]
      set {
        FormHelper.set_AutoScaleBaseSize(this, value);
      }
    }
  }
}
