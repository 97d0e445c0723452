// Stand-in for the parts of the Delphi for .NET runtime units Borland.Vcl.SysUtils, Types and
// SysConst that the program calls, and for the TDateTime type. Written from the program's callers;
// the real runtime is not available here.
using System;
using System.Globalization;
using System.Text.RegularExpressions;

namespace Borland.Vcl
{
    /// <summary>
    /// A date as the number of days since 30 December 1899, with the time of day as the fraction.
    /// </summary>
    public struct TDateTime
    {
        private static readonly DateTime Origin = new DateTime(1899, 12, 30);
        private double FValue;

        public static TDateTime Now()
        {
            return (TDateTime)DateTime.Now;
        }

        /// <summary>The time of day now, without the date.</summary>
        public static TDateTime TheTime()
        {
            return (TDateTime)DateTime.Now.TimeOfDay.TotalDays;
        }

        public int Year()
        {
            return Origin.AddDays(Math.Truncate(FValue)).Year;
        }

        public int Month()
        {
            return Origin.AddDays(Math.Truncate(FValue)).Month;
        }

        public int Day()
        {
            return Origin.AddDays(Math.Truncate(FValue)).Day;
        }

        public static implicit operator double(TDateTime AValue)
        {
            return AValue.FValue;
        }

        public static explicit operator TDateTime(double AValue)
        {
            TDateTime Result;
            Result.FValue = AValue;
            return Result;
        }

        public static explicit operator TDateTime(DateTime AValue)
        {
            return (TDateTime)(AValue - Origin).TotalDays;
        }
    }
}

namespace Borland.Vcl.Units
{
    public sealed class Types
    {
    }

    public sealed class SysConst
    {
    }

    public sealed class SysUtils
    {
        private static readonly Regex FormatDirective = new Regex(@"%(?:(\d+):)?(-)?(\d+|\*)?(?:\.(\d+|\*))?([dumefgnpsx%])", RegexOptions.IgnoreCase);

        public static char DecimalSeparator
        {
            get { return Borland.Vcl.TThreadHelper.CurrentCulture().NumberFormat.NumberDecimalSeparator[0]; }
        }

        /// <summary>False for a date that does not exist, such as 31 February.</summary>
        public static bool TryEncodeDate(ushort Year, ushort Month, ushort Day, out TDateTime Date)
        {
            bool Result = Year >= 1 && Year <= 9999 && Month >= 1 && Month <= 12 && Day >= 1 && Day <= DateTime.DaysInMonth(Year, Month);
            Date = Result ? (TDateTime)new DateTime(Year, Month, Day) : default(TDateTime);
            return Result;
        }

        public static void DecodeDate(TDateTime Date, ref ushort Year, ref ushort Month, ref ushort Day)
        {
            Year = (ushort)Date.Year();
            Month = (ushort)Date.Month();
            Day = (ushort)Date.Day();
        }

        public static int StrToInt(string S)
        {
            return int.Parse(S, NumberStyles.Integer, TThreadHelper.CurrentCulture());
        }

        /// <summary>Reads a number in the current culture; throws on text that is not one.</summary>
        public static double StrToFloat(string S)
        {
            return double.Parse(S, NumberStyles.Float, TThreadHelper.CurrentCulture());
        }

        public static string FloatToStrF(double Value, TFloatFormat Format, int Precision, int Digits)
        {
            // ffGeneral and ffExponent take Precision significant digits, the others Digits decimals.
            int Count = Format == TFloatFormat.ffGeneral ? Precision : Format == TFloatFormat.ffExponent ? Precision - 1 : Digits;
            return Value.ToString("GEFNC"[(int)Format].ToString() + Count, TThreadHelper.CurrentCulture());
        }

        /// <summary>
        /// Delphi's Format: %[index:][-][width][.precision]type, with the types d, u, e, f, g, n,
        /// m, p, s and x, and %% for a percent sign.
        /// </summary>
        public static string Format(string Format, object[] Args)
        {
            CultureInfo Culture = TThreadHelper.CurrentCulture();
            int ArgIndex = 0;
            return FormatDirective.Replace(Format, delegate (Match M)
            {
                char Kind = char.ToLowerInvariant(M.Groups[5].Value[0]);
                if (Kind == '%')
                    return "%";
                if (M.Groups[1].Success)
                    ArgIndex = int.Parse(M.Groups[1].Value);
                int Width = !M.Groups[3].Success ? 0 : M.Groups[3].Value == "*" ? Convert.ToInt32(Args[ArgIndex++]) : int.Parse(M.Groups[3].Value);
                int Prec = !M.Groups[4].Success ? -1 : M.Groups[4].Value == "*" ? Convert.ToInt32(Args[ArgIndex++]) : int.Parse(M.Groups[4].Value);
                object Arg = Args[ArgIndex++];
                string Text;
                switch (Kind)
                {
                    case 'd':
                    case 'u':
                        Text = Convert.ToInt64(Arg).ToString("D" + System.Math.Max(Prec, 0), Culture);
                        break;
                    case 'x':
                        Text = Convert.ToInt64(Arg).ToString("X" + System.Math.Max(Prec, 0), Culture);
                        break;
                    case 'p':
                        Text = Convert.ToInt64(Arg).ToString("X8", Culture);
                        break;
                    case 's':
                        Text = Convert.ToString(Arg, Culture);
                        if (Prec >= 0 && Prec < Text.Length)
                            Text = Text.Substring(0, Prec);
                        break;
                    default:
                        // e, g, f, n and m: 15 significant digits or 2 decimals unless a precision is given.
                        Text = FloatToStrF(Convert.ToDouble(Arg), (TFloatFormat)"gefnm".IndexOf(Kind), Prec >= 0 ? Prec : 15, Prec >= 0 ? Prec : 2);
                        break;
                }
                return M.Groups[2].Success ? Text.PadRight(Width) : Text.PadLeft(Width);
            });
        }

        public static string Trim(string S)
        {
            return S.Trim();
        }

        /// <summary>Ends the current operation quietly by raising EAbort.</summary>
        public static void Abort()
        {
            throw new EAbort("Operation aborted");
        }
    }
}
