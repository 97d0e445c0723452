/*
 * Supplies a Form class helper whose AutoScaleBaseSize accessors are stubs: the getter always
 * reports -1 by -1, ignoring Self, and the setter discards the value. The instance methods pass
 * the helped instance, cast to Form, into those static accessors.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Borland.Delphi;

namespace Garvezo.WindowsCE {
    [TUnitName("Garvezo.WindowsCE.ClassHelpers")]
		[ComVisible(false)]
		[CLSCompliant(false)]
    [TClassHelper(typeof(Form))]
  public class FormHelper : TClassHelperBase {
    [SpecialName]
    [TMethod(0x20)]
    static public Size get_AutoScaleBaseSize(Form Self) {
      return new Size(-1, -1);
    }
    [SpecialName]
    [TMethod(0x20)]
    static public void set_AutoScaleBaseSize(Form Self, [In] Size Value) {
    }
    [TMethod(0x81)]
    public void SetAutoScaleBaseSize([In] Size Value) {
      FormHelper.set_AutoScaleBaseSize(FInstance as Form, Value);
    }
    [TMethod(0x81)]
    public Size GetAutoScaleBaseSize() {
      return FormHelper.get_AutoScaleBaseSize(FInstance as Form);
    }
  }
}
