/*
 * A dialog for keeping the list of car names stored in the CARS table of the shared
 * Global_DataSet1. On load it builds the data and schema file paths in the executable's folder. It
 * reloads the DataSet from those files, fills the list box, and sizes the controls to fit the
 * screen's working area. The Add, Edit and Delete buttons change the table row and the matching
 * list item together and commit the change with AcceptChanges. OK writes the DataSet back to the
 * data file. After any successful change, OKButton's DialogResult goes from Cancel to OK. A
 * Windows CE input panel is created after loading and released when the form closes.
 */
using System;
using System.IO;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Reflection;
using System.Runtime.InteropServices;
using Garvezo.WindowsCE;

using Borland.Vcl;
using Borland.Vcl.Units;
using Math = System.Math;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace CarsEditUnit
{
    [TUnitName("CarsEditUnit")]
    public class CarsEditForm : System.Windows.Forms.Form
    {

        /// <summary>
        /// Nothing in this form assigns a container here, so Dispose only disposes one when it is
        /// non-null.
        /// </summary>
        System.ComponentModel.Container Components = null;


        /// <summary>
        /// The size and position values set here are designer defaults; CarsEditForm_Load
        /// recalculates most of them at run time from the screen size.
        /// </summary>
        private void InitializeComponent()
        {
            MainMenu1 = new System.Windows.Forms.MainMenu();
            Label1 = new System.Windows.Forms.Label();
            TextBox1 = new System.Windows.Forms.TextBox();
            AddButton = new System.Windows.Forms.Button();
            DelButton = new System.Windows.Forms.Button();
            ListBox1 = new System.Windows.Forms.ListBox();
            OKButton = new System.Windows.Forms.Button();
            EditButton = new System.Windows.Forms.Button();
            ControlHelper.SuspendLayout(this);
            // 
            // Label1
            //
            Label1.Location = new Point(2, 2);
            ControlHelper.set_Name(Label1, "Label1");
            ControlHelper.set_TabIndex(Label1, 0);
            Label1.Text = "Машина";
            // 
            // TextBox1
            //
            TextBox1.Location = new Point(104, 2);
            ControlHelper.set_Name(TextBox1, "TextBox1");
            TextBox1.Size = new Size(120, 20);
            ControlHelper.set_TabIndex(TextBox1, 1);
            TextBox1.Text = "";
            // 
            // AddButton
            //
            AddButton.Location = new Point(104, 32);
            ControlHelper.set_Name(AddButton, "AddButton");
            AddButton.Size = new Size(120, 64);
            ControlHelper.set_TabIndex(AddButton, 2);
            AddButton.Text = "Добавить";
            AddButton.Click += new System.EventHandler(AddButton_Click);
            // 
            // DelButton
            //
            DelButton.Location = new Point(104, 152);
            ControlHelper.set_Name(DelButton, "DelButton");
            DelButton.Size = new Size(120, 64);
            ControlHelper.set_TabIndex(DelButton, 3);
            DelButton.Text = "Удалить";
            DelButton.Click += new System.EventHandler(DelButton_Click);
            // 
            // ListBox1
            //
            ControlHelper.set_AccessibleDescription(ListBox1, "");
            ListBox1.Location = new Point(8, 32);
            ControlHelper.set_Name(ListBox1, "ListBox1");
            ListBox1.Size = new Size(88, 95);
            ControlHelper.set_TabIndex(ListBox1, 4);
            // 
            // OKButton
            //
            OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            OKButton.Location = new Point(104, 224);
            ControlHelper.set_Name(OKButton, "OKButton");
            OKButton.Size = new Size(120, 64);
            ControlHelper.set_TabIndex(OKButton, 5);
            OKButton.Text = "ОК";
            OKButton.Click += new System.EventHandler(OKButton_Click);
            // 
            // EditButton
            //
            EditButton.Location = new Point(104, 104);
            ControlHelper.set_Name(EditButton, "EditButton");
            ControlHelper.set_TabIndex(EditButton, 6);
            EditButton.Text = "Изменить";
            EditButton.Click += new System.EventHandler(EditButton_Click);
            // 
            // CarsEditForm
            //
            AutoScaleBaseSize = new Size(5, 13);
            ClientSize = new Size(232, 293);
            this.Controls.Add(EditButton);
            this.Controls.Add(OKButton);
            this.Controls.Add(ListBox1);
            this.Controls.Add(DelButton);
            this.Controls.Add(AddButton);
            this.Controls.Add(TextBox1);
            this.Controls.Add(Label1);
            Menu = MainMenu1;
            MinimizeBox = false;
            ControlHelper.set_Name(this, "CarsEditForm");
            Text = "LitroMerka";
            this.Load += new System.EventHandler(this.CarsEditForm_Load);
            ControlHelper.ResumeLayout(this, false);
        }


        protected override void Dispose(bool Disposing)
        {
            if ((Disposing) && (Components != null))
            {
                Components.Dispose();
            }

            base.Dispose(Disposing);
        }


        #region Auto Scale
        /// <summary>
        /// Hides the inherited property and routes both get and set through FormHelper.
        /// </summary>
        public new System.Drawing.Size AutoScaleBaseSize
        {
            get
            {
                return FormHelper.get_AutoScaleBaseSize(this);
            }

            set
            {
                FormHelper.set_AutoScaleBaseSize(this, value);
            }
        }
        #endregion Auto Scale

        /// <summary>
        /// Runs the CarsEditUnit unit's class constructor, the unit that holds the XmlDATA and
        /// XmlSchema paths used by the handlers.
        /// </summary>
        static CarsEditForm()
        {
            TRuntimeHelpersHelper.RunClassConstructor(typeof(CarsEditUnit.Units.CarsEditUnit).TypeHandle);
        }

        public CarsEditForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // InitializeComponent subscribes CarsEditForm_Load before this line runs, so data
            // loading and layout happen before the input panel is set up.
            this.Load += new System.EventHandler(this.Form_Load_InitializeInputPanel);
        }


        private System.Windows.Forms.MainMenu MainMenu1;
        private System.Windows.Forms.Label Label1;
        private System.Windows.Forms.TextBox TextBox1;
        private System.Windows.Forms.Button AddButton;
        private System.Windows.Forms.Button DelButton;
        private System.Windows.Forms.ListBox ListBox1;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Button EditButton;

        /// <summary>
        /// Created in the Load handler and passed to InputPanelHelperEx both when text boxes are
        /// hooked and when the form closes.
        /// </summary>
        protected Microsoft.WindowsCE.Forms.InputPanel FInputPanel;
        private void OKButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Saves the whole shared DataSet, not just the CARS table, to the data path set
                // during load.
                JustADataUnit.Units.JustADataUnit.Global_DataSet1.WriteXml(CarsEditUnit.Units.CarsEditUnit.XmlDATA);
            }
            catch (System.Exception ex)
            {
                // Takes the original thrown object out of a RuntimeWrappedException, so ec holds
                // it while the message box is shown; it is set back to null afterwards.
                object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                Borland.Delphi.Units.System.ec = E;
                {
                    MessageBox.Show("Ошибка сохранения CARS", "LitroMerka");
                }
                Borland.Delphi.Units.System.ec = null;
            }

        }

        /// <summary>
        /// Loads the data and sets the layout each time the form is shown.
        /// </summary>
        private void CarsEditForm_Load(object sender, System.EventArgs e)
        {
            int ScreenX;
            ScreenX = Screen.PrimaryScreen.WorkingArea.Width;
            int ScreenY;
            int ColCARS;
            int i;
            int BtnH;
            ScreenY = Screen.PrimaryScreen.WorkingArea.Height;
            // Both files must sit in the same folder as the running executable.
            CarsEditUnit.Units.CarsEditUnit.XmlDATA = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + "LitroMerkaData.xml";
            CarsEditUnit.Units.CarsEditUnit.XmlSchema = Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location) + "\\" + "LitroMerkaSchema.xml";
            ListBox1.Items.Clear();
            ColCARS = 0;
            // The DataSet is reset and reloaded only when both files exist; otherwise the list
            // stays empty and the DataSet keeps its current contents.
            if ((File.Exists(CarsEditUnit.Units.CarsEditUnit.XmlDATA)) && (File.Exists(CarsEditUnit.Units.CarsEditUnit.XmlSchema)))
            {
                // Reset clears all existing tables, so the schema is read before the data to give
                // the data its table structure.
                JustADataUnit.Units.JustADataUnit.Global_DataSet1.Reset();
                JustADataUnit.Units.JustADataUnit.Global_DataSet1.ReadXmlSchema(CarsEditUnit.Units.CarsEditUnit.XmlSchema);
                JustADataUnit.Units.JustADataUnit.Global_DataSet1.ReadXml(CarsEditUnit.Units.CarsEditUnit.XmlDATA);
                // With no CARS table, ColCARS stays 0 and the loop adds nothing.
                if (JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables.IndexOf("CARS") != -1)
                {
                    ColCARS = JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["CARS"].Rows.Count;
                }
                // List items are added in row order, so list index i matches CARS row i; Delete
                // and Edit depend on this to find the row.
                for (i = 0; i <= ColCARS - 1; i++)
                {
                    ListBox1.Items.Add(JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["CARS"].Rows[i]["NAME"].ToString());
                }
            }
            Label1.Top = 2;
            Label1.Left = 2;
            TextBox1.Top = 2;
            // The width comes from AddButton's designer width, so the text box lines up with the
            // button column on the right.
            TextBox1.Width = AddButton.Width;
            TextBox1.Left = ScreenX - TextBox1.Width - 2;
            ListBox1.Left = 2;
            ListBox1.Top = Label1.Top + Math.Max(Label1.Height, TextBox1.Height) + 2;
            // The 6 pixels are three 2-pixel margins: left of the list, between list and buttons,
            // and right of the buttons, so together they fill the screen width.
            ListBox1.Width = ScreenX - AddButton.Width - 6;
            // Example: with ScreenY 294, ListBox1.Top 24 and MenuHeight 26, the list height is 294
            // - 24 - 26 - 2 = 242.
            ListBox1.Height = ScreenY - ListBox1.Top - SystemInformation.MenuHeight - 2;
            // With the same numbers, BtnH = (294 - 24 - 8 - 26) / 4 = 59. Four buttons and three
            // 2-pixel gaps take 242 pixels, the same as the list height. The other 2 of the 8
            // subtracted pixels are the bottom margin. Integer division can leave up to 3 pixels
            // unused.
            BtnH = (ScreenY - ListBox1.Top - 8 - SystemInformation.MenuHeight) / 4;
            AddButton.Top = ListBox1.Top;
            AddButton.Left = ScreenX - AddButton.Width - 2;
            AddButton.Height = BtnH;
            AddButton.ForeColor = Color.Blue;
            AddButton.BackColor = Color.LightYellow;
            EditButton.Top = AddButton.Top + AddButton.Height + 2;
            EditButton.Width = AddButton.Width;
            EditButton.Left = ScreenX - EditButton.Width - 2;
            EditButton.Height = BtnH;
            EditButton.ForeColor = Color.Blue;
            EditButton.BackColor = Color.LightYellow;
            DelButton.Top = EditButton.Top + EditButton.Height + 2;
            DelButton.Width = AddButton.Width;
            DelButton.Left = ScreenX - DelButton.Width - 2;
            DelButton.Height = BtnH;
            DelButton.ForeColor = Color.Blue;
            DelButton.BackColor = Color.LightYellow;
            OKButton.Top = DelButton.Top + DelButton.Height + 2;
            OKButton.Left = ScreenX - OKButton.Width - 2;
            OKButton.Width = AddButton.Width;
            OKButton.Height = BtnH;
            OKButton.ForeColor = Color.Red;
            OKButton.BackColor = Color.LightYellow;
        }

        /// <summary>
        /// Runs only when an item is selected and the user answers Yes; the dialog's default button
        /// is No.
        /// </summary>
        private void DelButton_Click(object sender, System.EventArgs e)
        {
            if ((ListBox1.SelectedItem != null) && (MessageBox.Show("Удалить?", "LitroMerka", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
            {
                try
                {
                    // The deleted name is put back in the text box before removal, so it can be
                    // added again.
                    TextBox1.Text = ListBox1.SelectedItem.ToString();
                    // Uses the list's selected index as the row index, which depends on list items
                    // and CARS rows staying in the same order.
                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["CARS"].Rows.RemoveAt(ListBox1.SelectedIndex);
                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.AcceptChanges();
                    // The list item is removed last, because SelectedIndex is still needed for the
                    // row removal above.
                    ListBox1.Items.RemoveAt(ListBox1.SelectedIndex);
                    OKButton.DialogResult = DialogResult.OK;
                }
                catch (System.Exception ex)
                {
                    object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    Borland.Delphi.Units.System.ec = E;
                    {
                        MessageBox.Show("Ошибка удвления CARS", "LitroMerka");
                    }
                    Borland.Delphi.Units.System.ec = null;
                }
            }
        }

        private void AddButton_Click(object sender, System.EventArgs e)
        {
            // The add logic runs only when this check on the text box text passes.
            if (Borland.Delphi.Units.System.eq(TextBox1.Text, "") != 0)
            {
                // The duplicate check compares the text with the list items; an exact match shows
                // the 'already exists' message, and nothing is added.
                if (ListBox1.Items.IndexOf(TextBox1.Text) == -1)
                {
                    try
                    {
                        DataRow NewRow;
                        // If the DataSet has no CARS table, the indexer returns null and the
                        // resulting exception is caught below, which shows the error message.
                        NewRow = JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["CARS"].NewRow();
                        NewRow["NAME"] = TextBox1.Text;
                        JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["CARS"].Rows.Add(NewRow);
                        // The new row and the new list item are both added at the end, which keeps
                        // their indices matched.
                        ListBox1.Items.Add(TextBox1.Text);
                        JustADataUnit.Units.JustADataUnit.Global_DataSet1.AcceptChanges();
                        TextBox1.Text = "";
                        OKButton.DialogResult = DialogResult.OK;
                    }
                    catch (System.Exception ex)
                    {
                        object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                        Borland.Delphi.Units.System.ec = E;
                        {
                            MessageBox.Show("Ошибка добавления CARS", "LitroMerka");
                        }
                        Borland.Delphi.Units.System.ec = null;
                    }
                }
                else
                {
                    {
                        MessageBox.Show("Машина с таким именем уже есть", "LitroMerka");
                    }
                }
            }
        }

        /// <summary>
        /// Requires a text check like Add's, a selected item and a Yes answer before any change is
        /// made.
        /// </summary>
        private void EditButton_Click(object sender, System.EventArgs e)
        {
            if (((Borland.Delphi.Units.System.eq(TextBox1.Text, "") != 0) && (ListBox1.SelectedItem != null)) && (MessageBox.Show("Изменить?", "LitroMerka", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) == DialogResult.Yes))
            {
                try
                {
                    // Renames the row at the selected list index, then replaces the list item at
                    // the same index so both keep the same position.
                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.Tables["CARS"].Rows[ListBox1.SelectedIndex]["NAME"] = TextBox1.Text;
                    JustADataUnit.Units.JustADataUnit.Global_DataSet1.AcceptChanges();
                    ListBox1.Items[ListBox1.SelectedIndex] = TextBox1.Text;
                    TextBox1.Text = "";
                    OKButton.DialogResult = DialogResult.OK;
                }
                catch (System.Exception ex)
                {
                    object E = ex is System.Runtime.CompilerServices.RuntimeWrappedException ? ((System.Runtime.CompilerServices.RuntimeWrappedException)ex).WrappedException : ex;
                    Borland.Delphi.Units.System.ec = E;
                    {
                        MessageBox.Show("Ошибка изменения CARS", "LitroMerka");
                    }
                    Borland.Delphi.Units.System.ec = null;
                }
            }
        }
        /// <summary>
        /// Creates the input panel, starts it disabled, and subscribes to Closed so it is shut down
        /// when the form closes.
        /// </summary>
        protected void Form_Load_InitializeInputPanel(Object sender, System.EventArgs e)
        {
            FInputPanel = new Microsoft.WindowsCE.Forms.InputPanel();
            FInputPanel.EnabledChanged += new System.EventHandler(this.InputPanel_EnabledChanged);
            FInputPanel.Enabled = false;

            this.Closed += new System.EventHandler(this.Form_Closed_ShutdownInputPanel);

            // Passes the panel and the form to InputPanelHelperEx together with the form's
            // controls.
            InputPanelHelperEx.HookAllTextBoxBases(FInputPanel, this);
        }


        protected void Form_Closed_ShutdownInputPanel(Object sender, System.EventArgs e)
        {
            InputPanelHelperEx.HandleShutDown(FInputPanel, this);
        }


        protected void InputPanel_EnabledChanged(Object sender, System.EventArgs e)
        {
        }

        /// <summary>
        /// Class-reference type for CarsEditForm, with a single shared Instance and a creation
        /// method that calls the form's parameterless constructor.
        /// </summary>
        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaCarsEditForm : Borland.Delphi.b
        {
            public static CarsEditForm.MetaCarsEditForm Instance;

            public MetaCarsEditForm()
            {
                this.FInstanceTypeHandle = typeof(CarsEditForm).TypeHandle;
            }

            static MetaCarsEditForm()
            {
                CarsEditForm.MetaCarsEditForm.Instance = new CarsEditForm.MetaCarsEditForm();

                TRuntimeHelpersHelper.RunClassConstructor(typeof(CarsEditForm).TypeHandle);
            }

            public virtual object __n44d8890f883820620ec58307() { return new CarsEditForm(); }
        }
    }
}
