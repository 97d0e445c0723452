/*
 * Shows a menu of four buttons. Three of them store ResultCode 1, 2 or 3 in Units.SelectUnit and
 * carry DialogResult OK; the fourth carries DialogResult Cancel and its handler sets nothing. On
 * load, the buttons are stretched to the working-area width and stacked in equal rows, with the
 * cancel button in red text at the bottom.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;
using Garvezo.WindowsCE;

namespace SelectUnit {
	[TUnitName("SelectUnit")]
  public class SelectForm : Form {
		[ComVisible(false)]
		[CLSCompliant(false)]
    public class MetaClass : Borland.Delphi.TComponentType {
			public MetaClass():base() {
        FInstanceTypeHandle = typeof(SelectForm).TypeHandle;
			}
      public static SelectForm.MetaClass SingleInstance;
      static MetaClass() {
        SingleInstance = new SelectForm.MetaClass();
        TRuntimeHelpersHelper.RunClassConstructor(typeof(SelectForm).TypeHandle);
      }
      virtual public object CreateInstance() {
        return new SelectForm();
      }
    } // SelectForm.MetaClass
    
    /// <summary>
    /// The first use of SelectForm runs Units.SelectUnit's class constructor before any handler
    /// writes ResultCode.
    /// </summary>
    static SelectForm() {
      TRuntimeHelpersHelper.RunClassConstructor(typeof(Units.SelectUnit).TypeHandle);
    }
    private System.ComponentModel.Container Components;
    private System.Windows.Forms.Button Button_PL;
    private System.Windows.Forms.Button Button_PS;
    private System.Windows.Forms.Button Button_LS;
    private System.Windows.Forms.Button Button_MM;
    private void InitializeComponent() {
      this.Button_PL = new System.Windows.Forms.Button();
      this.Button_PS = new System.Windows.Forms.Button();
      this.Button_LS = new System.Windows.Forms.Button();
      this.Button_MM = new System.Windows.Forms.Button();
      this.Button_PL.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Button_PL.Location = new System.Drawing.Point(8, 136);
      this.Button_PL.Size = new System.Drawing.Size(216, 56);
      this.Button_PL.Text = "Цена за литр + Литры";
      this.Button_PL.Click += new System.EventHandler(this.Button_PL_Click);
      this.Button_PS.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Button_PS.Location = new System.Drawing.Point(8, 72);
      this.Button_PS.Size = new System.Drawing.Size(216, 56);
      this.Button_PS.Text = "Цена за литр + Сумма";
      this.Button_PS.Click += new System.EventHandler(this.Button_PS_Click);
      this.Button_LS.DialogResult = System.Windows.Forms.DialogResult.OK;
      this.Button_LS.Location = new System.Drawing.Point(8, 8);
      this.Button_LS.Size = new System.Drawing.Size(216, 56);
      this.Button_LS.Text = "Литры + Сумма";
      this.Button_LS.Click += new System.EventHandler(this.Button_LS_Click);
      this.Button_MM.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.Button_MM.Location = new System.Drawing.Point(8, 232);
      this.Button_MM.Size = new System.Drawing.Size(216, 56);
      this.Button_MM.Text = "Отмена";
      this.Button_MM.Click += new System.EventHandler(this.Button_MM_Click);
      this.ClientSize = new System.Drawing.Size(232, 293);
      this.Controls.Add(this.Button_MM);
      this.Controls.Add(this.Button_PL);
      this.Controls.Add(this.Button_PS);
      this.Controls.Add(this.Button_LS);
      this.MinimizeBox = false;
      this.Text = "LitroMerka";
      this.Resize += new System.EventHandler(this.SelectForm_Resize);
      this.Load += new System.EventHandler(this.SelectForm_Load);
    }
    /// <summary>
    /// Cancel leaves ResultCode unchanged, so it may still hold an earlier choice; only
    /// DialogResult Cancel tells this case apart.
    /// </summary>
    private void Button_MM_Click(object sender, System.EventArgs e) {
    }
    private void SelectForm_Load(object sender, System.EventArgs e) {
      int h;
      int w;
      int sh;
      w = Screen.PrimaryScreen.WorkingArea.Width;
      sh = (Screen.PrimaryScreen.WorkingArea.Height);
      // The four rows are (sh-10)/4 high with 2-pixel gaps. For example, a 268-pixel working
      // height gives h = 64 and tops of 2, 68, 134 and 200, ending at 264.
      h = ((sh) - 10) / 4;
      this.Button_LS.Width = w - 4;
      this.Button_LS.Height = h;
      this.Button_LS.Left = 2;
      this.Button_LS.Top = 2;
      this.Button_LS.ForeColor = Color.Blue;
      this.Button_LS.BackColor = Color.LightYellow;
      this.Button_PS.Width = w - 4;
      this.Button_PS.Height = h;
      this.Button_PS.Left = 2;
      this.Button_PS.Top = ((this.Button_LS.Top) + (h)) + 2;
      this.Button_PS.ForeColor = Color.Blue;
      this.Button_PS.BackColor = Color.LightYellow;
      this.Button_PL.Width = w - 4;
      this.Button_PL.Height = h;
      this.Button_PL.Left = 2;
      this.Button_PL.Top = ((this.Button_PS.Top) + (h)) + 2;
      this.Button_PL.ForeColor = Color.Blue;
      this.Button_PL.BackColor = Color.LightYellow;
      this.Button_MM.Width = w - 4;
      this.Button_MM.Height = h;
      this.Button_MM.Left = 2;
      this.Button_MM.Top = (this.Button_PL.Top + (h)) + 2;
      this.Button_MM.ForeColor = Color.Red;
      this.Button_MM.BackColor = Color.LightYellow;
    }
    private void SelectForm_Resize(object sender, System.EventArgs e) {
    }
    /// <summary>
    /// The codes follow the top-to-bottom order of the buttons: Button_LS gives 1, Button_PS gives
    /// 2 and Button_PL gives 3.
    /// </summary>
    private void Button_LS_Click(object sender, System.EventArgs e) {
      Units.SelectUnit.ResultCode = 1;
    }
    private void Button_PS_Click(object sender, System.EventArgs e) {
      Units.SelectUnit.ResultCode = 2;
    }
    private void Button_PL_Click(object sender, System.EventArgs e) {
      Units.SelectUnit.ResultCode = 3;
    }
    protected override void Dispose(bool Disposing) {
      if ((Disposing) && (Components != null)) {
        Components.Dispose();
      } // if
      base.Dispose(Disposing);
    }
    public SelectForm():base() {
// VCL.NET Required for Designer Support
      InitializeComponent();
  }
    /// <summary>
    /// As in InputForm, this routes to FormHelper, so reads return -1 by -1 and writes have no
    /// effect.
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
