/*
 * Shows the car selection screen and loads the shared fuel database. On load it builds the shared
 * DataSet from the XML data and schema files beside the executing assembly. Old FUEL tables are
 * migrated to the current column layout, and the results are written back to both files. Then one
 * button is created per CARS row, and the buttons split the screen height left below the edit
 * button. A car button stores the chosen car's ID in a shared static and opens the main log form.
 * The edit button first ensures a CARS table exists, then opens the car editor. The handlers
 * depend on the DataSet and file paths that CarsForm_Load stores in static fields of other units.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
using Borland.Vcl;
using Borland.Delphi;
using Borland.Vcl.Units;
namespace CarsUnit
{
   [Borland.Delphi.TUnitName("CarsUnit")]
   public class CarsForm : System.Windows.Forms.Form
   {
      private System.ComponentModel.IContainer components = null ;
      private System.Windows.Forms.Button ExitButton;
      private System.Windows.Forms.Button AddButton;
      private MainMenu MainMenu1;
      private MenuItem MenuItem1;
      private MenuItem MenuItem2;
      private MenuItem MenuItem3;
      private MenuItem MenuItem4;
      private MenuItem MenuItem5;
      
      /// <summary>
      /// The menu holds About, a disabled directory item, a separator and Exit. The Exit menu item
      /// and ExitButton share ExitButton_Click. Button geometry set here is replaced in
      /// CarsForm_Load.
      /// </summary>
      private void  InitializeComponent()
      {
         this.ExitButton = new System.Windows.Forms.Button();
         this.AddButton = new System.Windows.Forms.Button();
         this.MainMenu1 = new System.Windows.Forms.MainMenu();
         this.MenuItem1 = new System.Windows.Forms.MenuItem();
         this.MenuItem5 = new System.Windows.Forms.MenuItem();
         this.MenuItem4 = new System.Windows.Forms.MenuItem();
         this.MenuItem3 = new System.Windows.Forms.MenuItem();
         this.MenuItem2 = new System.Windows.Forms.MenuItem();
         global::Garvezo.WindowsCE.ControlHelper.SuspendLayout(this);
         //ExitButton
         this.ExitButton.Location = new System.Drawing.Point(152, 40);
         global::Garvezo.WindowsCE.ControlHelper.set_Name(this.ExitButton, "ExitButton");
         global::Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.ExitButton, 1);
         this.ExitButton.Text = "Выход";
         this.ExitButton.Click += new System.EventHandler(this.ExitButton_Click);
         //AddButton
         this.AddButton.Location = new System.Drawing.Point(64, 8);
         global::Garvezo.WindowsCE.ControlHelper.set_Name(this.AddButton, "AddButton");
         this.AddButton.Size = new System.Drawing.Size(160, 23);
         global::Garvezo.WindowsCE.ControlHelper.set_TabIndex(this.AddButton, 2);
         this.AddButton.Text = "Редактировать список Авто";
         this.AddButton.Click += new System.EventHandler(this.AddButton_Click);
         //MenuItem1
         global::Garvezo.WindowsCE.Menu_MenuItemCollectionHelper.AddRange(this.MainMenu1.MenuItems, new MenuItem[] {this.MenuItem1});
         global::Garvezo.WindowsCE.MenuItemHelper.set_Index(this.MenuItem1, 0);
         global::Garvezo.WindowsCE.Menu_MenuItemCollectionHelper.AddRange(this.MenuItem1.MenuItems, new MenuItem[] {this.MenuItem5, this.MenuItem4, this.MenuItem3, this.MenuItem2});
         this.MenuItem1.Text = "Файл";
         //MenuItem5
         global::Garvezo.WindowsCE.MenuItemHelper.set_Index(this.MenuItem5, 0);
         this.MenuItem5.Text = "О программе...";
         this.MenuItem5.Click += new System.EventHandler(this.MenuItem5_Click);
         //MenuItem4
         this.MenuItem4.Enabled = false;
         global::Garvezo.WindowsCE.MenuItemHelper.set_Index(this.MenuItem4, 1);
         this.MenuItem4.Text = "Справочники...";
         //MenuItem3
         global::Garvezo.WindowsCE.MenuItemHelper.set_Index(this.MenuItem3, 2);
         this.MenuItem3.Text = "-";
         //MenuItem2
         global::Garvezo.WindowsCE.MenuItemHelper.set_Index(this.MenuItem2, 3);
         this.MenuItem2.Text = "Выход";
         this.MenuItem2.Click += new System.EventHandler(this.ExitButton_Click);
         //CarsForm
         this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
         this.ClientSize = new System.Drawing.Size(232, 293);
         this.Controls.Add(this.AddButton);
         this.Controls.Add(this.ExitButton);
         this.Menu = this.MainMenu1;
         this.MinimizeBox = false;
         global::Garvezo.WindowsCE.ControlHelper.set_Name(this, "CarsForm");
         this.Text = "LitroMerka";
         this.Resize += new System.EventHandler(this.CarsForm_Resize);
         this.Load += new System.EventHandler(this.CarsForm_Load);
         global::Garvezo.WindowsCE.ControlHelper.ResumeLayout(this, false);
      }

      private void  ExitButton_Click(System.Object sender, System.EventArgs e)
      {
         this.Close();
      }
      
      private void  CarsForm_Load(System.Object sender, System.EventArgs e)
      {
         System.Windows.Forms.Button btn = null;
         int k = 0, top = 0, FW = 0, FH = 0, M = 0, CnCars = 0, H = 0, i = 0;
         global::Borland.Vcl.TDateTime DT = default(Borland.Vcl.TDateTime);
         global::System.Data.DataRow R = null;
         bool OK = false;
         bool TankFieldExists = false;
         k = (global::System.Windows.Forms.Screen.PrimaryScreen.WorkingArea).Width;
         // H is the usable height for the button column: the working area minus the menu bar minus
         // a 2-pixel margin.
         H = (global::System.Windows.Forms.Screen.PrimaryScreen.WorkingArea).Height - global::System.Windows.Forms.SystemInformation.MenuHeight - 2;
         this.AddButton.Top = 2;
         this.AddButton.Left = 2;
         this.AddButton.Width = k - 4;
         this.AddButton.ForeColor = System.Drawing.Color.Green;
         this.AddButton.BackColor = System.Drawing.Color.LightYellow;
         // FH is the height of the edit button row plus its 2-pixel gap; every car button and
         // ExitButton is placed below this offset.
         FH = this.AddButton.Height + 2;
         CnCars = 0;
         FW = k;
         // With no cars yet, M is the full remaining height for ExitButton alone. For example, H =
         // 250 and FH = 25 give M = (250 - 2 - 25) / 1 = 223. This value is kept when the data
         // files are missing.
         M = (H - 2 * (CnCars + 1) - FH) / (CnCars + 1);
         //******Загружаем XML******
         (JustADataUnit.Units.JustADataUnit.Global_DataSet1) = new global::System.Data.DataSet();
         (JustADataUnit.Units.JustADataUnit.Global_DataView1) = new global::System.Data.DataView();
         (JustADataUnit.Units.JustADataUnit.Global_DataSet1).DataSetName = "LitroMerka";
         (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Locale = new global::System.Globalization.CultureInfo("ru-RU");
         // The DataSet and DataView created just above replace any earlier ones each time the form
         // loads. The ru-RU locale governs string comparison and sorting inside the tables. Both
         // paths are stored even when the files do not exist, so AddButton_Click can still write
         // to them later.
         CarsUnit.Units.CarsUnit.XmlDATA = System.IO.Path.GetDirectoryName(global::System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + "LitroMerkaData.xml";
         CarsUnit.Units.CarsUnit.XmlSchema = System.IO.Path.GetDirectoryName(global::System.Reflection.Assembly.GetExecutingAssembly().Location) + "\\" + "LitroMerkaSchema.xml";
         // Both files must exist; otherwise the DataSet stays empty, no car buttons are built and
         // only the edit and exit buttons appear.
         if (System.IO.File.Exists(CarsUnit.Units.CarsUnit.XmlDATA) && System.IO.File.Exists(CarsUnit.Units.CarsUnit.XmlSchema))
         {
            (JustADataUnit.Units.JustADataUnit.Global_DataSet1).ReadXmlSchema(CarsUnit.Units.CarsUnit.XmlSchema);
            (JustADataUnit.Units.JustADataUnit.Global_DataSet1).ReadXml(CarsUnit.Units.CarsUnit.XmlDATA);
            if ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables.IndexOf("FUEL") != -1)
            {
               // OK is true when the schema declares FUEL.DATA as DateTime. The rebuilt table
               // stores DATA as Double instead.
               OK = ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Columns["DATA"].DataType == global::System.Type.GetType("System.DateTime");
               TankFieldExists = (((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Columns).Contains("ISFULLTANK");
               //******Работа с уже испорченной БД******
               if (OK || !TankFieldExists)
               {
                   // FUEL is rebuilt as FUEL2 with the current columns, and rows are copied in
                   // order. Then the old table is removed, FUEL2 is renamed to FUEL, and schema
                   // and data are saved. After a successful run, DATA is Double and ISFULLTANK
                   // exists, so the next load skips this block.
                   try
                   {
                       //******Преобразуем все датасеты и таблицы******
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables.Add("FUEL2");
                       System.Data.DataTable FT = (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL2"];
                       FT.Columns.Add("ID");
                       FT.Columns["ID"].Caption = ".";
                       FT.Columns["ID"].DataType = global::System.Type.GetType("System.Int32");
                       FT.Columns["ID"].Unique = true;
                       FT.Columns["ID"].AutoIncrement = true;
                       // ID values are not copied from the old table, so copied rows are
                       // renumbered afresh in row order: 100, 110, 120 and so on.
                       FT.Columns["ID"].AutoIncrementSeed = 100;
                       FT.Columns["ID"].AutoIncrementStep = 10;
                       FT.Columns.Add("DATA");
                       FT.Columns["DATA"].Caption = "Дата";
                       FT.Columns["DATA"].DataType = global::System.Type.GetType("System.Double");
                       FT.Columns.Add("PROBEG");
                       FT.Columns["PROBEG"].Caption = "Пробег";
                       FT.Columns["PROBEG"].DataType = global::System.Type.GetType("System.Int32");
                       FT.Columns.Add("LITRES");
                       FT.Columns["LITRES"].Caption = "Литры";
                       FT.Columns["LITRES"].DataType = global::System.Type.GetType("System.Double");
                       FT.Columns.Add("SUMMA");
                       FT.Columns["SUMMA"].Caption = "Сумма";
                       FT.Columns["SUMMA"].DataType = global::System.Type.GetType("System.Double");
                       FT.Columns.Add("PRICEPERLITRE");
                       FT.Columns["PRICEPERLITRE"].Caption = "Цена за литр";
                       FT.Columns["PRICEPERLITRE"].DataType = global::System.Type.GetType("System.Double");
                       FT.Columns.Add("ISFULLTANK");
                       FT.Columns["ISFULLTANK"].Caption = "Признак полного бака";
                       FT.Columns["ISFULLTANK"].DataType = global::System.Type.GetType("System.Boolean");
                       FT.Columns["ISFULLTANK"].DefaultValue = true;
                       FT.Columns.Add("CARS_ID");
                       FT.Columns["CARS_ID"].Caption = ".";
                       FT.Columns["CARS_ID"].DataType = global::System.Type.GetType("System.Int32");
                       for (i = 0; i <= ((((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Rows).Count - 1); i++)
                       {
                           R = ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL2"]).NewRow();
                           if (OK)
                           {
                               // The stored DateTime is shifted to local time and cast to
                               // TDateTime. It is then put into the Double column as the text
                               // FloatToStrF gives at 15 significant digits.
                               DT = (global::Borland.Vcl.TDateTime)(((global::System.DateTime)(((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Rows[i]["DATA"])).ToLocalTime());
                               R["DATA"] = global::Borland.Vcl.Units.SysUtils.FloatToStrF(DT, global::Borland.Vcl.TFloatFormat.ffGeneral, 15, 0);
                           }
                           else
                           {
                               // This branch runs only when DATA was not DateTime, i.e. the table
                               // lacked ISFULLTANK. The existing value is copied unchanged.
                               R["DATA"] = ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Rows[i]["DATA"];
                           }
                           R["PROBEG"] = ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Rows[i]["PROBEG"];
                           R["LITRES"] = ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Rows[i]["LITRES"];
                           R["SUMMA"] = ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Rows[i]["SUMMA"];
                           R["PRICEPERLITRE"] = ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Rows[i]["PRICEPERLITRE"];
                           if (TankFieldExists)
                           {
                               R["ISFULLTANK"] = ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Rows[i]["ISFULLTANK"];
                           }
                           R["CARS_ID"] = ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Rows[i]["CARS_ID"];
                           ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL2"]).Rows.Add(R);
                       }
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables.Remove("FUEL");
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL2"].TableName = "FUEL";
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).AcceptChanges();
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).WriteXmlSchema(CarsUnit.Units.CarsUnit.XmlSchema);
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).WriteXml(CarsUnit.Units.CarsUnit.XmlDATA);
                   }
                   catch (Exception E)
                   {
                       // On a failed rebuild the user is told and editing is disabled. Reset
                       // empties the whole DataSet, so the COMMENTS step is skipped, CnCars stays
                       // 0 and no car buttons appear.
                       global::Borland.Delphi.Units.System.ec = E;
                       System.Windows.Forms.MessageBox.Show("Ошибка конвертации структуры БД", "LitroMerka");
                       this.AddButton.Enabled = false;
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Reset();
                       global::Borland.Delphi.Units.System.ec = null;
                   }
               }
               //******Добавляем поле COMMENT к таблице FUEL******
               if ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables.IndexOf("FUEL") != -1 && !(((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"]).Columns).Contains("COMMENTS") )
               {
                   // This runs for any FUEL table, freshly rebuilt or not, that lacks COMMENTS.
                   // Existing rows get no comment value, and the widened schema is saved at once.
                   try
                   {
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"].Columns.Add("COMMENTS");
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"].Columns["COMMENTS"].Caption = "Комментарии";
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["FUEL"].Columns["COMMENTS"].DataType = global::System.Type.GetType("System.String");
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).AcceptChanges();
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).WriteXmlSchema(CarsUnit.Units.CarsUnit.XmlSchema);
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).WriteXml(CarsUnit.Units.CarsUnit.XmlDATA);
                   }
                   catch (Exception E)
                   {
                       global::Borland.Delphi.Units.System.ec = E;
                       System.Windows.Forms.MessageBox.Show("Ошибка конвертации структуры БД. Комментарии", "LitroMerka");
                       // As with the rebuild failure, the DataSet is emptied, so this load shows
                       // no cars and editing stays disabled.
                       this.AddButton.Enabled = false;
                       (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Reset();
                       global::Borland.Delphi.Units.System.ec = null;
                   }
               }
            }
            if ((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables.IndexOf("CARS") != -1)
            {
               // When CARS is absent, CnCars stays 0 and only ExitButton is laid out below the
               // edit button.
               CnCars = ((((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"]).Rows).Count);
            }
            // This splits the remaining height into CnCars + 1 equal slots with 2-pixel gaps, one
            // per car plus ExitButton. For example, H = 250, FH = 25 and 3 cars give M = (250 - 8
            // - 25) / 4 = 54 by integer division. The button tops are then 27, 83 and 139, and
            // ExitButton's top is 195.
            M = (H - 2 * (CnCars + 1) - FH) / (CnCars + 1);
            for (i = 0; i <= CnCars - 1; i++)
            {
               btn = new System.Windows.Forms.Button();
               btn.Width = FW - 4;
               btn.Height = M;
               btn.Top = 2 * (i + 1) + i * M + FH;
               btn.Left = 2;
               // The button text is the only link back to its CARS row; CarSelectBtnClick finds
               // the car again by matching this text against NAME.
               btn.Text =  (((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"]).Rows[i]["NAME"]).ToString();
               // This also sets the form's DialogResult to OK when pressed, which ends this form
               // if it was shown as a modal dialog.
               btn.DialogResult = System.Windows.Forms.DialogResult.OK;
               btn.ForeColor = System.Drawing.Color.Blue;
               btn.BackColor = System.Drawing.Color.LightYellow;
               btn.Click += new System.EventHandler(this.CarSelectBtnClick);
               this.Controls.Add(btn);
            }
         }
         this.ExitButton.Width = FW - 4;
         this.ExitButton.Height = M;
         // ExitButton takes the slot after the last car, using the same formula as the car buttons
         // with i = CnCars. This runs whether or not the data files were found.
         this.ExitButton.Top = 2 * (CnCars + 1) + CnCars * M + FH;
         this.ExitButton.Left = 2;
         this.ExitButton.ForeColor = System.Drawing.Color.Red;
         this.ExitButton.BackColor = System.Drawing.Color.LightYellow;
      }
      
      /// <summary>
      /// Car buttons are built only in CarsForm_Load, so changes made in the editor show only after
      /// the form is loaded again. That is why an OK result closes this form.
      /// </summary>
      private void  AddButton_Click(System.Object sender, System.EventArgs e)
      {
         global::CarsEditUnit.CarsEditForm EF = null;
         //******Создаем при необходимости структуру CARS******
         if ( (((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables).IndexOf("CARS")) == -1 )
         {
             // This creates CARS with an auto-numbered ID (100, 110, ...) and a unique NAME, and
             // saves both files. Because the paths were stored in CarsForm_Load, this also creates
             // the files when they did not exist yet.
             try
             {
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables.Add("CARS");
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"].Columns.Add("ID");
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"].Columns["ID"].Caption = ".";
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"].Columns["ID"].DataType = global::System.Type.GetType("System.Int32");
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"].Columns["ID"].AutoIncrement = true;
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"].Columns["ID"].AutoIncrementSeed = 100;
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"].Columns["ID"].AutoIncrementStep = 10;
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"].Columns.Add("NAME");
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"].Columns["NAME"].Caption = "Машина";
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"].Columns["NAME"].Unique = true;
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).AcceptChanges();
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).WriteXmlSchema(CarsUnit.Units.CarsUnit.XmlSchema);
                 (JustADataUnit.Units.JustADataUnit.Global_DataSet1).WriteXml(CarsUnit.Units.CarsUnit.XmlDATA);
             }
             catch (Exception E)
             {
                 global::Borland.Delphi.Units.System.ec = E;
                 // After this message the editor still opens, even though CARS may be missing.
                 System.Windows.Forms.MessageBox.Show("Ошибка создания структуры CARS", "LitroMerka");
                 global::Borland.Delphi.Units.System.ec = null;
             }
         }
         EF = new global::CarsEditUnit.CarsEditForm();
         if ((EF.ShowDialog()) == System.Windows.Forms.DialogResult.OK)
         {
             // This message is shown only when the editor returns OK; any other result keeps this
             // form open with its current buttons.
             System.Windows.Forms.MessageBox.Show("Для вступления изменений в силу необходимо перезапустить программу", "LitroMerka");
             this.Close();
         }
         EF.Dispose();
      }
      
      private void  CarsForm_Resize(System.Object sender, System.EventArgs e)
      {
      }
      
      /// <summary>
      /// Opens the about dialog modally and disposes it once it is closed.
      /// </summary>
      private void  MenuItem5_Click(System.Object sender, System.EventArgs e)
      {
         global::AboutUnit.AboutForm AF = null;
         AF = new global::AboutUnit.AboutForm();
         AF.ShowDialog();
         AF.Dispose();
      }
      
      protected override void  Dispose(bool Disposing)
      {
         if (Disposing && (this.components != null))
         {
            this.components.Dispose();
         }
         base.Dispose(Disposing);
      }
      
      public CarsForm()
      {
         //
         // This call is required by the Windows Form Designer.
         //
         this.InitializeComponent();
      }
      /// <summary>
      /// Finds the CARS row named like the pressed button and stores that row's ID in
      /// SelectedCarID. If nothing matches, the previous value is kept and the log still opens.
      /// </summary>
      public void  CarSelectBtnClick(System.Object sender, System.EventArgs e)
      {
         int i = 0;
         // Rows are scanned in table order and the loop stops at the first match. Because NAME is
         // declared unique in AddButton_Click, at most one row should match there. The ID is
         // stored as text.
         for (i = 0; i <= ((((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"]).Rows)).Count - 1; i++)
         {
            if (global::Borland.Delphi.Units.System.eq((((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"]).Rows[i]["NAME"]).ToString(), ((System.Windows.Forms.Button)sender).Text) == 0)
            {
                MainForm.Units.MainForm.SelectedCarID = (((JustADataUnit.Units.JustADataUnit.Global_DataSet1).Tables["CARS"]).Rows[i]["ID"]).ToString();
               break;
            }
         }
         // frmMain is shown modally, so this handler returns only after the main log form has been
         // closed.
         global::MainForm.frmMain F = new global::MainForm.frmMain();
         F.ShowDialog();
         F.Dispose();
      }
      /// <summary>
      /// This hides the inherited property, so the assignment in InitializeComponent goes through
      /// the helper's getter and setter.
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
      /// Runs the type initializer of CarsUnit.Units.CarsUnit before this form type is first used;
      /// that class holds XmlDATA and XmlSchema.
      /// </summary>
      static CarsForm()
      {
         TRuntimeHelpersHelper.RunClassConstructor(typeof(CarsUnit.Units.CarsUnit).TypeHandle);
      }
   }
}
