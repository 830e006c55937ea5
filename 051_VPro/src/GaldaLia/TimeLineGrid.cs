/*
 * Draws a scrollable, owner-painted grid for a timeline and hosts the element controls placed on
 * it. All colours, cell sizes, marker positions and the selected row come from the TimeLine passed
 * to the constructor; the Reset methods turn its colours into the brushes and pen that OnPaint
 * uses. Mouse presses on the grid or on an added element are turned into grid coordinates, which
 * select a row and raise TimeLineElementClicked. Scroll messages are caught in WndProc and passed
 * on through the two scroll events.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Security.Permissions;

using System.Windows.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// This is a specialized Panel that uses owner drawing for rendering
    /// and is database/form agnostic (i.e. it doesn't connect to nor care where its data is
    /// coming from.)
    /// </summary>
    public class TimeLineGrid : Panel
    {
        private ToolTip gridToolTip;
        public TimeLineGrid(TimeLine stl)
        {
            InitializeComponent();

            this.TabStop = false;
            // Must be set before the Reset calls below, which do nothing while timeLine is null.
            this.timeLine = stl;

            this.Width = 1000;
            this.Height = 200;
            this.AutoScroll = true;
            this.AutoScrollMinSize = new Size(5000, 200);
            
            DoubleBuffered = true;
        
            // Each Reset method can be called again after a TimeLine colour changes; a later
            // Invalidate is needed for the new brush to show.
            ResetGridBackBrush();
            ResetGridSelBrush();
            ResetGridLinePen();
            ResetGridWeekendBrush();
            ResetCurDateBrush();
            ResetDisplayDateBrush();

            this.MouseDown += new MouseEventHandler(grid_MouseDown);
            // The container owns the tooltip, so Dispose releases it with the component.
            this.components = new System.ComponentModel.Container();
            this.gridToolTip = new System.Windows.Forms.ToolTip(this.components);
        }

        public void ResetGridBackBrush()
        {
            if (timeLine != null)
            {
                gridBackBrush = timeLine.GetSolidBrush(timeLine.GridBackColor);
            }
        }
        public void ResetGridSelBrush()
        {
            if (timeLine != null)
            {
                gridSelBrush = timeLine.GetSolidBrush(timeLine.GridSelRowColor);
            }
        }
        public void ResetCurDateBrush()
        {
            if (timeLine != null)
            {
                curDateBrush = timeLine.GetSolidBrush(timeLine.CurrentDateColor);
            }
        }
        public void ResetDisplayDateBrush()
        {
            if (timeLine != null)
            {
                displayDateBrush = timeLine.GetSolidBrush(timeLine.DisplayDateColor);
            }
        }

        public void ResetGridWeekendBrush()
        {
            if (timeLine != null)
            {
                gridWeekendBrush = timeLine.GetSolidBrush(timeLine.GridWeekendHighlightColor);
            }
        }

        public void ResetGridLinePen()
        {
            if (timeLine != null)
            {
                // A new Pen is made on every call, and the dotted style is reapplied each time.
                linePen = new Pen(timeLine.GridLineColor);
                linePen.DashStyle = DashStyle.Dot;
            }
        }
    
        /// <summary>
        /// Removes every hosted element and the tooltip text registered for it.
        /// </summary>
        public void Clear()
        {
            this.Controls.Clear();
            gridToolTip.RemoveAll();
        }

        public void AddTimeLineElement(TimeLineElement stle)
        {
            // An element whose item has no tooltip text gets no tooltip.
            if (stle.timeLineItem.ToolTipText != null)
                gridToolTip.SetToolTip(stle, stle.timeLineItem.ToolTipText);

            stle.MouseDown += new System.Windows.Forms.MouseEventHandler(timeLineElement_MouseDown);
            this.Controls.Add(stle);
        }
        private void timeLineElement_MouseDown(object sender, MouseEventArgs e)
        {
           // The mouse position in e is relative to the element, so the element's location is
           // added to map it into grid coordinates. For example, a press at (4, 6) on an element
           // at (100, 40) becomes (104, 46).
           Point ctrlLoc = ((Control)sender).Location;
           Point newLoc = new Point(ctrlLoc.X, ctrlLoc.Y);
           newLoc.X += e.X;
           newLoc.Y += e.Y;
           TimeLineGrid_SelectCategory(sender, newLoc);
           if (sender is TimeLineElement)
           {
               TimeLineElement stle = sender as TimeLineElement;
               if (TimeLineElementClicked != null)
                   TimeLineElementClicked(stle);
           }
        }
        private void grid_MouseDown(object sender, MouseEventArgs e)
        {
            // A press on the grid itself selects the row under the cursor and reports a null
            // element, which means empty space was clicked.
            Point newLoc = new Point(e.X, e.Y);
            TimeLineGrid_SelectCategory(sender, newLoc);
            if (TimeLineElementClicked != null)
                TimeLineElementClicked(null);
        }

        /// <summary>
        /// Left empty because OnPaint fills the whole DisplayRectangle itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Shifts the start of the dotted lines by the parity of the scroll position. For
            // example, a horizontal scroll value of 37 starts horizontal lines at x = 1.
            int horzOffset = this.HorizontalScroll.Value % 2;
            int vertOffset = this.VerticalScroll.Value % 2;

            if (timeLine.Enabled)
                e.Graphics.FillRectangle(gridBackBrush, DisplayRectangle);
            else
                e.Graphics.FillRectangle(Brushes.LightGray, DisplayRectangle);
            
            int gridRightEdge = this.Width;
            int gridBottomEdge = this.Height;

            // A value of -1 means there is no Saturday to mark. Otherwise a stripe two cells wide
            // is repeated every seven cells; with CellWidth 20 it is 40 pixels wide every 140
            // pixels.
            if (timeLine.GridHighlightWeekends && timeLine.firstSaturdayPosition != -1)
            {
                int weekLength = 7 * timeLine.CellWidth;
                for (int j = timeLine.firstSaturdayPosition; j < gridRightEdge; j += weekLength)
                    e.Graphics.FillRectangle(gridWeekendBrush, j, 0, timeLine.CellWidth * 2, gridBottomEdge);
            }

            // The display-date column is painted before the current-date column, so the current
            // date wins where they overlap.
            if (timeLine.displayDateXPosition != -1)
                e.Graphics.FillRectangle(displayDateBrush, timeLine.displayDateXPosition, 0, timeLine.CellWidth, DisplayRectangle.Height);

            if (timeLine.curDateXPosition != -1)
                e.Graphics.FillRectangle(curDateBrush, timeLine.curDateXPosition, 0, timeLine.CellWidth, DisplayRectangle.Height);
                
            int y = 0;
            int row = 0;

            // Rows are counted from the top of the scrollable area. DisplayRectangle.Top turns
            // negative as the view scrolls down, which moves the rows up. With CellHeight 20 and
            // SelectedIndex 3, the highlight starts at Top + 60.
            while (y < DisplayRectangle.Height)
            {
                if (timeLine.SelectRows && timeLine.SelectedIndex == row)
                    e.Graphics.FillRectangle(gridSelBrush, 0, DisplayRectangle.Top + y, 6000, timeLine.CellHeight);

                e.Graphics.DrawLine(linePen, horzOffset, DisplayRectangle.Top + y, 6000, DisplayRectangle.Top + y);
                y += timeLine.CellHeight;
                row++;
            }

            for (int i = timeLine.CellWidth; i < DisplayRectangle.Width; i += timeLine.CellWidth)
            {
                e.Graphics.DrawLine(linePen, DisplayRectangle.Left + i, vertOffset, DisplayRectangle.Left + i, 6000); 
            }
        }

        public event TimeLineElementClickHandler TimeLineElementClicked;

        public delegate void TimeLineElementClickHandler(TimeLineElement TimeLineElement);

        public event ScrollEventHandler HorzScrollValueChanged;
        public event ScrollEventHandler VertScrollValueChanged;

        [SecurityPermission(SecurityAction.LinkDemand, UnmanagedCode = true)]
        protected override void WndProc(ref Message m)
        {
            // The base handler runs first, so the control's scroll values are already updated when
            // the events fire.
            base.WndProc(ref m);
            if (m.Msg == WM_HSCROLL)
            {
                if (HorzScrollValueChanged != null)
                {
                    // The low 16 bits hold the scroll request code and the high 16 bits the
                    // position. For example, 0x00320005 gives code 5 (ThumbTrack) at position 50.
                    var param = (uint)m.WParam.ToInt32();
                    HorzScrollValueChanged(this, new ScrollEventArgs(GetEventType(param & 65535), (int)(param >> 16)));
                }
            }
            else if (m.Msg == WM_VSCROLL)
            {
                if (VertScrollValueChanged != null)
                {
                    var param = (uint)m.WParam.ToInt32();
                    VertScrollValueChanged(this, new ScrollEventArgs(GetEventType(param & 65535), (int)(param >> 16)));
                }
            }
        }

        ScrollEventType GetEventType(uint wParam)
        {
            // Codes beyond the nine mapped entries fall back to EndScroll.
            if ((ulong)wParam < (ulong)_events.Length)
                return _events[(int)wParam];
            else
                return ScrollEventType.EndScroll;
        }

        private void TimeLineGrid_SelectCategory(object sender, Point loc)
        {
            if (timeLine.SelectRows)
            {
                // Subtracting DisplayRectangle.Top converts the client Y into a content Y. For
                // example, scrolled 100 down with CellHeight 20, a press at Y = 30 gives (30 +
                // 100) / 20 = row 6.
                int ctrlRow = ((loc.Y - this.DisplayRectangle.Top) / timeLine.CellHeight);
                // Presses below the last visible category are ignored, and the index is only
                // assigned when it actually changes.
                if (ctrlRow < timeLine.alOrderedVisibleCategories.Count)
                    if (timeLine.SelectedIndex != ctrlRow)
                        timeLine.SelectedIndex = ctrlRow;
            }
        }


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // SymTimeLine
            //
            this.Name = "SymTimeLine";
            this.Size = new System.Drawing.Size(668, 316);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.grid_MouseDown);
            this.ResumeLayout(false);
        }

        private const int WM_HSCROLL = 0x0114;
        private const int WM_VSCROLL = 0x0115;
        /// <summary>
        /// Indexed by the scroll request code from WndProc, in the order codes 0 to 8 map to.
        /// </summary>
        static ScrollEventType[] _events = new ScrollEventType[] { ScrollEventType.SmallDecrement, ScrollEventType.SmallIncrement, ScrollEventType.LargeDecrement, ScrollEventType.LargeIncrement, ScrollEventType.ThumbPosition, ScrollEventType.ThumbTrack, ScrollEventType.First, ScrollEventType.Last, ScrollEventType.EndScroll };

        private SolidBrush gridBackBrush;
        private SolidBrush gridSelBrush;
        private SolidBrush gridWeekendBrush;
        private SolidBrush curDateBrush;
        private SolidBrush displayDateBrush;
        
        private TimeLine timeLine;
        
        private Pen linePen;

        private System.ComponentModel.IContainer components;
    }
}
