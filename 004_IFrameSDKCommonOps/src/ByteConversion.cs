/*
 * Formats byte counts as readable text and converts them to binary units, where each unit is 1024
 * of the one below. Every int and long overload widens its value to double and forwards it to the
 * double overload, which holds the logic. GetByteString picks the largest unit the value reaches.
 * The To...String methods always use one fixed unit. All of them build their number pattern
 * through Format and take suffix text from the Resources class. The To... conversions chain, so
 * terabytes are reached by dividing through kilobytes, megabytes and gigabytes in turn.
 */
using System;
using System.Text;
using System.Threading;

namespace IFrameSDK.CommonOps
{
    public sealed class ByteConversion
    {
        /// <summary>
        /// Three decimal places. The To...String overloads without a precision argument use it, and
        /// DefaultPrecision exposes it.
        /// </summary>
        private const int defaultPrecision = 3;

        public static int DefaultPrecision
        {
            get { return defaultPrecision; }
        }

        /// <summary>
        /// Builds a custom numeric format string: "###,##0" gives group separators and at least one
        /// integer digit, then one "0" is added per decimal place. For example, precision 2 gives
        /// "###,##0.00", so 1234.5 prints as "1,234.50" under comma grouping and a point decimal.
        /// Zero or negative precision adds no decimal part, so the number is rounded to a whole
        /// value.
        /// </summary>
        private static string Format(int precision)
        {
            StringBuilder builder = new StringBuilder("###,##0");
            if (precision > 0)
            {
                builder.Append(".");
                for (int i = 0; i < precision; i++)
                {
                    builder.Append("0");
                }
            }

            return builder.ToString();
        }

        /// <summary>
        /// Widening a long to double can lose the lowest digits above 2^53, before any unit is
        /// chosen.
        /// </summary>
        public static string GetByteString(long bytes, int precision)
        {
            return GetByteString(Convert.ToDouble(bytes), precision);
        }

        public static string GetByteString(int bytes, int precision)
        {
            return GetByteString(Convert.ToDouble(bytes), precision);
        }

        /// <summary>
        /// Compares against 1024, 1024^2, 1024^3 and 1024^4 and divides by the unit reached.
        /// Anything at or above 1024^4 stays in terabytes however large it is. Example: 1536 with
        /// precision 3 gives 1536 / 1024 = 1.5, formatted as "1.500" followed by a space and the
        /// kilobyte text.
        /// </summary>
        public static string GetByteString(double bytes, int precision)
        {
            string txt = string.Empty;
            double d;
            // Negative values also land here, because they are below 1024, and are shown as bytes.
            if (bytes < 1024.0)
            {
                txt = Resources.string_Bytes;
                d = bytes;
                // Byte counts never show decimals, whatever precision was passed, so 512.7 prints
                // as "513".
                precision = 0;
            }
            else if (bytes < 1048576.0)
            {
                d = bytes / 1024.0;
                txt = Resources.string_KB;
            }
            else if (bytes < 1073741824.0)
            {
                d = bytes / 1048576.0;
                txt = Resources.string_MB;
            }
            else if (bytes < 1099511627776.0)
            {
                d = bytes / 1073741824.0;
                txt = Resources.string_GB;
            }
            else
            {
                d = bytes / 1099511627776.0;
                txt = Resources.string_TB;
            }

            // ToString without a provider uses the current thread culture, the same culture the
            // To...String methods pass explicitly.
            return d.ToString(Format(precision)) + " " + txt;
        }

        public static double ToKilobytes(long bytes)
        {
            return ToKilobytes(Convert.ToDouble(bytes));
        }

        public static double ToKilobytes(int bytes)
        {
            return ToKilobytes(Convert.ToDouble(bytes));
        }

        /// <summary>
        /// Each larger unit divides this result by 1024 again, so ToMegabytes(1048576) is 1 and
        /// ToGigabytes(1048576) is 1/1024.
        /// </summary>
        public static double ToKilobytes(double bytes)
        {
            return bytes / 1024.0;
        }
        
        /// <summary>
        /// With appendSuffix set, the result gets a space and the kilobyte resource text; without
        /// it, the bare number is returned.
        /// </summary>
        public static string ToKilobytesString(double bytes, bool appendSuffix)
        {
            return ToKilobytes(bytes).ToString(Format(defaultPrecision), Thread.CurrentThread.CurrentCulture) + (appendSuffix ? " " + Resources.string_KB : string.Empty);
        }

        public static string ToKilobytesString(int bytes, bool appendSuffix)
        {
            return ToKilobytesString(Convert.ToDouble(bytes), appendSuffix);
        }

        public static string ToKilobytesString(long bytes, bool appendSuffix)
        {
            return ToKilobytesString(Convert.ToDouble(bytes), appendSuffix);
        }

        /// <summary>
        /// Same as the two-argument form, except the caller's precision goes through Format, so
        /// precision 0 yields a whole number.
        /// </summary>
        public static string ToKilobytesString(double bytes, int precision, bool appendSuffix)
        {
            return ToKilobytes(bytes).ToString(Format(precision), Thread.CurrentThread.CurrentCulture) + (appendSuffix ? " " + Resources.string_KB : string.Empty);
        }

        public static string ToKilobytesString(int bytes, int precision, bool appendSuffix)
        {
            return ToKilobytesString(Convert.ToDouble(bytes), precision, appendSuffix);
        }

        public static string ToKilobytesString(long bytes, int precision, bool appendSuffix)
        {
            return ToKilobytesString(Convert.ToDouble(bytes), precision, appendSuffix);
        }

        /// <summary>
        /// Result equals bytes divided by 1024 twice, through ToKilobytes.
        /// </summary>
        public static double ToMegabytes(double bytes)
        {
            return ToKilobytes(bytes) / 1024.0;
        }

        public static double ToMegabytes(int bytes)
        {
            return ToMegabytes(Convert.ToDouble(bytes));
        }

        public static double ToMegabytes(long bytes)
        {
            return ToMegabytes(Convert.ToDouble(bytes));
        }
        
        public static string ToMegabytesString(double bytes, bool appendSuffix)
        {
            return ToMegabytes(bytes).ToString(Format(defaultPrecision), Thread.CurrentThread.CurrentCulture) + (appendSuffix ? " " + Resources.string_MB : string.Empty);
        }

        public static string ToMegabytesString(int bytes, bool appendSuffix)
        {
            return ToMegabytesString(Convert.ToDouble(bytes), appendSuffix);
        }

        public static string ToMegabytesString(long bytes, bool appendSuffix)
        {
            return ToMegabytesString(Convert.ToDouble(bytes), appendSuffix);
        }

        public static string ToMegabytesString(double bytes, int precision, bool appendSuffix)
        {
            return ToMegabytes(bytes).ToString(Format(precision), Thread.CurrentThread.CurrentCulture) + (appendSuffix ? " " + Resources.string_MB : string.Empty);
        }

        public static string ToMegabytesString(int bytes, int precision, bool appendSuffix)
        {
            return ToMegabytesString(Convert.ToDouble(bytes), precision, appendSuffix);
        }

        public static string ToMegabytesString(long bytes, int precision, bool appendSuffix)
        {
            return ToMegabytesString(Convert.ToDouble(bytes), precision, appendSuffix);
        }

        public static double ToGigabytes(double bytes)
        {
            return ToMegabytes(bytes) / 1024.0;
        }

        public static double ToGigabytes(int bytes)
        {
            return ToGigabytes(Convert.ToDouble(bytes));
        }

        public static double ToGigabytes(long bytes)
        {
            return ToGigabytes(Convert.ToDouble(bytes));
        }
        
        /// <summary>
        /// Values below one gigabyte print as fractions, for example 536870912 bytes gives "0.500"
        /// at the default precision.
        /// </summary>
        public static string ToGigabytesString(double bytes, bool appendSuffix)
        {
            return ToGigabytes(bytes).ToString(Format(defaultPrecision), Thread.CurrentThread.CurrentCulture) + (appendSuffix ? " " + Resources.string_GB : string.Empty);
        }

        public static string ToGigabytesString(int bytes, bool appendSuffix)
        {
            return ToGigabytesString(Convert.ToDouble(bytes), appendSuffix);
        }

        public static string ToGigabytesString(long bytes, bool appendSuffix)
        {
            return ToGigabytesString(Convert.ToDouble(bytes), appendSuffix);
        }

        public static string ToGigabytesString(double bytes, int precision, bool appendSuffix)
        {
            return ToGigabytes(bytes).ToString(Format(precision), Thread.CurrentThread.CurrentCulture) + (appendSuffix ? " " + Resources.string_GB : string.Empty);
        }

        public static string ToGigabytesString(int bytes, int precision, bool appendSuffix)
        {
            return ToGigabytesString(Convert.ToDouble(bytes), precision, appendSuffix);
        }

        public static string ToGigabytesString(long bytes, int precision, bool appendSuffix)
        {
            return ToGigabytesString(Convert.ToDouble(bytes), precision, appendSuffix);
        }

        /// <summary>
        /// Chains through gigabytes, megabytes and kilobytes, dividing by 1024 four times in total.
        /// </summary>
        public static double ToTerabytes(double bytes)
        {
            return ToGigabytes(bytes) / 1024.0;
        }

        public static double ToTerabytes(int bytes)
        {
            return ToTerabytes(Convert.ToDouble(bytes));
        }

        public static double ToTerabytes(long bytes)
        {
            return ToTerabytes(Convert.ToDouble(bytes));
        }
        
        public static string ToTerabytesString(double bytes, bool appendSuffix)
        {
            return ToTerabytes(bytes).ToString(Format(defaultPrecision), Thread.CurrentThread.CurrentCulture) + (appendSuffix ? " " + Resources.string_TB : string.Empty);
        }

        public static string ToTerabytesString(int bytes, bool appendSuffix)
        {
            return ToTerabytesString(Convert.ToDouble(bytes), appendSuffix);
        }

        public static string ToTerabytesString(long bytes, bool appendSuffix)
        {
            return ToTerabytesString(Convert.ToDouble(bytes), appendSuffix);
        }

        public static string ToTerabytesString(double bytes, int precision, bool appendSuffix)
        {
            return ToTerabytes(bytes).ToString(Format(precision), Thread.CurrentThread.CurrentCulture) + (appendSuffix ? " " + Resources.string_TB : string.Empty);
        }

        public static string ToTerabytesString(int bytes, int precision, bool appendSuffix)
        {
            return ToTerabytesString(Convert.ToDouble(bytes), precision, appendSuffix);
        }

        public static string ToTerabytesString(long bytes, int precision, bool appendSuffix)
        {
            return ToTerabytesString(Convert.ToDouble(bytes), precision, appendSuffix);
        }
    }
}
