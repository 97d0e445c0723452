/*
 * Defines a packed locale record whose static constructor makes SysUtils initialize first. Also
 * defines a Thread class helper whose CurrentCulture just returns the runtime's
 * CultureInfo.CurrentCulture.
 */
using System;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Threading;
using Borland.Delphi;
using Borland.Vcl.Units;

namespace Borland.Vcl {
[StructLayout(LayoutKind.Sequential, Pack=1)]
    public struct TSysLocale
    {
        public int DefaultLCID;
        public int PriLangID;
        public int SubLangID;
        public bool FarEast;
        public bool MiddleEast;
        /// <summary>
        /// The first use of TSysLocale's statics runs SysUtils' class constructor before anything
        /// else in the struct runs.
        /// </summary>
        static TSysLocale()
        {
            TRuntimeHelpersHelper.RunClassConstructor(typeof(SysUtils).TypeHandle);
        }
    }

}
namespace Borland.Vcl {
[CLSCompliant(false)]
  [ComVisible(false)]
  [TClassHelper(typeof(System.Threading.Thread))]
  [TUnitName("Borland.Vcl.CFUtils")]
  public class TThreadHelper : TClassHelperBase {
    [TMethod(0x26)]
    public static CultureInfo CurrentCulture() {
      return CultureInfo.CurrentCulture;
    }
  }
}
