namespace MIBELIX.UIControl
{
    using System.Drawing;
    using System.Security.Permissions;
    using System.Windows.Forms;

    /// <summary>
    /// Handles grid keyboard events, like CustomTreeView.
    /// </summary>
    public class CustomDataGridView : DataGridView
    {
        private bool _bKeyboardEvent = false;

        /// <summary>
        /// <c>True</c> if the last context menu came from the keyboard.
        /// </summary>
        public bool KeyboardEvent
        {
            get { return _bKeyboardEvent; }
        }

        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            //WM_CONTEXTMENU
            if (m.Msg == 0x007b)
            {
                // Windows sends an lParam of -1 in WM_CONTEXTMENU when the menu was asked for from
                // the keyboard (Shift+F10 or the menu key) rather than by a mouse click, so there
                // is no pointer position to use.
                _bKeyboardEvent = (int)m.LParam == -1;
                if (_bKeyboardEvent && CurrentCell != null && ContextMenuStrip != null)
                {
                    // With no pointer position, the menu opens under the current cell's visible
                    // rectangle. A cell scrolled out of view gives an empty rectangle, so the menu
                    // then opens at the grid's corner.
                    Rectangle bounds = GetCellDisplayRectangle(CurrentCell.ColumnIndex, CurrentCell.RowIndex, false);
                    ContextMenuStrip.Show(this, new Point(bounds.Left, bounds.Bottom));
                    // Returning here skips the base handling, so the menu is not shown a second
                    // time.
                    return;
                }
            }
            base.WndProc(ref m);
        }
    }

    /// <summary>
    /// A column header that shows an image in place of text.
    /// </summary>
    public class CustomImageHeaderCell : DataGridViewColumnHeaderCell
    {
        public Image HeaderImage { get; set; }

        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates dataGridViewElementState, object value, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            base.Paint(graphics, clipBounds, cellBounds, rowIndex, dataGridViewElementState, value, formattedValue,
                errorText, cellStyle, advancedBorderStyle, paintParts);
            if (HeaderImage != null)
            {
                // The image is centred with integer division. For example, a 16-pixel image in a
                // 24-pixel-wide cell starts 4 pixels in from the left.
                graphics.DrawImage(HeaderImage, cellBounds.Left + (cellBounds.Width - HeaderImage.Width) / 2,
                    cellBounds.Top + (cellBounds.Height - HeaderImage.Height) / 2);
            }
        }
    }
}
