/*
 * Declares the runtime interfaces, delegates and enums the program uses, plus one static class per
 * program unit. Each unit's static constructor sets that unit's shared fields, then asks for the
 * class constructors of the units it depends on, and ends with a call to its own empty
 * Initialization method. Control starts in LitroMerka: its static constructor runs before Main and
 * walks every unit in a fixed order, and Main then opens CarsForm as the application's main
 * window. The units share no instances and exchange data only through public and internal static
 * fields, most of which start at their type's default.
 */
using System;
using System.Windows.Forms;
using System.Data;
using Borland.Delphi;
using Borland.Vcl;

namespace Borland.Delphi
{
    /// <summary>
    /// Lets an object be told, through BeforeFree, that it is about to be freed.
    /// </summary>
    public interface IFreeNotify
    {
        void BeforeFree();
    }


    /// <summary>
    /// A single lookup that reports success as a bool and hands the found member back through
    /// ACode.
    /// </summary>
    public interface IProxySystemSupport
    {
        /// <summary>
        /// The return value says whether ACode was filled; ACode is an out parameter, so it is
        /// always assigned, even when the lookup fails.
        /// </summary>
        bool GetMethodAddress(
            [TAliasType(typeof(b))] b AClass, 
            [System.Runtime.InteropServices.In] string AName, 
            out System.Reflection.MemberInfo ACode
        );
    }

    /// <summary>
    /// Callback that receives the instance being freed as a plain object.
    /// </summary>
    public delegate void TVCLFreeNotify(System.Object AInstance);
    /// <summary>
    /// Receives a type and a proposed name and returns the name to use, which may simply be
    /// ASuggestedName.
    /// </summary>
    public delegate string TVCLGetClassName(System.Type AType, string ASuggestedName);
    public delegate void _FinalizeHandler();
}

namespace Borland.Vcl
{
    /// <summary>
    /// Stored as a byte, so the five formats take the values 0 to 4 in declaration order.
    /// </summary>
    public enum TFloatFormat : byte {
        ffGeneral, 
        ffExponent, 
        ffFixed, 
        ffNumber, 
        ffCurrency
    }

    /// <summary>
    /// Marks this enum as a subrange from 1 to int.MaxValue held in a uint, so zero is outside the
    /// declared range even though the storage could hold it.
    /// </summary>
    [TSubrange]
    [TUInt32Subrange(1, int.MaxValue, typeof(uint))]
    public enum TSoundexLength : uint {
        MinValue = 1, 
        MaxValue = int.MaxValue
    }

    /// <summary>
    /// Compares two strings and answers with a bool rather than an ordering.
    /// </summary>
    public delegate bool TCompareTextProc(string AText, string AOther);
}

namespace Borland.Vcl.Units
{
    /// <summary>
    /// Holds the numeric range limits as static readonly fields, which can only be set in the
    /// static constructor below.
    /// </summary>
    public sealed class Math
    {
        public static readonly float MinSingle;
        public static readonly float MaxSingle;
        public static readonly double MinDouble;
        public static readonly double MaxDouble;
        /// <summary>
        /// The extended limits reuse the double range, so MinExtended equals MinDouble and
        /// MaxExtended equals MaxDouble.
        /// </summary>
        public static readonly double MinExtended;
        public static readonly double MaxExtended;
        public static readonly long MinComp;
        public static readonly long MaxComp;
        internal static readonly double C1;
        internal static readonly double C2;
        static Math() {
            MinSingle = float.MinValue;
            MaxSingle = float.MaxValue;
            MinDouble = double.MinValue;
            MaxDouble = double.MaxValue;
            MinExtended = double.MinValue;
            MaxExtended = double.MaxValue;
            // Negating long.MaxValue gives long.MinValue + 1, so the comp range is symmetric and
            // its lower bound can be negated without overflow.
            MinComp = -long.MaxValue;
            MaxComp = long.MaxValue;
            C1 = 1E-15;
            C2 = 1E-12;
            // The limits are assigned before these dependencies are run, so they already hold
            // their values if a dependency reads them while it is being set up.
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Types).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(SysUtils).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(SysConst).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}

namespace SelectUnit.Units
{
    public sealed class SelectUnit
    {
        /// <summary>
        /// Nested holder for this unit's private form reference.
        /// </summary>
        static class UnitVars
        {
            private static global::SelectUnit.SelectForm SelectForm;
        }
        /// <summary>
        /// Starts at 0, the int default, until some other code assigns it.
        /// </summary>
        public static int ResultCode;
        static SelectUnit() {
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}

namespace InputUnit.Units
{
    public sealed class InputUnit
    {
        static class UnitVars
        {
            private static global::InputUnit.InputForm InputForm;
        }
        /// <summary>
        /// These readings are public so that other units can read what was entered; the four
        /// doubles are reset to 0 first in the static constructor.
        /// </summary>
        public static int TypeOfInput;
        public static double summa;
        public static double litres;
        public static double priceperlitre;
        public static double probeg;
        internal static string[] Captions;
        internal static int InputStep;
        internal static string[,] LabelCaptions;
        internal static double[,] Datas;
        static InputUnit() {
            InputUnit.summa = 0;
            InputUnit.litres = 0;
            InputUnit.priceperlitre = 0;
            InputUnit.probeg = 0;
            // Fifteen key captions indexed from 0: for example, index 0 is "1", index 10 is "0"
            // and index 11 is "C", so any code that maps a key position to its text must keep this
            // order.
            InputUnit.Captions = new string[] {
                "1", 
                "2", 
                "3", 
                "4", 
                "5", 
                "6", 
                "7", 
                "8", 
                "9", 
                "", 
                "0", 
                "C", 
                "<<", 
                "#", 
                ">>"};
            // Starts at 1, not 0, so a step counter read from here counts from one.
            InputUnit.InputStep = 1;
            {
                // Each row names three inputs, and all three rows end with mileage: row 0 has
                // litres and sum, row 1 price per litre and sum, row 2 price per litre and litres,
                // so each row leaves out one of the three fuel quantities.
                string[,] s = new string[3,3];
                s[0,0]="Литры";
                s[0,1]="Сумма";
                s[0,2]="Пробег";
                s[1,0]="Цена за литр";
                s[1,1]="Сумма";
                s[1,2]="Пробег";
                s[2,0]="Цена за литр";
                s[2,1]="Литры";
                s[2,2]="Пробег";
                InputUnit.LabelCaptions = s;
                // Same 3 by 3 shape as LabelCaptions, so Datas[r, c] can hold the value for the
                // caption at LabelCaptions[r, c]; new double arrays start filled with zeros.
                InputUnit.Datas = new double[3,3];
                // Dependencies are run only after the captions and arrays exist, so code they
                // trigger already sees filled tables.
                Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
                Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
                Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
                Initialization();
            }
        }
        public static void Initialization() {
        }
    }
}

namespace Garvezo.WindowsCE.Units
{
    public sealed class ClassHelpersEx
    {
        /// <summary>
        /// Nested holder for this unit's private panel helper reference.
        /// </summary>
        static class UnitVars
        {
            private static InputPanelHelperEx InputPanelHelperEx;
        }
        static ClassHelpersEx() {
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}

namespace DataEditUnit.Units
{
    public sealed class DataEditUnit
    {
        static class UnitVars
        {
            private static global::DataEditUnit.DataEditForm DataEditForm;
        }
        /// <summary>
        /// These edit strings have no initializer and stay null until assigned elsewhere.
        /// </summary>
        public static string gs_DATA;
        public static string gs_PROBEG;
        public static string gs_LITRES;
        public static string gs_SUMMA;
        public static string gs_PRICEPERLITRE;
        public static string gs_COMMENTS;
        public static Borland.Vcl.TDateTime OldTime;
        /// <summary>
        /// Defaults to false, and OldTime to the default TDateTime, until set.
        /// </summary>
        public static bool IsFullTank;
        static DataEditUnit() {
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            // Runs ClassHelpersEx, whose own constructor also asks for ClassHelpers, right after
            // ClassHelpers has been requested here.
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpersEx).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}

namespace JustADataUnit.Units
{
    public sealed class JustADataUnit
    {
        static class UnitVars
        {
            private static global::JustADataUnit.JustADataForm JustADataForm;
        }
        /// <summary>
        /// The shared data set and its view start as null, so every reader must wait until some
        /// form assigns them.
        /// </summary>
        public static System.Data.DataSet Global_DataSet1;
        public static System.Data.DataView Global_DataView1;
        static JustADataUnit() {
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}

namespace RepUnit.Units
{
    public sealed class RepUnit
    {
        static class UnitVars
        {
            private static global::RepUnit.RepForm RepForm;
        }
        /// <summary>
        /// Per-unit XML data and schema strings; each unit that declares this pair keeps its own
        /// copy, and they start as null.
        /// </summary>
        internal static string XmlDATA;
        internal static string XmlSchema;
        static RepUnit() {
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            // RepUnit asks for MainForm, and MainForm asks for SummaryUnit, which asks for
            // RepUnit, so these three constructors call each other in a loop and reordering them
            // changes which unit is set up first.
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::MainForm.Units.MainForm).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::DataEditUnit.Units.DataEditUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::JustADataUnit.Units.JustADataUnit).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}

namespace SummaryUnit.Units
{
    public sealed class SummaryUnit
    {
        static class UnitVars
        {
            private static global::SummaryUnit.SummaryForm SummaryForm;
        }
        /// <summary>
        /// These summary values are kept as strings, not numbers, and start as null.
        /// </summary>
        public static string SumKM;
        public static string CountFUELS;
        public static string TotalLitres;
        public static string SumUE;
        public static string FUEL100;
        public static string Price1KM;
        static SummaryUnit() {
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::RepUnit.Units.RepUnit).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}

namespace MainForm.Units
{
    public sealed class MainForm
    {
        static class UnitVars
        {
            private static global::MainForm.frmMain frmMain;
        }
        /// <summary>
        /// Public so that other units can read which car is selected; it starts as null.
        /// </summary>
        public static string SelectedCarID;
        internal static string XmlDATA;
        internal static string XmlSchema;
        static MainForm() {
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::SelectUnit.Units.SelectUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::InputUnit.Units.InputUnit).TypeHandle);
            // Part of the MainForm, SummaryUnit and RepUnit loop noted on RepUnit; SummaryUnit
            // reaches back here through RepUnit.
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::SummaryUnit.Units.SummaryUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::JustADataUnit.Units.JustADataUnit).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}

namespace CarsEditUnit.Units
{
    public sealed class CarsEditUnit
    {
        static class UnitVars
        {
            private static global::CarsEditUnit.CarsEditForm CarsEditForm;
        }
        internal static string XmlDATA;
        internal static string XmlSchema;
        static CarsEditUnit() {
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            // Runs both helper units and Math before JustADataUnit, so the shared data set fields
            // exist by the time this unit's Initialization runs.
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpersEx).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::JustADataUnit.Units.JustADataUnit).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}

namespace AboutUnit.Units
{
    /// <summary>
    /// A unit with no shared fields of its own; its constructor only runs its two dependencies.
    /// </summary>
    public sealed class AboutUnit
    {
        static class UnitVars
        {
            private static global::AboutUnit.AboutForm AboutForm;
        }
        static AboutUnit() {
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}

namespace CarsUnit.Units
{
    public sealed class CarsUnit
    {
        static class UnitVars
        {
            private static global::CarsUnit.CarsForm CarsForm;
        }
        internal static string XmlDATA;
        internal static string XmlSchema;
        static CarsUnit() {
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Garvezo.WindowsCE.Units.ClassHelpers).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.Math).TypeHandle);
            // CarsUnit pulls in MainForm and CarsEditUnit, which in turn pull in most of the other
            // units, so running this class constructor sets up nearly the whole program.
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::MainForm.Units.MainForm).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::CarsEditUnit.Units.CarsEditUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::AboutUnit.Units.AboutUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Vcl.Units.SysUtils).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::JustADataUnit.Units.JustADataUnit).TypeHandle);
            Initialization();
        }
        public static void Initialization() {
        }
    }
}

namespace LitroMerka.Units
{
    /// <summary>
    /// Program entry point; the explicit static constructor runs before Main, because Main is the
    /// first member of this class to be used.
    /// </summary>
    public sealed class LitroMerka
    {
        static LitroMerka() {
            // Units are requested in this fixed order, so CarsUnit and everything it depends on
            // are set up before the remaining units; a unit already set up through an earlier
            // dependency is requested again here without being listed as skipped.
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(Borland.Delphi.Units.System).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::CarsUnit.Units.CarsUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::MainForm.Units.MainForm).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::InputUnit.Units.InputUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::SelectUnit.Units.SelectUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::CarsEditUnit.Units.CarsEditUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::RepUnit.Units.RepUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::SummaryUnit.Units.SummaryUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::AboutUnit.Units.AboutUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::DataEditUnit.Units.DataEditUnit).TypeHandle);
            Borland.Delphi.TRuntimeHelpersHelper.RunClassConstructor(typeof(global::JustADataUnit.Units.JustADataUnit).TypeHandle);
        }
        public static void Main() {
            // Runs the message loop on a new CarsForm and returns only when that form closes,
            // which ends the program.
            System.Windows.Forms.Application.Run(new global::CarsUnit.CarsForm());
        }
    }
}
