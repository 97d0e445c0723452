/*
 * Shows an about dialog with an optional picture and two text labels. InitializeComponent creates
 * the controls at fixed designer positions, and AboutForm_Load then replaces the layout at run
 * time. The load step looks for LitroMerka.bmp in the folder of the executing assembly and sizes
 * the picture box to that bitmap. If the file is absent, the picture box is hidden and takes no
 * height. Both labels are then centered on the primary screen's working area and stacked below the
 * picture with 2-pixel gaps. Clicking the picture closes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Vcl.Units;
namespace AboutUnit
{
   [Borland.Delphi.TUnitName("AboutUnit")]
   public class AboutForm : System.Windows.Forms.Form
   {
      private System.ComponentModel.Container Components = null ;
      private PictureBox PictureBox1;
      private Label Label1;
      private Label Label2;
      
      /// <summary>
      /// The positions set here for the picture box and both labels are overwritten by
      /// AboutForm_Load, so changing them here has no visible effect.
      /// </summary>
      private void  InitializeComponent()
      {
         this.PictureBox1 = new System.Windows.Forms.PictureBox();
         this.Label1 = new System.Windows.Forms.Label();
         this.Label2 = new System.Windows.Forms.Label();
         global::Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
         //PictureBox1
         this.PictureBox1.Location = new System.Drawing.Point(8, 16);
         global::Garvezo.WindowsCE.ControlHelper.set_Name(this.PictureBox1, "PictureBox1");
         global::Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.PictureBox1, 0);
         global::Garvezo.WindowsCE.ControlHelper.set_TabStop(this.PictureBox1, false);
         this.PictureBox1.Click += new System.EventHandler(this.PictureBox1_Click);
         //Label1
         this.Label1.Location = new System.Drawing.Point(8, 232);
         global::Garvezo.WindowsCE.ControlHelper.set_Name(this.Label1, "Label1");
         this.Label1.Size = new System.Drawing.Size(184, 16);
         global::Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label1, 2);
         this.Label1.Text = "v.1.0.8 (c) Ivan Petrov 2007-2011";
         //Label2
         this.Label2.Location = new System.Drawing.Point(40, 272);
         global::Garvezo.WindowsCE.ControlHelper.set_Name(this.Label2, "Label2");
         this.Label2.Size = new System.Drawing.Size(144, 14);
         global::Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.Label2, 3);
         this.Label2.Text = "http://fuel-log.example";
         //AboutForm
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(232, 293);
         this.Controls.Add(this.Label2);
         this.Controls.Add(this.Label1);
         this.Controls.Add(this.PictureBox1);
         this.MinimizeBox = false;
         global::Garvezo.WindowsCE.ControlHelper.set_Name(this, "AboutForm");
         this.Text = "LitroMerka";
         this.Load += new System.EventHandler(this.AboutForm_Load);
         global::Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
      }

      private void  AboutForm_Load(System.Object sender, System.EventArgs e)
      {
         global::System.Drawing.Bitmap BMP = null;
         string BmpFileName = null;
         this.PictureBox1.Top = 2;
         // The path is built by plain concatenation with a backslash, so the bitmap must sit
         // directly beside the executing assembly.
         BmpFileName = System.IO.Path.GetDirectoryName(global::System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + "LitroMerka.bmp";
         if (System.IO.File.Exists(BmpFileName))
         {
            BMP = new global::System.Drawing.Bitmap(System.IO.File.OpenRead(BmpFileName));
            this.PictureBox1.Width = BMP.Width;
            this.PictureBox1.Height = BMP.Height;
            // This centers the picture on the working area rather than on the form. For example, a
            // 240-pixel working width and a 200-pixel bitmap give Left = (240 - 200) / 2 = 20.
            this.PictureBox1.Left = (global::System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.PictureBox1.Width) / 2;
            // The box has just been sized to the bitmap's own width and height, so StretchImage
            // draws the image at its natural size.
            this.PictureBox1.SizeMode = global::System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox1.Image = BMP;
            this.PictureBox1.Refresh();
         }
         else
         {
            this.PictureBox1.Height = 0;
            this.PictureBox1.Width = global::System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width;
            this.PictureBox1.Visible = false;
         }
         // The labels are stacked under the picture. With a 100-pixel bitmap, Label1.Top = 2 + 100
         // + 2 = 104 and Label2.Top = 104 + 16 + 2 = 122, using the 16-pixel label height from
         // InitializeComponent.
         this.Label1.Top = this.PictureBox1.Top + this.PictureBox1.Height + 2;
         this.Label1.Left = (global::System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Label1.Width) / 2;
         this.Label2.Top = this.Label1.Top + this.Label1.Height + 2;
         this.Label2.Left = (global::System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Label2.Width) / 2;
      }
      
      private void  PictureBox1_Click(System.Object sender, System.EventArgs e)
      {
         this.Close();
      }
      
      protected override void  Dispose(bool Disposing)
      {
         if (Disposing && (this.Components != null))
         {
            this.Components.Dispose();
         }
         base.Dispose(Disposing);
      }
      
      public AboutForm()
      {
         //
         // This call is required by the Windows Form Designer.
         //
         this.InitializeComponent();
      }
      /// <summary>
      /// This hides the inherited property, so the assignment in InitializeComponent is routed
      /// through the helper's getter and setter.
      /// </summary>
      public new System.Drawing.Size AutoScaleBaseSize
      {
         get
         {
            return global::Garvezo.WindowsCE.FormHelper.get_AutoScaleBaseSize(this);
         }
         [param: System.Runtime.InteropServices.InAttribute()]
         set
         {
            global::Garvezo.WindowsCE.FormHelper.set_AutoScaleBaseSize(this, value);
         }
      }
      
      /// <summary>
      /// Runs the type initializer of AboutUnit.Units.AboutUnit before this form type is first
      /// used, so that unit's static state is ready.
      /// </summary>
      static AboutForm()
      {
         TRuntimeHelpersHelper.RunClassConstructor(typeof(AboutUnit.Units.AboutUnit).TypeHandle);
      }
   }
}
