/*
 * Sorts ListView rows by the text of one column, choosing a string, number or date comparison from
 * the column's declared type. A list view calls Compare for pairs of items; Compare reads the
 * SortColumn sub-item of each, compares with the delegate chosen by ColumnType, and flips the sign
 * for descending Order. Callers set SortColumn, Order and ColumnType before re-sorting.
 */
namespace UI.Controls {
    using System.Collections;
    using System.Windows.Forms;
    using System;
    using System.Net;
    using System.Net.NetworkInformation;

    public class ListViewColumnSorter : IComparer {
        private int sortColumn;
        private System.Type sortType;
        private SortOrder sortOrder;
        private CaseInsensitiveComparer ObjectCompare;
        private Comparison<string> comparer;

        public ListViewColumnSorter() {
            this.sortColumn = 0;   // Initialize the column to '0'
            this.sortOrder = SortOrder.Ascending;   // Initialize the sort order to 'ascending'
            // Goes through the ColumnType setter so the comparer delegate is assigned before
            // Compare can be called.
            this.ColumnType = typeof(string); // Initialize the columnt to be a string column
            this.ObjectCompare = new NumberCaseInsensitiveComparer(); // Initialize the CaseInsensitiveComparer object
        }

        public int Compare(Object x, Object y) {
            ListViewItem listViewX = (ListViewItem)x; 
            ListViewItem listViewY = (ListViewItem)y;

            // A missing sub-item, or a column index beyond the row's sub-items, compares as empty
            // text instead of throwing.
            string strX = listViewX.SubItems.Count > this.sortColumn && listViewX.SubItems[this.sortColumn] != null ? listViewX.SubItems[this.sortColumn].Text : "";
            string strY = listViewY.SubItems.Count > this.sortColumn && listViewY.SubItems[this.sortColumn] != null ? listViewY.SubItems[this.sortColumn].Text : "";

            // SortOrder.None sorts like ascending, since only Descending flips the sign.
            return (this.sortOrder == SortOrder.Descending ? -1 : 1) * this.comparer(strX, strY);
        }

        public int SortColumn {
            get {
                return this.sortColumn;
            }
            set {
                this.sortColumn = value;
            }
        }

        public SortOrder Order {
            get {
                return this.sortOrder;
            }
            set {
                this.sortOrder = value;
            }
        }

        public Type ColumnType {
            get {
                return this.sortType;
            }
            set {
                if (value == typeof(int) || value == typeof(short) || value == typeof(byte) || value == typeof(double) || value == typeof(bool)) {
                    this.comparer = NumberComparer;
                }
                else if (value == typeof(DateTime)) {
                    this.comparer = DateTimeComparer;
                }
                else if (value == typeof(PhysicalAddress) || value == typeof(IPAddress)) {
                    this.comparer = StringComparer;
                }
                else {
                    this.comparer = StringComparer;
                }

                this.sortType = value;
            }
        }

        public static int StringComparer(string x, string y) {
            return x.CompareTo(y);
        }

        /// <summary>
        /// Falls back to string order if either text fails to parse, as with "12" against "n/a";
        /// otherwise "9" sorts before "10".
        /// </summary>
        public static int NumberComparer(string x, string y) {
            try {
                double doubleX = double.Parse(x);
                double doubleY = double.Parse(y);

                return doubleX.CompareTo(doubleY);
            }
            catch {
                return StringComparer(x, y);
            }
        }

        /// <summary>
        /// Dates are parsed with the current culture; if either text fails to parse, the pair is
        /// compared as strings.
        /// </summary>
        public static int DateTimeComparer(string x, string y) {
            try {
                DateTime dateX = DateTime.Parse(x);
                DateTime dateY = DateTime.Parse(y);

                return DateTime.Compare(dateX, dateY);
            }
            catch {
                return StringComparer(x, y);
            }
        }
    }
}
