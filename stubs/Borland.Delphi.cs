// Stand-in for the parts of the Delphi for .NET runtime (Borland.Delphi.System) that the program
// calls: its attributes, the class reference `b`, the class helper bases and the compiler's
// helper functions. Written from the program's callers; the real runtime is not available here.
using System;
using System.Globalization;
using System.Reflection;
using System.Runtime.CompilerServices;

namespace Borland.Delphi
{
    // The attributes carry the compiler's notes on units, helpers and types; nothing reads them.
    public class TUnitNameAttribute : Attribute
    {
        public TUnitNameAttribute(string AUnitName) { }
    }

    public class TClassHelperAttribute : Attribute
    {
        public TClassHelperAttribute(Type AType) { }
    }

    public class TMethodAttribute : Attribute
    {
        public TMethodAttribute(int AFlags) { }
    }

    public class TAliasTypeAttribute : Attribute
    {
        public TAliasTypeAttribute(Type AType) { }
    }

    public class TSubrangeAttribute : Attribute
    {
    }

    public class TUInt32SubrangeAttribute : Attribute
    {
        public TUInt32SubrangeAttribute(uint AMinValue, uint AMaxValue, Type ABaseType) { }
    }

    /// <summary>
    /// The class reference ("class of TObject"): it names the type it stands for by its handle.
    /// </summary>
    public class b
    {
        public RuntimeTypeHandle FInstanceTypeHandle;
    }

    /// <summary>
    /// The class reference of components, from which the forms' MetaClass classes derive.
    /// </summary>
    public class TComponentType : b
    {
    }

    public class TClassHelperBase
    {
        public object FInstance;
    }

    public class TRuntimeHelpersHelper : TClassHelperBase
    {
        public static void RunClassConstructor(RuntimeTypeHandle AType)
        {
            RuntimeHelpers.RunClassConstructor(AType);
        }
    }

    /// <summary>
    /// TObject's methods, for any .NET object, found through reflection on the class reference's
    /// type.
    /// </summary>
    [TClassHelper(typeof(object))]
    public class TObjectHelper : TClassHelperBase
    {
        const BindingFlags AnyMember = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static void Free(object Self)
        {
            if (Self is IDisposable)
                ((IDisposable)Self).Dispose();
        }

        public static b ClassType(object Self)
        {
            return Units.System.em(Self);
        }

        public static string ClassName(b Self)
        {
            return ClassInfo(Self).Name;
        }

        public static bool ClassNameIs(b Self, string Name)
        {
            return string.Equals(ClassName(Self), Name, StringComparison.OrdinalIgnoreCase);
        }

        public static b ClassParent(b Self)
        {
            Type Parent = ClassInfo(Self).BaseType;
            return Parent == null ? null : new b { FInstanceTypeHandle = Parent.TypeHandle };
        }

        public static Type ClassInfo(b Self)
        {
            return Type.GetTypeFromHandle(Self.FInstanceTypeHandle);
        }

        public static new bool Equals(object AObj1, object AObj2)
        {
            return object.Equals(AObj1, AObj2);
        }

        public static bool InheritsFrom(b Self, b AClass)
        {
            return AClass != null && ClassInfo(AClass).IsAssignableFrom(ClassInfo(Self));
        }

        public static MemberInfo MethodAddress(b Self, string AName)
        {
            return ClassInfo(Self).GetMethod(AName, AnyMember);
        }

        public static string MethodName(b Self, MemberInfo ACode)
        {
            return ACode == null ? "" : ACode.Name;
        }

        public static object FieldAddress(object Self, string AName)
        {
            return Self.GetType().GetField(AName, AnyMember);
        }

        /// <summary>
        /// Hands the message to the object's DefaultHandler, where it has one.
        /// </summary>
        public static void Dispatch(object Self, ref object Message)
        {
            MethodInfo Handler = Self.GetType().GetMethod("DefaultHandler", AnyMember);
            if (Handler != null)
            {
                object[] Args = new object[] { Message };
                Handler.Invoke(Self, Args);
                Message = Args[0];
            }
        }
    }
}

namespace Borland.Delphi.Units
{
    /// <summary>
    /// The System unit: the exception being handled and the compiler's helper functions.
    /// </summary>
    public sealed class System
    {
        public static object ec;

        /// <summary>Compares two strings ordinally; 0 when they are equal.</summary>
        public static int eq(string A, string B)
        {
            return string.CompareOrdinal(A, B);
        }

        public static string es(char C)
        {
            return C.ToString();
        }

        public static string ej(int I)
        {
            return I.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>Str(X:Width:Decimals): fixed notation, padded on the left to the width.</summary>
        public static string eh(double X, int Width, int Decimals)
        {
            return X.ToString("F" + Decimals, CultureInfo.InvariantCulture).PadLeft(Width);
        }

        /// <summary>The class reference of the object's type.</summary>
        public static b em(object AObject)
        {
            return new b { FInstanceTypeHandle = AObject.GetType().TypeHandle };
        }

        public static double Frac(double X)
        {
            return X - global::System.Math.Truncate(X);
        }

        /// <summary>1-based position of Substr in S, 0 when it is absent.</summary>
        public static int Pos(string Substr, string S)
        {
            return S.IndexOf(Substr, global::System.StringComparison.Ordinal) + 1;
        }

        public static int Pos(char Substr, string S)
        {
            return S.IndexOf(Substr) + 1;
        }
    }
}
