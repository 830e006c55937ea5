/*
 * A themed grid with extra behaviour. Columns are sized to their content, with the last visible
 * column stretched to fill spare width. An empty grid draws a centred "no items" message below the
 * headers. The Enter key is consumed instead of moving between rows. A right-click on an
 * unselected row selects that row alone. For DataGridViewSearchColumn columns, sorting compares
 * cells by the column's declared type: numeric, date, IP address or text. Those handlers are
 * attached in InitializeComponent, which the constructor runs before applying the theme settings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.ComponentModel;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Drawing;
using System.Diagnostics;
using System.Security;
using System.Security.Permissions;
using System.Text.RegularExpressions;

using UI.Properties;



namespace UI.Controls {
    public class PelvetroDataGridView : System.Windows.Forms.DataGridView {

        /// <summary>
        /// Latch set once a sizing pass has run with rows present. After that,
        /// SetColumnWidths(false) does nothing until a forced call.
        /// </summary>
        private bool columnSizesSet = false;
        private bool extendLastColumn = true;
        /// <summary>
        /// Initialised from the string table and exposed through NoItemsFoundString.
        /// </summary>
        private string noItemsFoundString = Resources.StringTable.GetString("DATAGRIDVIEW_NO_ITEMS_FOUND");
        private System.ComponentModel.IContainer components;

        #region Public Attributes

        public bool ExtendLastColumn {
            get { return extendLastColumn; }
            set { extendLastColumn = value; }
        }

        public string NoItemsFoundString {
            get { return noItemsFoundString; }
            set { noItemsFoundString = value; }
        }

        #endregion


        #region Foundation

        public PelvetroDataGridView()
            : base() 
        {
            InitializeComponent();
            SetInitialProperties();
        }

        /// <summary>
        /// Public, so callers can re-apply the theme fonts, colours and behaviour flags after
        /// changing them.
        /// </summary>
        public void SetInitialProperties() {

            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToResizeRows = false;
            this.AlternatingRowsDefaultCellStyle.Font = Themes.Enterprise.DataGridView.Font;
            this.AlternatingRowsDefaultCellStyle.BackColor = Themes.Enterprise.DataGridView.AlternatingBackColor;
            this.BackgroundColor = Themes.Enterprise.DataGridView.AlternatingBackColor;
            this.CellBorderStyle = DataGridViewCellBorderStyle.Single;
            this.ColumnHeadersDefaultCellStyle.Font = Themes.Enterprise.DataGridView.Font;
            this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.DefaultCellStyle.Font = Themes.Enterprise.DataGridView.Font;
            this.GridColor = Themes.Enterprise.DataGridView.GridColor;
            this.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            this.RowHeadersVisible = false;
            this.RowsDefaultCellStyle.Font = Themes.Enterprise.DataGridView.Font;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.ShowEditingIcon = false;
            this.ShowRowErrors = false;
            this.StandardTab = true;

        }

        #endregion

        /// <summary>
        /// Every client size change forces a new sizing pass, so the fill column follows the new
        /// width.
        /// </summary>
        protected override void OnClientSizeChanged(EventArgs e) {
            SetColumnWidths(true);
            base.OnClientSizeChanged(e);
        }

        /// <summary>
        /// With forceResize false, the method runs only until a pass with rows has been done. With
        /// true, it always resizes.
        /// </summary>
        public void SetColumnWidths(bool forceResize) {

            if (columnSizesSet && !forceResize)
                return;

            // An empty grid has no cell content to measure, so its columns are sized to their
            // headers.
            if (Rows.Count == 0) {
                AutoResizeColumns(DataGridViewAutoSizeColumnsMode.ColumnHeader, true);
            }
            else {
                foreach (DataGridViewColumn column in Columns) {
                    // Clearing each column's mode first removes a Fill mode set by an earlier
                    // pass, so the auto-resize can measure all columns again.
                    column.AutoSizeMode = DataGridViewAutoSizeColumnMode.NotSet;
                }
                AutoResizeColumns(DataGridViewAutoSizeColumnsMode.DisplayedCells, true);
            }

            if (extendLastColumn) {
                // The last visible column is stretched only when the visible columns are narrower
                // than the client area. For example, columns totalling 300 px in a 400 px client
                // let the last column take the spare 100 px.
                if (Columns.GetColumnsWidth(DataGridViewElementStates.Visible) < this.ClientSize.Width) {
                    DataGridViewColumn lastColumn = Columns.GetLastColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.None);
                    if (lastColumn != null) {
                        lastColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
                    }
                }
            }

            // Sizing an empty grid doesn't set the latch, so the first real data still gets sized.
            if (Rows.Count > 0) { columnSizesSet = true; }

        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);

            // Condition added to stop over painting
            if (Rows.Count == 0) { 
                Rectangle colHeaderRect = new Rectangle(0,0, ClientSize.Width, ColumnHeadersHeight);
                Region entireGridRegion = new Region(ClientRectangle);
                entireGridRegion.Exclude(colHeaderRect);

                this.Invalidate(entireGridRegion);
            }

        }

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            // The background below the headers is filled first, covering whatever the base paint
            // drew there, and then the message is drawn on top.
            if (Rows.Count == 0) {
                SolidBrush gridBackgroundBrush = new SolidBrush(BackgroundColor);
                SolidBrush outlineTextBrush = new SolidBrush(SystemColors.ControlText);

                try {
                    Rectangle colHeaderRect = new Rectangle(0, 0, ClientSize.Width, ColumnHeadersHeight);
                    Region entireGridRegion = new Region(ClientRectangle);
                    entireGridRegion.Exclude(colHeaderRect);

                    e.Graphics.FillRegion(gridBackgroundBrush, entireGridRegion);

                    StringFormat fmt = new StringFormat();
                    fmt.Alignment = StringAlignment.Center;
                    fmt.LineAlignment = StringAlignment.Center;

                    // Centring uses the whole client rectangle, header row included, so the text
                    // sits in the middle of the control.
                    e.Graphics.DrawString(Resources.StringTable.GetString("DATAGRIDVIEW_NO_ITEMS_FOUND"), Themes.Enterprise.DataGridView.NoItemsFoundFont, outlineTextBrush, ClientRectangle, fmt);
                }
                finally {
                    gridBackgroundBrush.Dispose();
                    outlineTextBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Both cell values must be strings that parse as numbers. A non-string value, or text that
        /// doesn't parse (bool text such as "True" included), falls back to comparing the text.
        /// </summary>
        private int CompareNumber(DataGridViewSortCompareEventArgs e) {
            try {
                double d1 = double.Parse((string)e.CellValue1);
                double d2 = double.Parse((string)e.CellValue2);
                return d1.CompareTo(d2);
            }
            catch {
                // Reached on any parse failure; a null cell value compares as empty text.
                return String.Compare(Convert.ToString(e.CellValue1), Convert.ToString(e.CellValue2));
            }
        }

        private int CompareDateTime(DataGridViewSortCompareEventArgs e) {
            try {
                DateTime dt1 = DateTime.Parse((string)e.CellValue1);
                DateTime dt2 = DateTime.Parse((string)e.CellValue2);
                return DateTime.Compare(dt1, dt2);
            }
            catch {
                // When the text doesn't parse as a date, the cells' Tag values are used, but only
                // if both Tags hold DateTime values. Otherwise the displayed text decides.
                object tag1 = Rows[e.RowIndex1].Cells[e.Column.Index].Tag;
                object tag2 = Rows[e.RowIndex2].Cells[e.Column.Index].Tag;
                if (tag1 != null && tag2 != null) {
                    if (tag1 is DateTime && tag2 is DateTime) {
                        DateTime dt1 = (DateTime)tag1;
                        DateTime dt2 = (DateTime)tag2;
                        return DateTime.Compare(dt1, dt2);
                    }
                    return String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
                }
                return String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
            }
        }

        private int CompareIPAddress(DataGridViewSortCompareEventArgs e) {
            string ip1 = e.CellValue1.ToString();
            string ip2 = e.CellValue2.ToString();

            Regex ipPattern = new Regex(@"\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b");

            // If either value doesn't contain a dotted IPv4 address, the two are reported equal
            // and their order is left unchanged.
            if (!ipPattern.Match(ip1).Success || !ipPattern.Match(ip2).Success)
                return 0;

            IPAddress ip1Address, ip2Address;
            try {
                ip1Address = IPAddress.Parse(ip1);
                ip2Address = IPAddress.Parse(ip2);
            }
            catch {
                return String.Compare(ip1, ip2);
            }

            byte[] ip1Bytes = ip1Address.GetAddressBytes();
            byte[] ip2Bytes = ip2Address.GetAddressBytes();

            long ip1Long = 0x01000000 * (long)ip1Bytes[0] + 0x00010000 * (long)ip1Bytes[1] + 0x00000100 * (long)ip1Bytes[2] + (long)ip1Bytes[3];
            long ip2Long = 0x01000000 * (long)ip2Bytes[0] + 0x00010000 * (long)ip2Bytes[1] + 0x00000100 * (long)ip2Bytes[2] + (long)ip2Bytes[3];

            if (ip1Long < ip2Long)
                return -1;
            else if (ip1Long > ip2Long)
                return 1;
            else
                return 0;
        }

        private int CompareString(DataGridViewSortCompareEventArgs e) {
            return String.Compare(e.CellValue1.ToString(), e.CellValue2.ToString());
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessDialogKey(Keys keyData) {
            // Enter is masked to its key code, so Enter with any modifier is also swallowed.
            // Returning true marks the key as handled, so the grid doesn't move to the next row or
            // pass the key to the form.
            if ((keyData & Keys.KeyCode) == Keys.Return) {
                return true;
            }
            return base.ProcessDialogKey(keyData);
        }

        [SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.UnmanagedCode)]
        protected override bool ProcessDataGridViewKey(KeyEventArgs e) {
            // The same swallowing of Enter on the grid's own key path, which handles the key when
            // the grid has focus.
            if (e.KeyCode == Keys.Return) {
                return true;
            }
            return base.ProcessDataGridViewKey(e);
        }

        /// <summary>
        /// Only DataGridViewSearchColumn columns with a known type are handled here. Every other
        /// case returns with Handled still false, so the grid's built-in comparison decides.
        /// </summary>
        private void OnSortCompare(object sender, DataGridViewSortCompareEventArgs e) {
            if (e.Column is DataGridViewSearchColumn) {
                Type type = ((DataGridViewSearchColumn)e.Column).type;
                if (type == null)
                    return;

                // Bool columns take the numeric path too; their text doesn't parse as a number, so
                // they end up compared as text.
                if (type == typeof(int) || type == typeof(short) || type == typeof(byte) || 
                    type == typeof(double) || type == typeof(bool)) {
                    e.SortResult = CompareNumber(e);
                }
                else if (type == typeof(DateTime)) {
                    e.SortResult = CompareDateTime(e);
                }
                else if (type == typeof(PhysicalAddress)) {
                    e.SortResult = CompareString(e);
                }
                else if (type == typeof(IPAddress)) {
                    e.SortResult = CompareIPAddress(e);
                }                
                else if (type == typeof(string)) {
                    e.SortResult = CompareString(e);
                }
                else {
                    return;
                }
            }
            else {
                return;
            }
            // This is reached only after one of the typed comparisons has set SortResult.
            e.Handled = true;
        }

        /// <summary>
        /// A right-click on a cell that is not already selected clears the selection and selects
        /// that row alone. Right-clicking a row that is already selected keeps a multi-row
        /// selection as it is.
        /// </summary>
        private void OnMouseDown(object sender, MouseEventArgs e) {
            if (e.Button == MouseButtons.Right) {
                System.Windows.Forms.DataGridView.HitTestInfo info = this.HitTest(e.X, e.Y);
                if (info.Type == DataGridViewHitTestType.Cell) {
                    try {
                        if (!Rows[info.RowIndex].Selected) {
                            foreach (DataGridViewRow row in SelectedRows) {
                                row.Selected = false;
                            }

                            Rows[info.RowIndex].Selected = true;
                        }
                    }
                    catch (Exception) {
                        // Any exception while changing the selection is caught here, and only
                        // debug builds raise an assertion.
                        System.Diagnostics.Debug.Assert(false, "OnMouseDown method failed.");
                    }
                }
            }
        }

        #region Component Designer generated code

        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent() {
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // PelvetroDataGridView
            //
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnMouseDown);
            this.SortCompare += new System.Windows.Forms.DataGridViewSortCompareEventHandler(this.OnSortCompare);
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

    }
    
}
