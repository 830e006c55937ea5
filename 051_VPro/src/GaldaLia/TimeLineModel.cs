namespace VPro.GaldaLia
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using UI.Controls;

    /// <summary>
    /// One entry of the status timeline: a day cell in the row (category) of a drive, holding the
    /// restore points or schedules of that day in Tag.
    /// </summary>
    public class TimeLineItem
    {
        public string CategoryName;
        public string CategoryDisplayName;
        public DateTime StartTime;
        public DateTime EndTime;
        public string Text;
        public string ToolTipText;
        public string Type;
        public object Tag;
        /// <summary>
        /// A new item paints as a white cell with black text until these are set.
        /// </summary>
        public Color Color = Color.White;
        public Color TextColor = Color.Black;
        /// <summary>
        /// -1 means no picture; OnPaint draws only an index inside the item image list, so any
        /// out-of-range value also shows no picture.
        /// </summary>
        public int ImageIndex = -1;
        /// <summary>
        /// Only sets the cursor when the cell is built: a hand when true. Changing it later does
        /// not change the cursor.
        /// </summary>
        public bool ShowMenu = true;
    }

    /// <summary>A scheduled backup of a drive shown on the timeline.</summary>
    public class ScheduleItem : OtherJobItem
    {
        public ScheduleItem(VProConnection vProConn, VProObj.Volume vol, VProObj.ImageJob job, int protectionType)
            : base(vProConn, vol, job, protectionType)
        {
        }
    }

    /// <summary>
    /// A row of the timeline (a drive, or files and folders) with its items in start-time order.
    /// </summary>
    public class TimeLineCategory
    {
        private readonly TimeLine timeLine;
        /// <summary>
        /// Refresh finds this row's cells with Items.Contains. TimeLineItem does not override
        /// Equals, so the match is by reference and must be the same object the cell holds.
        /// </summary>
        public readonly List<TimeLineItem> Items = new List<TimeLineItem>();
        public string CategoryName;
        public string CategoryDisplayName;
        public Font Font;
        public int ImageIndex = -1;
        public string ImageToolTipText;
        public object Tag;
        public bool Visible = true;

        public TimeLineCategory(TimeLine timeLine, string categoryName, string displayName)
        {
            this.timeLine = timeLine;
            CategoryName = categoryName;
            CategoryDisplayName = displayName;
        }

        public TimeLineCategory(TimeLine timeLine, string categoryName, string displayName, Font font, int imageIndex, string imageToolTipText, object tag)
            : this(timeLine, categoryName, displayName)
        {
            Font = font;
            ImageIndex = imageIndex;
            ImageToolTipText = imageToolTipText;
            Tag = tag;
        }

        /// <summary>Repaints this row's cells.</summary>
        public void Refresh()
        {
            // Walks every control of the grid and skips those that are not cells.
            foreach (Control element in timeLine.grid.Controls)
            {
                TimeLineElement tle = element as TimeLineElement;
                if (tle != null && Items.Contains(tle.timeLineItem))
                    tle.Invalidate();
            }
        }
    }

    /// <summary>The cell that shows a TimeLineItem in the grid: its colour, picture and text.</summary>
    public class TimeLineElement : Control
    {
        public readonly TimeLineItem timeLineItem;
        private readonly TimeLine timeLine;

        public TimeLineElement(TimeLineItem item, TimeLine timeLine)
        {
            timeLineItem = item;
            this.timeLine = timeLine;
            DoubleBuffered = true;
            // Set once here, so the cursor follows ShowMenu as it was at construction.
            Cursor = item.ShowMenu ? Cursors.Hand : Cursors.Default;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The background is filled first so the picture and text draw over it.
            e.Graphics.FillRectangle(timeLine.GetSolidBrush(timeLineItem.Color), ClientRectangle);
            ImageList images = timeLine.ItemImageList;
            // x grows by the picture width when a picture is drawn, so x == 1 below means no
            // picture: a cell shows either its picture (centred) or its text, never both.
            int x = 1;
            if (images != null && timeLineItem.ImageIndex >= 0 && timeLineItem.ImageIndex < images.Images.Count)
            {
                // The picture is centred. A picture larger than the cell gets a negative offset
                // and is clipped.
                images.Draw(e.Graphics, (Width - images.ImageSize.Width) / 2, (Height - images.ImageSize.Height) / 2, timeLineItem.ImageIndex);
                x += images.ImageSize.Width;
            }
            if (!string.IsNullOrEmpty(timeLineItem.Text) && x == 1)
                TextRenderer.DrawText(e.Graphics, timeLineItem.Text, timeLine.Font, ClientRectangle, timeLineItem.TextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>
    /// The months and days over the grid, from the timeline's start date and its scroll position;
    /// it also marks where today, the display date and the first Saturday fall for the grid.
    /// </summary>
    public class TimeLineHeader : Control
    {
        private readonly TimeLine timeLine;
        public DateTime firstDisplayedDate;

        public TimeLineHeader(TimeLine timeLine)
        {
            this.timeLine = timeLine;
            DoubleBuffered = true;
        }

        // Colours, fonts and sizes are read from the timeline at each paint.
        public void ResetCellWidth() { }
        public void ResetCurDateBrush() { }
        public void ResetDayBackBrush() { }
        public void ResetDayHeaderTextBrush() { }
        public void ResetDisplayDateBrush() { }
        public void ResetDividerPen() { }
        public void ResetHeaderBrush() { }
        public void ResetHeaderFont() { }
        public void ResetHeaderTextBrush() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // CellWidth must be above zero. firstDay is the integer division of the scroll by the
            // cell width. Example: cell 20 and scroll 45 give firstDay 2, drawn at x = 40 - 45 =
            // -5, partly off the left edge.
            int cell = timeLine.CellWidth, half = Height / 2, scroll = timeLine.HorzScrollPosition;
            int firstDay = scroll / cell;
            // Public, and refreshed at each paint, so it holds the first day of the last paint.
            firstDisplayedDate = timeLine.StartDate.AddDays(firstDay);
            Rectangle top = new Rectangle(0, 0, Width, half);
            // The brush rectangle is at least 1 wide because LinearGradientBrush throws on an
            // empty rectangle. It is one row taller than the band so the gradient does not wrap
            // back to its start colour on the last row.
            using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(0, 0, Math.Max(1, Width), half + 1), timeLine.MonthHeaderGradientStart, timeLine.MonthHeaderGradientEnd, LinearGradientMode.Vertical))
                g.FillRectangle(brush, top);
            g.FillRectangle(timeLine.GetSolidBrush(timeLine.DayBackColor), 0, half, Width, Height - half);
            Pen divider = new Pen(timeLine.TicksDividerColor);
            // Reset before each pass. -1 afterwards means that day was not on screen.
            timeLine.curDateXPosition = timeLine.displayDateXPosition = timeLine.firstSaturdayPosition = -1;
            int monthStart = 0;
            // Stops once a day's left edge reaches Width, so the last cell may be cut.
            for (int day = firstDay; day * cell - scroll < Width; day++)
            {
                DateTime date = timeLine.StartDate.AddDays(day);
                int x = day * cell - scroll;
                // These comparisons need StartDate at midnight. Today wins over the display date:
                // when they are the same day, only curDateXPosition is set and
                // displayDateXPosition stays -1.
                if (date == DateTime.Today)
                    g.FillRectangle(timeLine.GetSolidBrush(timeLine.CurrentDateColor), timeLine.curDateXPosition = x, half, cell, Height - half);
                else if (date == timeLine.DisplayDate.Date)
                    g.FillRectangle(timeLine.GetSolidBrush(timeLine.DisplayDateColor), timeLine.displayDateXPosition = x, half, cell, Height - half);
                // The first Saturday on screen, which may be the partly hidden first cell at a
                // negative x.
                if (date.DayOfWeek == DayOfWeek.Saturday && timeLine.firstSaturdayPosition == -1)
                    timeLine.firstSaturdayPosition = x;
                TextRenderer.DrawText(g, date.Day.ToString(), Font, new Rectangle(x, half, cell, Height - half), timeLine.DayHeaderTextColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
                g.DrawLine(divider, x, half, x, Height);
                // The month name is drawn at each month's first day and also at the first visible
                // day, so the month in progress is labelled. The top-band divider is drawn only at
                // real month starts.
                if (date.Day == 1 || day == firstDay)
                {
                    if (date.Day == 1)
                        g.DrawLine(divider, x, 0, x, half);
                    // Clamped to 0 so the label of a month that began off the left edge stays
                    // readable.
                    monthStart = Math.Max(x, 0);
                    TextRenderer.DrawText(g, date.ToString("MMMM yyyy"), timeLine.MonthHeaderFont, new Point(monthStart + 3, (half - timeLine.MonthHeaderFont.Height) / 2), timeLine.MonthHeaderTextColor);
                }
            }
            // Drawn after the loop so the day fills cannot cover these lines.
            g.DrawLine(divider, 0, half, Width, half);
            g.DrawLine(divider, 0, Height - 1, Width, Height - 1);
            divider.Dispose();
        }
    }

    /// <summary>The timeline's title and sub-title, over the row header.</summary>
    public class TimeLineDescHeader : Control
    {
        private readonly TimeLine timeLine;

        public TimeLineDescHeader(TimeLine timeLine)
        {
            this.timeLine = timeLine;
            DoubleBuffered = true;
        }

        // Colours and fonts are read from the timeline at each paint.
        public void ResetDividerPen() { }
        public void ResetHeaderBrush() { }
        public void ResetHeaderFont() { }
        public void ResetHeaderSubBrush() { }
        public void ResetHeaderSubFont() { }
        public void ResetHeaderSubTextBrush() { }
        public void ResetHeaderTextBrush() { }

        protected override void OnPaint(PaintEventArgs e)
        {
            int half = Height / 2;
            PaintBand(e.Graphics, new Rectangle(0, 0, Width, half), timeLine.HeaderGradientStart, timeLine.HeaderGradientEnd, timeLine.HeaderText, timeLine.HeaderFont, timeLine.HeaderTextColor);
            PaintBand(e.Graphics, new Rectangle(0, half, Width, Height - half), timeLine.HeaderSubGradientStart, timeLine.HeaderSubGradientEnd, timeLine.HeaderSubText, timeLine.HeaderSubFont, timeLine.HeaderSubTextColor);
            using (Pen divider = new Pen(timeLine.TicksDividerColor))
                e.Graphics.DrawLine(divider, 0, Height - 1, Width, Height - 1);
        }

        /// <summary>
        /// An empty band is skipped because the gradient brush would throw on it. Text is indented
        /// by HeaderTextMargin, and null text draws as nothing.
        /// </summary>
        private void PaintBand(Graphics g, Rectangle r, Color start, Color end, string text, Font font, Color textColor)
        {
            if (r.Width <= 0 || r.Height <= 0)
                return;
            using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(r.X, r.Y, r.Width, r.Height + 1), start, end, LinearGradientMode.Vertical))
                g.FillRectangle(brush, r);
            r.X += timeLine.HeaderTextMargin;
            r.Width -= timeLine.HeaderTextMargin;
            TextRenderer.DrawText(g, text ?? "", font, r, textColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>
    /// The names of the visible rows, left of the grid and scrolled with it; a click selects the
    /// row and is reported as a click on no element.
    /// </summary>
    public class TimeLineRowHeader : Control
    {
        public delegate void TimeLineRowClickHandler(TimeLineElement TimeLineElement);
        public event TimeLineRowClickHandler TimeLineRowClicked;

        private readonly TimeLine timeLine;
        /// <summary>Top of the grid's scrolled display (0 or less).</summary>
        public int displayTop;
        public bool heightTruncated;

        public TimeLineRowHeader(TimeLine timeLine)
        {
            this.timeLine = timeLine;
            DoubleBuffered = true;
        }

        // Colours, fonts and sizes are read from the timeline at each paint.
        public void ResetCellHeight() { }
        public void ResetDividerPen() { }
        public void ResetHeaderBrush() { }
        public void ResetHeaderFont() { }
        public void ResetHeaderSelectedBrush() { }
        public void ResetHeaderSelectedTextBrush() { }
        public void ResetHeaderTextBrush() { }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // displayTop is the scroll offset (0 or less). Example: displayTop -30, cell height 20
            // and a click at y 15 give row (15 + 30) / 20 = 2. Rows past the last category are
            // ignored.
            int row = (e.Y - displayTop) / timeLine.CellHeight;
            if (timeLine.SelectRows && row < timeLine.alOrderedVisibleCategories.Count)
                timeLine.SelectedIndex = row;
            // Raised on every click, with a null element, whether or not a row was selected.
            if (TimeLineRowClicked != null)
                TimeLineRowClicked(null);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            int cell = timeLine.CellHeight;
            ImageList images = timeLine.CategoryImageList;
            using (Pen divider = new Pen(timeLine.TicksDividerColor))
            {
                // Rows sit at displayTop + row * cell, the same mapping OnMouseDown uses to pick a
                // row.
                for (int row = 0; row < timeLine.alOrderedVisibleCategories.Count; row++)
                {
                    TimeLineCategory category = timeLine.alOrderedVisibleCategories[row];
                    // Width - 1 keeps the last column free for the vertical divider drawn after
                    // the loop.
                    Rectangle r = new Rectangle(0, displayTop + row * cell, Width - 1, cell);
                    bool selected = timeLine.SelectRows && timeLine.SelectedIndex == row;
                    using (LinearGradientBrush brush = new LinearGradientBrush(new Rectangle(r.X, r.Y, Math.Max(1, r.Width), r.Height + 1),
                        selected ? timeLine.RowHeaderSelGradientStart : timeLine.RowHeaderGradientStart, selected ? timeLine.RowHeaderSelGradientEnd : timeLine.RowHeaderGradientEnd, LinearGradientMode.Vertical))
                        g.FillRectangle(brush, r);
                    int x = 3;
                    if (images != null && category.ImageIndex >= 0 && category.ImageIndex < images.Images.Count)
                    {
                        images.Draw(g, x, r.Y + (cell - images.ImageSize.Height) / 2, category.ImageIndex);
                        x += images.ImageSize.Width + 3;
                    }
                    // Falls back to RowHeaderDefaultFont when the category has no font of its own.
                    TextRenderer.DrawText(g, category.CategoryDisplayName, category.Font ?? timeLine.RowHeaderDefaultFont, new Rectangle(x, r.Y, r.Width - x, cell),
                        selected ? timeLine.RowHeaderSelTextColor : timeLine.RowHeaderTextColor, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
                    g.DrawLine(divider, 0, r.Bottom, Width, r.Bottom);
                }
                g.DrawLine(divider, Width - 1, 0, Width - 1, Height);
            }
        }
    }
}
