namespace UI.Controls {
    using System;
    using System.Collections;
    using System.Text.RegularExpressions;

    /// <summary>    
    /// Helper class for Item List View Sorting.  This class duplicates
    /// CaseInsensitiveComparer with the addition that if two strings
    /// are both whole numbers, that they are compared accordingly.  Otherwise,
    /// they compared with the CaseInsensitiveComparer.Compare method.
    /// </summary>
    public class NumberCaseInsensitiveComparer : CaseInsensitiveComparer {
        /// <summary>
        /// Initializes a new instance of the comparer.
        /// </summary>
        public NumberCaseInsensitiveComparer() { }

        /// <summary>
        /// Compares two objects and returns a value indicating whether one is less than,
        /// equal to, or greater than the other.
        /// Compares string numbers as numbers.
        /// </summary>
        /// <param name="x">The first object to compare.</param>
        /// <param name="y">The second object to compare.</param>
        /// <returns>CaseInsensitiveComparer.Compare return value. </returns>
        public new int Compare(Object x, Object y) {
            // This method hides Compare instead of overriding it. It runs only through a reference
            // typed NumberCaseInsensitiveComparer; through IComparer or the base type, the plain
            // base comparison runs.
            int result;
            if (x is string && IsWholeNumber((string)x) && y is string && IsWholeNumber((string)y)) {
                try {
                    // Digit-only text outside the Int32 range fails to convert and falls back to
                    // text comparison. In range, "10" sorts after "9".
                    result = base.Compare(Convert.ToInt32(x), Convert.ToInt32(y));
                }
                catch {
                    result = base.Compare(x, y);
                }
            }
            else {
                return base.Compare(x, y);
            }
            return result;
        }

        private bool IsWholeNumber(string strNumber) {
            // The pattern matches any character that is not an ASCII digit, so only digit-only
            // text counts as a whole number. A new Regex is built on every call.
            Regex notWholePattern = new Regex("[^0-9]");
            return !notWholePattern.IsMatch(strNumber);
        }
    }
}
