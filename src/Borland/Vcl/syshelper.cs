/*
 * Defines the abort exception type and the helper methods that create and inspect exceptions.
 * EAbort's static factory methods pass their class-reference argument to ExceptionHelper.
 * ExceptionHelper formats the message when needed and then builds the exception through the target
 * type's string constructor. MetaEAbort is the class-reference type for EAbort: it keeps one
 * shared Instance and has a creation method for each EAbort constructor. The standard object
 * methods forward to TObjectHelper, using either the instance or the class reference.
 */
using System;
using System.Reflection;
using System.Runtime.InteropServices;
using Borland.Delphi;
using Borland.Delphi.Units;

namespace Borland.Vcl
{
    [TUnitName("Borland.Vcl.SysUtils")]
    public class EAbort : System.Exception
    {
        [TMethod(4)]
        public static System.Exception CreateFmt(EAbort.MetaEAbort @Self, [In] string Msg, [In] params object[] Args)
        {
            return ExceptionHelper.CreateFmt(@Self, Msg, Args);
        }

        [TMethod(4)]
        public static System.Exception CreateHelp(EAbort.MetaEAbort @Self, [In] string Msg, int AHelpContext)
        {
            return ExceptionHelper.CreateHelp(@Self, Msg, AHelpContext);
        }

        [TMethod(4)]
        public static System.Exception CreateFmtHelp(EAbort.MetaEAbort @Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            return ExceptionHelper.CreateFmtHelp(@Self, Msg, Args, AHelpContext);
        }

        /// <summary>
        /// Hides the inherited member and returns what ExceptionHelper.HResult finds on this
        /// instance by reflection, or -1 when no public instance HResult property is found.
        /// </summary>
        public new int HResult()
        {
            return ExceptionHelper.HResult(this);
        }
        #region standard class methods
        public new void Free()
        {
            TObjectHelper.Free(this);
        }

        [return: TAliasType(typeof(Borland.Delphi.b))]
        public new Borland.Delphi.b ClassType()
        {
            return TObjectHelper.ClassType(this);
        }

        [TMethod(4)]
        public static new string ClassName(EAbort.MetaEAbort @Self)
        {
            return TObjectHelper.ClassName(@Self);
        }

        [TMethod(4)]
        public static new bool ClassNameIs(EAbort.MetaEAbort @Self, [In] string Name)
        {
            return TObjectHelper.ClassNameIs(@Self, Name);
        }

        [TMethod(4)]
        [return: TAliasType(typeof(Borland.Delphi.b))]
        public static new Borland.Delphi.b ClassParent(EAbort.MetaEAbort @Self)
        {
            return TObjectHelper.ClassParent(@Self);
        }

        [TMethod(4)]
        public static new System.Type ClassInfo(EAbort.MetaEAbort @Self)
        {
            return TObjectHelper.ClassInfo(@Self);
        }

        public static new bool Equals(object AObj1, object AObj2)
        {
            return TObjectHelper.Equals(AObj1, AObj2);
        }

        [TMethod(4)]
        public static new bool InheritsFrom(EAbort.MetaEAbort @Self, Borland.Delphi.b AClass)
        {
            return TObjectHelper.InheritsFrom(@Self, AClass);
        }

        [TMethod(4)]
        public static new System.Reflection.MemberInfo MethodAddress(EAbort.MetaEAbort @Self, [In] string AName)
        {
            return TObjectHelper.MethodAddress(@Self, AName);
        }

        [TMethod(4)]
        public static new string MethodName(EAbort.MetaEAbort @Self, System.Reflection.MemberInfo ACode)
        {
            return TObjectHelper.MethodName(@Self, ACode);
        }

        public new object FieldAddress([In] string AName)
        {
            return TObjectHelper.FieldAddress(this, AName);
        }

        public new void Dispatch(ref object Message)
        {
            TObjectHelper.Dispatch(this, ref Message);
        }
        #endregion

        /// <summary>
        /// Runs the SysUtils unit's class constructor before EAbort is first used, so that unit's
        /// static state is ready for the factory methods.
        /// </summary>
        static EAbort()
        {
            TRuntimeHelpersHelper.RunClassConstructor(typeof(Units.SysUtils).TypeHandle);
        }

        public EAbort()
        {
        }

        public EAbort(string message)
            : base(message)
        {
        }

        public EAbort(string message, System.Exception innerException)
            : base(message, innerException)
        {
        }

        [ComVisible(false)]
        [CLSCompliant(false)]
        public class MetaEAbort : Borland.Delphi.b
        {
            /// <summary>
            /// Assigned once, in the static constructor below, so every caller gets the same
            /// class-reference object.
            /// </summary>
            public static EAbort.MetaEAbort Instance;

            /// <summary>
            /// Records EAbort's type handle in the inherited FInstanceTypeHandle field.
            /// </summary>
            public MetaEAbort()
            {
                this.FInstanceTypeHandle = typeof(EAbort).TypeHandle;
            }

            /// <summary>
            /// Creates Instance first and only then runs EAbort's class constructor.
            /// </summary>
            static MetaEAbort()
            {
                EAbort.MetaEAbort.Instance = new EAbort.MetaEAbort(); // creating the classref class once

                TRuntimeHelpersHelper.RunClassConstructor(typeof(EAbort).TypeHandle);
            }

            /// <summary>
            /// These three overloads match EAbort's three constructors one for one and return a new
            /// EAbort built from the same arguments.
            /// </summary>
            public virtual object __n44d8890f883820620ec58307() { return new EAbort(); }

            public virtual object __n44d8890f883820620ec58307(string message) { return new EAbort(message); }

            public virtual object __n44d8890f883820620ec58307(string message, System.Exception innerException) { return new EAbort(message, innerException); }

        }
    }

    /// <summary>
    /// Helper methods for Exception.
    /// </summary>
    [TClassHelper(typeof(System.Exception))]
    [ComVisible(false)]
    [CLSCompliant(false)]
    [TUnitName("Borland.Vcl.SysUtils")]
    public class ExceptionHelper : TObjectHelper
    {
        /// <summary>
        /// Builds an exception of the class Self refers to, using that type's public single-string
        /// constructor when it has one.
        /// </summary>
        [TMethod(36)]
        public static System.Exception CreateMsg(Borland.Delphi.b /* class of TObject */ Self, [In] string Msg)
        {
            ConstructorInfo ci;
            System.Exception result;

            // The lookup matches only a constructor whose one parameter is exactly string.
            Type[] Args = new Type[1];
            Args[0] = typeof(string);

            ci = ClassInfo(Self).GetConstructor(Args);
            // With no matching constructor, a plain System.Exception carrying Msg is returned
            // instead.
            if (ci != null)
            {
                object[] Values = new object[1];

                Values[0] = Msg;
                // The as cast returns null if the constructed object is not a System.Exception.
                result = ci.Invoke(Values) as System.Exception;
            }
            else
                result = new System.Exception(Msg);

            return result;
        }

        [TMethod(36)]
        public static System.Exception CreateFmt(Borland.Delphi.b /* class of TObject */ Self, [In] string Msg,  [In] params object[] Args)
        {
            return CreateMsg(Self, Borland.Vcl.Units.SysUtils.Format(Msg, Args));
        }

        /// <summary>
        /// Builds the same result as CreateMsg(Self, Msg); AHelpContext has no effect on the
        /// returned exception.
        /// </summary>
        [TMethod(36)]
        public static System.Exception CreateHelp(Borland.Delphi.b /* class of TObject */ Self, [In] string Msg, int AHelpContext)
        {
            return CreateMsg(Self, Msg);
        }

        [TMethod(36)]
        public static System.Exception CreateFmtHelp(Borland.Delphi.b /* class of TObject */ Self, [In] string Msg, [In] object[] Args, int AHelpContext)
        {
            return CreateMsg(Self, Borland.Vcl.Units.SysUtils.Format(Msg, Args));
        }

        /// <summary>
        /// Reads the HResult value from the exception by reflection and gives -1 when no readable
        /// property is found.
        /// </summary>
        [TMethod(32)]
        public static int HResult(System.Exception Self)
        {
            int result;

            // Only a public instance property named HResult matches these binding flags.
            PropertyInfo hr = ClassInfo(Borland.Delphi.Units.System.em(Self)).GetProperty("HResult", BindingFlags.Public 
                                                                                     | BindingFlags.Instance);
            if (hr == null)
                result = -1;
            else
                result = Convert.ToInt32(hr.GetValue(Self, null));

            return result;
        }

        [TMethod(129)]
        public int GetHResult()
        {
            // If FInstance is not a System.Exception, the cast yields null and null is passed on.
            return HResult(this.FInstance as System.Exception);
        }
    }
}
