/*
 * Declares an attribute that can be applied many times to an assembly or module and that takes a
 * Type argument. A nested factory has a shared SingleInstance whose CreateInstance builds such
 * attributes.
 */
using System;
using System.Runtime.InteropServices;

namespace Borland.Delphi {
	[TUnitName("Borland.Delphi.System")]
[AttributeUsage(AttributeTargets.Assembly | AttributeTargets.Module, AllowMultiple=true)]
  public class RuntimeRequiredAttribute : Attribute {
		[ComVisible(false)]
		[CLSCompliant(false)]
    public class MetaClass : Borland.Delphi.TComponentType {
			public MetaClass():base() {
        FInstanceTypeHandle = typeof(RuntimeRequiredAttribute).TypeHandle;
			}
      public static RuntimeRequiredAttribute.MetaClass SingleInstance = new RuntimeRequiredAttribute.MetaClass();
      virtual public object CreateInstance(Type AType) {
        return new RuntimeRequiredAttribute(AType);
      }
    } // RuntimeRequiredAttribute.MetaClass
    
    static RuntimeRequiredAttribute() {
    }
    /// <summary>
    /// The Type argument is accepted and then dropped, because no field stores it.
    /// </summary>
    public RuntimeRequiredAttribute(Type AType) {
      return;
    }
  }
}
