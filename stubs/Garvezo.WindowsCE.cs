// Stand-in for the class helpers of the Garvezo.WindowsCE library, which gave the compact
// framework's controls members it lacked. On this framework each helper hands the call to the
// control's own member. Written from the program's callers.
using System;
using System.Windows.Forms;
using Borland.Delphi;
using Microsoft.WindowsCE.Forms;

namespace Garvezo.WindowsCE
{
    [TClassHelper(typeof(Control))]
    public class ControlHelper : TClassHelperBase
    {
        public static void SuspendLayout(Control Self)
        {
            Self.SuspendLayout();
        }

        public static void ResumeLayout(Control Self, bool PerformLayout)
        {
            Self.ResumeLayout(PerformLayout);
        }

        public static void set_Name(Control Self, string Value)
        {
            Self.Name = Value;
        }

        public static void set_TabIndex(Control Self, int Value)
        {
            Self.TabIndex = Value;
        }

        public static void set_TabStop(Control Self, bool Value)
        {
            Self.TabStop = Value;
        }

        public static void set_AccessibleDescription(Control Self, string Value)
        {
            Self.AccessibleDescription = Value;
        }
    }

    [TClassHelper(typeof(MenuItem))]
    public class MenuItemHelper : TClassHelperBase
    {
        public static void set_Index(MenuItem Self, int Value)
        {
            Self.Index = Value;
        }
    }

    [TClassHelper(typeof(Menu.MenuItemCollection))]
    public class Menu_MenuItemCollectionHelper : TClassHelperBase
    {
        public static void AddRange(Menu.MenuItemCollection Self, MenuItem[] Items)
        {
            Self.AddRange(Items);
        }
    }

    [TClassHelper(typeof(InputPanel))]
    public class InputPanelHelperEx : TClassHelperBase
    {
        /// <summary>
        /// The panel is enabled while a text box of the form has the focus, and disabled when the
        /// focus leaves it.
        /// </summary>
        public static void HookAllTextBoxBases(InputPanel Panel, Control Parent)
        {
            foreach (Control C in Parent.Controls)
            {
                if (C is TextBoxBase)
                {
                    C.GotFocus += delegate { Panel.Enabled = true; };
                    C.LostFocus += delegate { Panel.Enabled = false; };
                }
                HookAllTextBoxBases(Panel, C);
            }
        }

        public static void HandleShutDown(InputPanel Panel, Form Form)
        {
            Panel.Enabled = false;
        }
    }
}

namespace Garvezo.WindowsCE.Units
{
    public sealed class ClassHelpers
    {
    }
}
