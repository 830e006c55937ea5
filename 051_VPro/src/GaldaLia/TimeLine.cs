namespace VPro.GaldaLia
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Security.Permissions;
    using System.Windows.Forms;
    using UI.Common;
    using UI.Controls;
    using UI.Themes;

    /// <summary>
    /// Represents a TimeLine Control.
    /// </summary>
    public class TimeLine : Panel
    {
        /// <summary>
        /// Scroll width of the entire timeline in pixels
        /// </summary>
        public const int TIME_LINE_GRID_WIDTH = 6000;

        /// <summary>
        /// Height of the top header area of the TimeLine
        /// </summary>
        public const int TIME_LINE_HEADER_HEIGHT = 55;

        /// <summary>
        /// Number of Weeks to display on the time line. Affects the size of the control.
        /// </summary>
        public const int TIME_LINE_NUM_WEEKS_TO_DISPLAY = 6;

        /// <summary>
        /// The starting date displayed in the control
        /// </summary>
        private DateTime startDate;

        /// <summary>
        /// The date where the TimeLine is scrolled to
        /// </summary>
        private DateTime displayDate;

        /// <summary>
        /// The last date displayed in the control
        /// </summary>
        private DateTime endDate;

        /// <summary>
        /// The scrolling grid area of the TimeLine control.  The grid contains all of the categories
        /// and their respective items
        /// </summary>
        public TimeLineGrid grid;

        /// <summary>
        /// The Header or row that displays months and days. The area to the left is part of the descHeader
        /// </summary>
        public TimeLineHeader header;

        /// <summary>
        /// The object representing the left most side of the TimeLine.  Contains row headers
        /// </summary>
        private TimeLineRowHeader rowHeader;

        /// <summary>
        /// The object representing the top most section of the TimeLine.  Contains the header text and textbox.
        /// </summary>
        private TimeLineDescHeader descHeader;

        /// <summary>
        /// Ordered ArrayList of all of the Categories in the TimeLine
        /// </summary>
        public ArrangedItemsCollection<TimeLineCategory> alOrderedCategories;

        /// <summary>
        /// Ordered ArrayList of all of the visible Categories in the TimeLine.
        /// </summary>
        public ArrangedItemsCollection<TimeLineCategory> alOrderedVisibleCategories;

        /// <summary>
        ///Hashtable of categories - stores all of the categories accessed by key:CategoryName
        /// </summary>
        public Hashtable htCategories;

        /// <summary>
        /// Hashtable of solid brushes - stores all of the brushes accessed by key:Color
        /// </summary>
        public Hashtable htSolidBrushes;

        /// <summary>
        /// Default Font used for drawing
        /// </summary>
        private Font font;

        /// <summary>
        /// Pen used when drawing the divider lines between the columns
        /// </summary>
        private Pen dividerPen = new Pen(Color.FromArgb(106, 140, 203), 1);

        /// <summary>
        /// Current date header position
        /// </summary>
        public int curDateXPosition = -1;

        /// <summary>
        /// Selected date header position
        /// </summary>
        public int displayDateXPosition = -1;

        /// <summary>
        /// X Position within the TimeLine where the first Saturday is located.
        /// </summary>
        public int firstSaturdayPosition = -1;

        #region TimeLine members

        /// <summary>
        /// Brush used to Draw the extra space in the top-left of the TimeLine
        /// </summary>
        private SolidBrush catExtraBrush;

        /// <summary>
        /// Member
        /// </summary>
        private string m_HeaderText;

        /// <summary>
        /// Member
        /// </summary>
        private string m_HeaderSubText;

        /// <summary>
        /// Member
        /// </summary>
        private System.Windows.Forms.ImageList m_CategoryImageList;

        /// <summary>
        /// Member
        /// </summary>
        private System.Windows.Forms.ImageList m_ItemImageList;

        /// <summary>
        /// Member
        /// </summary>
        private bool m_SelectRows;

        #endregion

        #region TimeLine properties

        /// <summary>
        /// Member
        /// </summary>
        private int m_HeaderLeftMargin = 15;

        /// <summary>
        /// Member
        /// </summary>
        private Font m_HeaderFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_HeaderGradientStart = Color.FromArgb(90, 134, 214);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_HeaderGradientEnd = Color.FromArgb(8, 56, 148);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_HeaderTextColor = Color.White;

        /// <summary>
        /// Member
        /// </summary>
        private Font m_HeaderSubFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_HeaderSubGradientStart = Color.FromArgb(172, 199, 247);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_HeaderSubGradientEnd = Color.FromArgb(172, 199, 247);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_HeaderSubTextColor = Color.White;

        /// <summary>
        /// Member
        /// </summary>
        private Font m_MonthHeaderFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_MonthHeaderGradientStart = Color.FromArgb(231, 240, 253);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_MonthHeaderGradientEnd = Color.FromArgb(163, 193, 246);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_MonthHeaderTextColor = Color.Black;

        /// <summary>
        /// Member
        /// </summary>
        private Color m_DayHeaderTextColor = Color.Black;

        /// <summary>
        /// Member
        /// </summary>
        private Color m_DayBackColor = Color.White;

        /// <summary>
        /// Member
        /// </summary>
        private Color m_GridBackColor = Color.White;

        /// <summary>
        /// Member
        /// </summary>
        private Color m_GridLineColor = Color.FromArgb(106, 140, 203);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_GridSelRowColor = Color.FromArgb(236, 242, 253);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_GridHiliteWeekendColor = Color.FromArgb(236, 242, 253);

        /// <summary>
        /// Member
        /// </summary>
        private bool m_GridHiliteWeekends = true;

        /// <summary>
        /// Member
        /// </summary>
        private bool m_RowHeaderVisible = true;

        /// <summary>
        /// Member
        /// </summary>
        private int m_RowHeaderMinWidth = 100;

        /// <summary>
        /// Member
        /// </summary>
        private int m_RowHeaderWidth = 100;

        /// <summary>
        /// Member
        /// </summary>
        private Font m_RowHeaderFont = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_ROWHEADER, FontStyle.Regular);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_RowHeaderGradientStart = Color.FromArgb(231, 240, 253);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_RowHeaderGradientEnd = Color.FromArgb(163, 193, 246);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_RowHeaderSelGradientStart = Color.FromArgb(231, 240, 253);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_RowHeaderSelGradientEnd = Color.FromArgb(163, 193, 246);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_RowHeaderSelTextColor = Color.White;

        /// <summary>
        /// Member
        /// </summary>
        private Color m_RowHeaderTextColor = Color.Black;

        /// <summary>
        /// Member
        /// </summary>
        private Color m_RowHeaderExtraColor = Color.FromArgb(172, 199, 247);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_TicksDividerColor = Color.FromArgb(106, 140, 203);

        /// <summary>
        /// Member
        /// </summary>
        private Color m_CurrentDateColor = Color.LightYellow;

        /// <summary>
        /// Member
        /// </summary>
        private Color m_DisplayDateColor = Color.FromArgb(186, 207, 248);

        /// <summary>
        /// Member
        /// </summary>
        private int m_CellWidth = 35;

        /// <summary>
        /// Member
        /// </summary>
        private int m_CellHeight = 25;

        /// <summary>
        /// Member
        /// </summary>
        private int m_SelectedIndex = -1;

        /// <summary>
        /// Member
        /// </summary>
        private string m_SelectedCatetgoryName = "";

        #endregion

        #region TimeLine delegates

        /// <summary>
        /// Delegate used when the SelectedIndex property is changed by the caller
        /// </summary>
        /// <param name="selectedIndex"></param>
        public delegate void SelectedIndexChangedHandler(int selectedIndex);

        /// <summary>
        /// Delegate that's called when StartDate is changed. Due to a bug when display is not Auto-Scaled
        /// and the user is navigating the out-of-range dates, this method updates the parent to update his data structures.
        /// </summary>
        public delegate void StartDateChangedHandler();

        /// <summary>
        /// Delegate used when any of the time elements are clicked in the grid
        /// </summary>
        /// <param name="TimeLineElement">Time element clicked</param>
        public delegate void TimeLineClickHandler(TimeLineElement TimeLineElement);

        #endregion

        #region TimeLine events

        /// <summary>
        /// Delegate instance that is fired whenever a timeline element is clicked on in the grid
        /// </summary>
        public event TimeLineClickHandler TimeLineClicked;

        /// <summary>
        /// Delegate instance that is fired whenever the SelectedIndex property changes
        /// </summary>
        public event SelectedIndexChangedHandler SelectedIndexChanged;

        /// <summary>
        /// Delegate instance that is fired whenever the StartData property changes.
        /// </summary>
        public event StartDateChangedHandler StartDateChanged;

        #endregion

        #region TimeLine constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeLine"/> class. 
        /// Creates a new TimeLine control
        /// </summary>
        public TimeLine()
        {
            // Required designer variable.
            this.InitializeComponent();

            // Set control properties
            this.TabStop = false;

            // Initialize collections and object lists
            this.htCategories = new Hashtable();
            // htSolidBrushes must exist before the next line, because GetSolidBrush stores the new
            // brush in it.
            this.htSolidBrushes = new Hashtable();
            // Uses the same colour as the m_RowHeaderExtraColor default, so the left strip matches
            // before RowHeaderExtraColor is ever set.
            this.catExtraBrush = this.GetSolidBrush(Color.FromArgb(172, 199, 247));
            this.DoubleBuffered = true;

            // Create timeline sub-controls
            this.grid = new TimeLineGrid(this);
            // Each sub-control receives this TimeLine and reads its colours, fonts and sizes from
            // it. The property setters below check them for null only because they can run before
            // this point.
            this.header = new TimeLineHeader(this);
            this.descHeader = new TimeLineDescHeader(this);
            this.rowHeader = new TimeLineRowHeader(this);
            this.alOrderedCategories = new ArrangedItemsCollection<TimeLineCategory>();
            this.alOrderedVisibleCategories = new ArrangedItemsCollection<TimeLineCategory>();
            this.font = Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_DEFAULT, FontStyle.Regular);

            // Add controls to the collection
            this.Controls.Add(this.header);
            this.Controls.Add(this.descHeader);
            this.Controls.Add(this.rowHeader);
            this.Controls.Add(this.grid);

            // Set timeline control properties
            grid.AutoScroll = true;
            
            // This starting scroll size lasts only until RowHeaderWidth, CalcRowHeaderWidth or
            // OnResize recompute it from the date range and row count.
            grid.AutoScrollMinSize = new Size(TIME_LINE_GRID_WIDTH, 200);

            // The grid starts 1 px past the row header for the border and at y 56, which is the 55
            // px header plus the 1 px top border. RowHeaderWidth here is still the field default
            // of 100, because the property setter has not run.
            grid.Location = new Point((1 + RowHeaderWidth), 56);
            grid.Name = "symTimeLineGrid";
            // The 2 px is the left and right border. The 57 px is the 1 px top border, the 55 px
            // header and the 1 px bottom border. Width and Height are still the Panel defaults at
            // this point, so OnResize sets the real sizes.
            grid.Size = new Size(Width - (2 + RowHeaderWidth), Height - 57);
            grid.HorzScrollValueChanged += new ScrollEventHandler(this.grid_HorzScrollValueChanged);
            grid.VertScrollValueChanged += new ScrollEventHandler(this.grid_VertScrollValueChanged);

            grid.TimeLineElementClicked += new TimeLineGrid.TimeLineElementClickHandler(this.grid_TimeLineElementClicked);

            this.descHeader.Location = new Point(1, 1);
            this.descHeader.Name = "symTimeLineDescHeader";
            this.descHeader.Size = new Size(RowHeaderWidth, TimeLine.TIME_LINE_HEADER_HEIGHT);

            this.header.Location = new Point(1 + RowHeaderWidth, 1);
            this.header.Name = "symTimeLineHeader";
            // A fixed starting width that OnResize and the RowHeaderWidth setter replace with
            // Width minus the row header and borders.
            this.header.Size = new Size(593, TimeLine.TIME_LINE_HEADER_HEIGHT);

            this.rowHeader.Location = new Point(1, 56);
            this.rowHeader.Name = "symTimeLineRowHeader";
            this.rowHeader.Size = new Size(RowHeaderWidth, TimeLine.TIME_LINE_HEADER_HEIGHT);
            // Row header clicks go to the same handler as grid clicks, so TimeLineClicked fires
            // for both.
            this.rowHeader.TimeLineRowClicked += new TimeLineRowHeader.TimeLineRowClickHandler(this.grid_TimeLineElementClicked);
            this.BorderStyle = BorderStyle.None;

            // The range of ±42 days equals TIME_LINE_NUM_WEEKS_TO_DISPLAY weeks on each side of
            // today. With 35 px cells that is 84 days, or 2940 px, which stays under the 6000 px
            // cap.
            this.startDate = DateTime.Today.AddDays(-42); //Six weeks before today
            // DisplayDate starts at the left edge, not at today.
            this.displayDate = this.startDate;
            this.endDate = DateTime.Today.AddDays(42); //Six weeks from today
        }

        #endregion

        /// <summary>
        /// Method used to return a shared instance of a SolidBrush of the color specified.
        /// </summary>
        /// <param name="brushColor">Color of the brush caller needs.</param>
        /// <returns>SolidBrush used to draw with.</returns>
        public SolidBrush GetSolidBrush(Color brushColor)
        {
            // White and Black return the shared system brushes and are never put in
            // htSolidBrushes. Dispose only frees brushes in that table, so the system brushes are
            // never disposed here.
            if (brushColor.ToArgb() == Color.White.ToArgb())
            {
                return (SolidBrush)Brushes.White;
            }
            else if (brushColor.ToArgb() == Color.Black.ToArgb())
            {
                return (SolidBrush)Brushes.Black;
            }

            // Brushes are keyed by the ARGB integer, not by the Color. A named colour and an equal
            // FromArgb colour share one brush. Callers must not dispose a returned brush, because
            // it is shared.
            SolidBrush sBrush = (SolidBrush)this.htSolidBrushes[brushColor.ToArgb()];

            if (sBrush == null)
            {
                SolidBrush NewSolidBrush = new SolidBrush(brushColor);
                // Only reached when the key is absent, so Hashtable.Add cannot meet a duplicate
                // key here.
                this.htSolidBrushes.Add(brushColor.ToArgb(), NewSolidBrush);
                sBrush = NewSolidBrush;
            }

            return sBrush;
        }

        #region TimeLine properties

        /// <summary>
        /// Determines whether row selection will be enabled for the TimeLine control
        /// </summary>
        [Description("This property determines whether row selection will be enabled for the TimeLine control")]
        [Category("TimeLine")]
        public bool SelectRows
        {
            get
            {
                return this.m_SelectRows;
            }

            set
            {
                this.m_SelectRows = value;
            }
        }

        /// <summary>
        /// Gets the name of the selected category
        /// </summary>
        public string SelectedCategoryName
        {
            get
            {
                return this.m_SelectedCatetgoryName;
            }
        }

        /// <summary>
        /// Determines which row will be selected in the TimeLine.  The SelectRows property must be set to True
        /// </summary>
        [Description("Determines which row will be selected in the TimeLine.  The SelectRows property must be set to True")]
        [Category("TimeLine")]
        public int SelectedIndex
        {
            get
            {
                return this.m_SelectedIndex;
            }

            set
            {
                // When SelectRows is false, the assignment is ignored completely. No state
                // changes, nothing repaints and no event fires.
                if (this.SelectRows)
                {
                    // Grab the category name that corresponds to the category index selected.
                    if (value == -1 || value > (this.alOrderedVisibleCategories.Count - 1))
                    {
                        this.m_SelectedCatetgoryName = "";
                    }
                    else
                    {
                        this.m_SelectedCatetgoryName = this.alOrderedVisibleCategories[value].CategoryName;
                    }

                    // Store the old index
                    int saveOldIndex = this.m_SelectedIndex;

                    // Set the value of the new index
                    this.m_SelectedIndex = value;

                    if (this.grid != null)
                    {
                        // The row's top in visible grid pixels. For example, index 4 with 25 px
                        // rows scrolled down 50 px gives 4 * 25 - 50 = 50. A negative result means
                        // the row is above the view.
                        int selectedTop = (this.m_SelectedIndex * this.CellHeight) - this.grid.VerticalScroll.Value;

                        // If the scrollbar is displayed, simply redraw the whole thing...way easier
                        if (grid.VerticalScroll.Visible == true)
                        {
                            // With a vertical scrollbar, the scroll may change below, so the whole
                            // grid is redrawn instead of the two rows.
                            grid.Refresh();
                        }
                        else
                        {
                            // Refresh the newly selected row
                            if (this.m_SelectedIndex != -1)
                            {
                                Rectangle gridSelectedRectangle = new Rectangle(0, selectedTop, this.grid.DisplayRectangle.Width, this.CellHeight);
                                // The old and new rows are each invalidated as one CellHeight band
                                // across the full display width.
                                grid.Invalidate(gridSelectedRectangle);
                            }

                            // Refresh the deselected row
                            if (saveOldIndex != -1)
                            {
                                // Calculate the position of the currently selected row
                                int unselectedTop = (saveOldIndex * this.CellHeight) - this.grid.VerticalScroll.Value;

                                // Refresh that area
                                Rectangle gridUnSelectedRectangle = new Rectangle(0, unselectedTop, this.grid.DisplayRectangle.Width, this.CellHeight);
                                grid.Invalidate(gridUnSelectedRectangle);
                            }
                        }

                        // Scroll to the selected row if the current row is not visible.
                        if (grid.VerticalScroll.Visible == true && (this.m_SelectedIndex != -1))
                        {
                            // Calculate the height available in the grid.
                            int gridMaxHeight = this.grid.Height;

                            if (grid.HorizontalScroll.Visible == true)
                            {
                                // When the horizontal scrollbar is visible it covers the bottom of
                                // the grid, so its height is subtracted from the usable height.
                                gridMaxHeight = this.grid.Height - SystemInformation.HorizontalScrollBarHeight;
                            }

                            // If the top is above the visable list, scroll down to it.
                            if (selectedTop < 0)
                            {
                                //  Seems this nudges the scroll bar (prev row in view)
                                this.grid.VerticalScroll.Value = this.grid.VerticalScroll.Value + selectedTop;

                                // Force the rowheader to move up
                                this.grid_VertScrollValueChanged(null, null);
                            }
                            else if ((selectedTop + (this.CellHeight)) > gridMaxHeight && selectedTop > 0)
                            {
                                // If the row is below the visible list, scroll to it.
                                int newValue = this.grid.VerticalScroll.Value + selectedTop - (gridMaxHeight - this.CellHeight);

                                // Clamps the value so the scroll value is never set below zero.
                                if (newValue < 0) newValue = 0;

                                this.grid.VerticalScroll.Value = newValue;

                                // Force the rowheader to move down
                                this.grid_VertScrollValueChanged(null, null);
                            }

                        }
                    }

                    // Pumps the message queue so the invalidated rows and the scroll are painted
                    // before the row header repaints. Other queued input and events can run inside
                    // this setter at this point.
                    Application.DoEvents();

                    // Refresh the rowHeader so the highlighting changes.
                    if (this.rowHeader != null)
                    {
                        this.rowHeader.Refresh();
                    }

                    // Both the old and new categories are refreshed so their selected look
                    // changes. An index of -1 or one out of range yields null and is skipped.
                    TimeLineCategory category = GetCategory(saveOldIndex);

                    if (category != null)
                    {
                        category.Refresh();
                    }

                    category = GetCategory(m_SelectedIndex);

                    if (category != null)
                    {
                        category.Refresh();
                    }

                        // This fires on every assignment while SelectRows is true, even when the
                        // index did not change.
                        if (this.SelectedIndexChanged != null)
                        {
                            // The timeline is sending this event.
                            this.SelectedIndexChanged(this.m_SelectedIndex);
                        }
                }
            }
        }

        /// <summary>
        /// ImageList used for the TimeLineItems displayed in the grid section of the time line
        /// </summary>
        [Description("ImageList used for the TimeLineItems displayed in the grid section of the time line")]
        [Category("TimeLine")]
        public System.Windows.Forms.ImageList ItemImageList
        {
            get
            {
                return this.m_ItemImageList;
            }

            set
            {
                this.m_ItemImageList = value;
            }
        }

        /// <summary>
        /// ImageList to be used on the category or row header on the left of the grid
        /// </summary>
        [Description("ImageList to be used on the category or row header on the left of the grid")]
        [Category("TimeLine")]
        public System.Windows.Forms.ImageList CategoryImageList
        {
            get
            {
                return this.m_CategoryImageList;
            }

            set
            {
                this.m_CategoryImageList = value;
            }
        }

        /// <summary>
        /// Determines the width of each cell or column displayed in the timeline grid
        /// </summary>
        [Description("Determines the width of each cell or column displayed in the timeline grid")]
        [Category("TimeLine")]
        public int CellWidth
        {
            get
            {
                return this.m_CellWidth;
            }

            set
            {
                this.m_CellWidth = value;

                if (this.m_ItemImageList != null)
                {
                    // The cell is never narrower than the item images, so a smaller value is
                    // silently raised to the image width.
                    if (this.m_ItemImageList.ImageSize.Width > this.m_CellWidth)
                    {
                        this.m_CellWidth = this.m_ItemImageList.ImageSize.Width;
                    }
                }

                if (this.header != null)
                {
                    // The header caches its cell width, so it must be reset before it repaints.
                    this.header.ResetCellWidth();
                    this.header.Refresh();
                }

                if (this.grid != null)
                {
                    this.grid.Refresh();
                }
            }
        }

        /// <summary>
        /// Determines the height of each cell or row displayed in the TimeLine grid
        /// </summary>
        [Description("Determines the height of each cell or row displayed in the TimeLine grid")]
        [Category("TimeLine")]
        public int CellHeight
        {
            get
            {
                return this.m_CellHeight;
            }

            set
            {
                this.m_CellHeight = value;

                if (this.m_ItemImageList != null)
                {
                    if (this.m_ItemImageList.ImageSize.Height > this.m_CellHeight)
                    {
                        // The row is never shorter than the item images, so a smaller value is
                        // silently raised to the image height.
                        this.m_CellHeight = this.m_ItemImageList.ImageSize.Height;
                    }
                }

                if (this.grid != null)
                {
                    this.grid.Refresh();
                }

                if (this.rowHeader != null)
                {
                    this.rowHeader.ResetCellHeight();
                    // Row header height depends on CellHeight times the row count, so it is
                    // recalculated after the change.
                    this.rowHeader.Height = this.CalcRowHeaderHeight();
                    this.rowHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The number of pixels of margin space to the left of the header text
        /// </summary>
        [Description("The number of pixels of margin space to the left of the header text")]
        [Category("TimeLine")]
        public int HeaderTextMargin
        {
            get
            {
                return this.m_HeaderLeftMargin;
            }

            set
            {
                this.m_HeaderLeftMargin = value;
                if (this.descHeader != null)
                {
                    this.descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The text displayed in the header (The top left most rectangle in the TimeLine control)
        /// </summary>
        [Description("The text displayed in the header (The top left most rectangle in the TimeLine control)")]
        [Category("TimeLine")]
        public string HeaderText
        {
            get
            {
                return this.m_HeaderText;
            }

            set
            {
                this.m_HeaderText = value;
                if (this.descHeader != null)
                {
                    this.descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The starting color for the header's background
        /// </summary>
        [Description("The starting color for the header's background")]
        [Category("TimeLine")]
        public Color HeaderGradientStart
        {
            get
            {
                return this.m_HeaderGradientStart;
            }

            set
            {
                this.m_HeaderGradientStart = value;

                if (this.descHeader != null)
                {
                    this.descHeader.ResetHeaderBrush();
                    this.descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The ending color for the header's background (May be the same as the HeaderGradientStart if a solid color is desired)
        /// </summary>
        [Description("The ending color for the header's background (May be the same as the HeaderGradientStart if a solid color is desired)")]
        [Category("TimeLine")]
        public Color HeaderGradientEnd
        {
            get
            {
                return this.m_HeaderGradientEnd;
            }

            set
            {
                this.m_HeaderGradientEnd = value;

                if (this.descHeader != null)
                {
                    this.descHeader.ResetHeaderBrush();
                    this.descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The text to be displayed in the sub-header area (The area below the header, to the left of the date strings)
        /// </summary>
        [Description("The text to be displayed in the sub-header area (The area below the header, to the left of the date strings)")]
        [Category("TimeLine")]
        public string HeaderSubText
        {
            get
            {
                return this.m_HeaderSubText;
            }

            set
            {
                this.m_HeaderSubText = value;

                if (this.descHeader != null)
                {
                    this.descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The starting color for the sub-header's background
        /// </summary>
        [Description("The starting color for the sub-header's background")]
        [Category("TimeLine")]
        public Color HeaderSubGradientStart
        {
            get
            {
                return this.m_HeaderSubGradientStart;
            }

            set
            {
                this.m_HeaderSubGradientStart = value;

                if (this.descHeader != null)
                {
                    this.descHeader.ResetHeaderSubBrush();
                    this.descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The ending color for the sub-header's background (May be the same as the HeaderSubGradientStart if a solid color is desired)
        /// </summary>
        [Description("The ending color for the sub-header's background (May be the same as the HeaderSubGradientStart if a solid color is desired)")]
        [Category("TimeLine")]
        public Color HeaderSubGradientEnd
        {
            get
            {
                return this.m_HeaderSubGradientEnd;
            }

            set
            {
                this.m_HeaderSubGradientEnd = value;

                if (this.descHeader != null)
                {
                    this.descHeader.ResetHeaderSubBrush();
                    this.descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The starting color for the background of the header that displays the month
        /// </summary>
        [Description("The starting color for the background of the header that displays the month")]
        [Category("TimeLine")]
        public Color MonthHeaderGradientStart
        {
            get
            {
                return this.m_MonthHeaderGradientStart;
            }

            set
            {
                this.m_MonthHeaderGradientStart = value;

                if (this.header != null)
                {
                    this.header.ResetHeaderBrush();
                    this.header.Refresh();
                }
            }
        }

        /// <summary>
        /// The ending color for the background of the header that displays the month
        /// </summary>
        [Description("The ending color for the background of the header that displays the month")]
        [Category("TimeLine")]
        public Color MonthHeaderGradientEnd
        {
            get
            {
                return this.m_MonthHeaderGradientEnd;
            }

            set
            {
                this.m_MonthHeaderGradientEnd = value;

                if (this.header != null)
                {
                    this.header.ResetHeaderBrush();
                    this.header.Refresh();
                }
            }
        }

        /// <summary>
        /// The font used for displaying the month string
        /// </summary>
        [Description("The font used for displaying the month string")]
        [Category("TimeLine")]
        public Font MonthHeaderFont
        {
            get
            {
                return this.m_MonthHeaderFont;
            }

            set
            {
                this.m_MonthHeaderFont = value;

                if (this.header != null)
                {
                    this.header.ResetHeaderFont();
                    this.header.Refresh();
                }
            }
        }

        /// <summary>
        /// The color used to highlight the column representing today's date
        /// </summary>
        [Description("The color used to highlight the column representing today's date")]
        [Category("TimeLine")]
        public Color CurrentDateColor
        {
            get
            {
                return this.m_CurrentDateColor;
            }

            set
            {
                this.m_CurrentDateColor = value;

                if (this.header != null)
                {
                    this.header.ResetCurDateBrush();
                    this.header.Refresh();
                }

                if (this.grid != null)
                {
                    this.grid.ResetCurDateBrush();
                    this.grid.Refresh();
                }
            }
        }

        /// <summary>
        /// The color used to highlight the column representing the user selected date
        /// </summary>
        [Description("The color used to highlight the column representing the user selected date")]
        [Category("TimeLine")]
        public Color DisplayDateColor
        {
            get
            {
                return this.m_DisplayDateColor;
            }

            set
            {
                this.m_DisplayDateColor = value;

                if (this.header != null)
                {
                    this.header.ResetDisplayDateBrush();
                    this.header.Refresh();
                }

                if (this.grid != null)
                {
                    this.grid.ResetDisplayDateBrush();
                    this.grid.Refresh();
                }
            }
        }

        /// <summary>
        /// The color to be used for the Month text, and the dropdown arrow
        /// </summary>
        [Description("The color to be used for the Month text, and the dropdown arrow")]
        [Category("TimeLine")]
        public Color MonthHeaderTextColor
        {
            get
            {
                return this.m_MonthHeaderTextColor;
            }

            set
            {
                this.m_MonthHeaderTextColor = value;

                if (this.header != null)
                {
                    this.header.ResetHeaderTextBrush();
                    this.header.Refresh();
                }
            }
        }

        /// <summary>
        /// The color to be used when displaying the day and date information
        /// </summary>
        [Description("The color to be used when displaying the day and date information")]
        [Category("TimeLine")]
        public Color DayHeaderTextColor
        {
            get
            {
                return this.m_DayHeaderTextColor;
            }

            set
            {
                this.m_DayHeaderTextColor = value;

                if (this.header != null)
                {
                    this.header.ResetDayHeaderTextBrush();
                    this.header.Refresh();
                }
            }
        }

        /// <summary>
        /// The background color for the region behind the day and date strings
        /// </summary>
        [Description("The background color for the region behind the day and date strings")]
        [Category("TimeLine")]
        public Color DayBackColor
        {
            get
            {
                return this.m_DayBackColor;
            }

            set
            {
                this.m_DayBackColor = value;

                if (this.header != null)
                {
                    this.header.ResetDayBackBrush();
                    this.header.Refresh();
                }
            }
        }

        /// <summary>
        /// The background color for grid area of the TimeLine
        /// </summary>
        [Description("The background color for grid area of the TimeLine")]
        [Category("TimeLine")]
        public Color GridBackColor
        {
            get
            {
                return this.m_GridBackColor;
            }

            set
            {
                this.m_GridBackColor = value;

                if (this.grid != null)
                {
                    this.grid.ResetGridBackBrush();
                    this.grid.Refresh();
                }
            }
        }

        /// <summary>
        /// The color used for the lines in the grid of the TimeLine
        /// </summary>
        [Description("The color used for the lines in the grid of the TimeLine")]
        [Category("TimeLine")]
        public Color GridLineColor
        {
            get
            {
                return this.m_GridLineColor;
            }

            set
            {
                this.m_GridLineColor = value;

                if (this.grid != null)
                {
                    this.grid.ResetGridLinePen();
                    this.grid.Refresh();
                }
            }
        }

        /// <summary>
        /// The color used to show that a row is currently selected in the grid area
        /// </summary>
        [Description("The color used to show that a row is currently selected in the grid area")]
        [Category("TimeLine")]
        public Color GridSelRowColor
        {
            get
            {
                return this.m_GridSelRowColor;
            }

            set
            {
                this.m_GridSelRowColor = value;

                if (this.grid != null)
                {
                    this.grid.ResetGridSelBrush();
                    this.grid.Refresh();
                }
            }
        }

        /// <summary>
        /// The color used to highlight weekends in the grid area. (GridHighlightWeekends must be set to true)
        /// </summary>
        [Description("The color used to highlight weekends in the grid area. (GridHighlightWeekends must be set to true)")]
        [Category("TimeLine")]
        public Color GridWeekendHighlightColor
        {
            get
            {
                return this.m_GridHiliteWeekendColor;
            }

            set
            {
                this.m_GridHiliteWeekendColor = value;

                if (this.grid != null)
                {
                    this.grid.ResetGridWeekendBrush();
                    this.grid.Refresh();
                }
            }
        }

        /// <summary>
        /// Determines whether weekends should be highlighted in the grid area of the TimeLine
        /// </summary>
        [Description("Determines whether weekends should be highlighted in the grid area of the TimeLine")]
        [Category("TimeLine")]
        public bool GridHighlightWeekends
        {
            get
            {
                return this.m_GridHiliteWeekends;
            }

            set
            {
                this.m_GridHiliteWeekends = value;

                if (this.grid != null)
                {
                    this.grid.Refresh();
                }
            }
        }

        /// <summary>
        /// Determines whether the row headers (Category names displayed to the left of the grid area) will be displayed.
        /// </summary>
        [Description("Determines whether the row headers (Category names displayed to the left of the grid area) will be displayed.")]
        [Category("TimeLine")]
        public bool RowHeaderVisible
        {
            get
            {
                return this.m_RowHeaderVisible;
            }

            set
            {
                this.m_RowHeaderVisible = value;

                if (this.m_RowHeaderVisible)
                {
                    this.descHeader.Visible = true;
                    this.rowHeader.Visible = true;
                    // The width is measured from the visible category names and the category
                    // images, with RowHeaderMinWidth as the floor.
                    this.RowHeaderWidth = this.CalcRowHeaderWidth();
                }
                else
                {
                    this.descHeader.Visible = false;
                    this.rowHeader.Visible = false;
                    // A width of 0 stretches the grid and the header across to the left border.
                    this.RowHeaderWidth = 0;
                }
            }
        }

        /// <summary>
        /// The starting color for the background of the row headers
        /// </summary>
        [Description("The starting color for the background of the row headers")]
        [Category("TimeLine")]
        public Color RowHeaderGradientStart
        {
            get
            {
                return this.m_RowHeaderGradientStart;
            }

            set
            {
                this.m_RowHeaderGradientStart = value;

                if (this.rowHeader != null)
                {
                    this.rowHeader.ResetHeaderBrush();
                    this.rowHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The ending color for the background of the row headers
        /// </summary>
        [Description("The ending color for the background of the row headers")]
        [Category("TimeLine")]
        public Color RowHeaderGradientEnd
        {
            get
            {
                return this.m_RowHeaderGradientEnd;
            }

            set
            {
                this.m_RowHeaderGradientEnd = value;

                if (this.rowHeader != null)
                {
                    this.rowHeader.ResetHeaderBrush();
                    this.rowHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The starting color for the background of the row header that is currently selected
        /// </summary>
        [Description("The starting color for the background of the row header that is currently selected")]
        [Category("TimeLine")]
        public Color RowHeaderSelGradientStart
        {
            get
            {
                return this.m_RowHeaderSelGradientStart;
            }

            set
            {
                this.m_RowHeaderSelGradientStart = value;

                if (this.rowHeader != null)
                {
                    this.rowHeader.ResetHeaderSelectedBrush();
                    this.rowHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The ending color for the background of the row header that is currently selected
        /// </summary>
        [Description("The ending color for the background of the row header that is currently selected")]
        [Category("TimeLine")]
        public Color RowHeaderSelGradientEnd
        {
            get
            {
                return this.m_RowHeaderSelGradientEnd;
            }

            set
            {
                this.m_RowHeaderSelGradientEnd = value;

                if (this.rowHeader != null)
                {
                    this.rowHeader.ResetHeaderSelectedBrush();
                    this.rowHeader.Refresh();
                }
            }
        }


        /// <summary>
        /// Width of the rowheader. Setting it lays out the headers and the grid again.
        /// </summary>
        private int RowHeaderWidth
        {
            get
            {
                return this.m_RowHeaderWidth;
            }

            set
            {

                // All sibling positions are derived from this width, so the new value is stored
                // before any layout below uses it.
                this.m_RowHeaderWidth = value;
                //grid should be offset by 1 line of pen, and rowHeader welded
                //adjacent to descHeader.
                grid.Location = new Point((1 + m_RowHeaderWidth), 56);
                // This uses the same border arithmetic as the constructor: 2 px for the left and
                // right borders, and 57 px for the borders plus the header.
                grid.Size = new Size(Width - (2 + m_RowHeaderWidth), Height - 57);

                // The scroll size is recomputed because the grid size changed. The height is the
                // visible row count times CellHeight.
                this.grid.AutoScrollMinSize = new Size(this.AutoScrollMinWidth, this.alOrderedVisibleCategories.Count * this.CellHeight);

                //header should be offset by 1 line of pen, and descHeader welded
                //adjacent to it.
                this.header.Location = new Point(1 + m_RowHeaderWidth, 1);
                this.header.Size = new Size(Width - (2 + m_RowHeaderWidth), TimeLine.TIME_LINE_HEADER_HEIGHT);

                this.rowHeader.Width = m_RowHeaderWidth;
                this.descHeader.Width = this.m_RowHeaderWidth;

                // because rowHeader and sub-header are drawn on the timeLine
                this.descHeader.Refresh();
                this.rowHeader.Refresh();

                this.header.Refresh();
                this.grid.Refresh();
            }
        }


        /// <summary>
        /// Sets the minimum width of the row header and header areas.  The width may be wider than this specified minimum based on the header or row header text width
        /// </summary>
        [Description("Sets the minimum width of the row header and header areas.  The width may be wider than this specified minimum based on the header or row header text width")]
        [Category("TimeLine")]
        public int RowHeaderMinWidth
        {
            get
            {
                return this.m_RowHeaderMinWidth;
            }

            set
            {
                this.m_RowHeaderMinWidth = value;

                if (this.rowHeader != null)
                {
                    // The new minimum only affects the layout the next time CalcRowHeaderWidth
                    // runs, such as in RefreshDisplayedItems or RowHeaderVisible.
                    this.rowHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The default font used for row headers.  This may be changed on a category by category basis.
        /// </summary>
        [Description("The default font used for row headers.  This may be changed on a category by category basis.")]
        [Category("TimeLine")]
        public Font RowHeaderDefaultFont
        {
            get
            {
                return this.m_RowHeaderFont;
            }

            set
            {
                this.m_RowHeaderFont = value;

                if (this.rowHeader != null)
                {
                    this.rowHeader.ResetHeaderFont();
                    this.rowHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The color used for text on the row headers.
        /// </summary>
        [Description("The color used for text on the row headers.")]
        [Category("TimeLine")]
        public Color RowHeaderTextColor
        {
            get
            {
                return this.m_RowHeaderTextColor;
            }

            set
            {
                this.m_RowHeaderTextColor = value;

                if (this.rowHeader != null)
                {
                    this.rowHeader.ResetHeaderTextBrush();
                    this.rowHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The color used for text on the selected row header.
        /// </summary>
        [Description("The color used for text on the selected row header.")]
        [Category("TimeLine")]
        public Color RowHeaderSelTextColor
        {
            get
            {
                return this.m_RowHeaderSelTextColor;
            }

            set
            {
                this.m_RowHeaderSelTextColor = value;

                if (this.rowHeader != null)
                {
                    this.rowHeader.ResetHeaderSelectedTextBrush();
                    this.rowHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The color displayed below the TimeLine headers and row headers.
        /// </summary>
        [Description("The color displayed below the TimeLine headers and row headers.")]
        [Category("TimeLine")]
        public Color RowHeaderExtraColor
        {
            get
            {
                return this.m_RowHeaderExtraColor;
            }

            set
            {
                this.m_RowHeaderExtraColor = value;

                if (this.rowHeader != null)
                {
                    // The brush comes from the shared cache, so it is not disposed when replaced.
                    // The null check only skips the repaint while the constructor is running.
                    this.catExtraBrush = this.GetSolidBrush(this.m_RowHeaderExtraColor);

                    this.Refresh();
                }
            }
        }

        /// <summary>
        /// The color of the tick lines between the dates, and the line that separates the row headers from the grid area.
        /// </summary>
        [Description("The color of the tick lines between the dates, and the line that separates the row headers from the grid area.")]
        [Category("TimeLine")]
        public Color TicksDividerColor
        {
            get
            {
                return this.m_TicksDividerColor;
            }

            set
            {
                this.m_TicksDividerColor = value;
                // dividerPen is used only by this control's OnPaint. Each sub-control rebuilds its
                // own pen through ResetDividerPen.
                this.dividerPen = new Pen(this.m_TicksDividerColor, 1);
                this.Refresh();

                if (this.header != null)
                {
                    this.header.ResetDividerPen();
                    this.header.Refresh();
                }

                if (this.descHeader != null)
                {
                    this.descHeader.ResetDividerPen();
                    this.descHeader.Refresh();
                }

                if (this.rowHeader != null)
                {
                    this.rowHeader.ResetDividerPen();
                    this.rowHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The color used for text in the header area. (Top left most area in the TimeLine)
        /// </summary>
        [Description("The color used for text in the header area. (Top left most area in the TimeLine)")]
        [Category("TimeLine")]
        public Color HeaderTextColor
        {
            get
            {
                return this.m_HeaderTextColor;
            }

            set
            {
                this.m_HeaderTextColor = value;

                if (this.descHeader != null)
                {
                    this.descHeader.ResetHeaderTextBrush();
                    this.descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The color used for text in the sub-header area.
        /// </summary>
        [Description("The color used for text in the sub-header area.")]
        [Category("TimeLine")]
        public Color HeaderSubTextColor
        {
            get
            {
                return this.m_HeaderSubTextColor;
            }

            set
            {
                this.m_HeaderSubTextColor = value;

                if (this.descHeader != null)
                {
                    this.descHeader.ResetHeaderSubTextBrush();
                    this.descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The font used for text in the header area.
        /// </summary>
        [Description("The font used for text in the header area.")]
        [Category("TimeLine")]
        public Font HeaderFont
        {
            get
            {
                return this.m_HeaderFont;
            }

            set
            {
                this.m_HeaderFont = value;

                if (this.descHeader != null)
                {
                    this.descHeader.ResetHeaderFont();
                    this.descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// The font used for text in the sub-header area.
        /// </summary>
        [Description("The font used for text in the sub-header area.")]
        [Category("TimeLine")]
        public Font HeaderSubFont
        {
            get
            {
                return this.m_HeaderSubFont;
            }

            set
            {
                this.m_HeaderSubFont = value;

                if (this.descHeader != null)
                {
                    this.descHeader.ResetHeaderSubFont();
                    this.descHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// Scroll width of the timeline in pixels
        /// </summary>
        public int AutoScrollMinWidth
        {
            get
            {
                TimeSpan dayDiff = this.endDate.Subtract(this.startDate);
                // Width covers one column per day between the dates, plus 1 for the leading
                // divider, then rounds down to a whole number of columns. For example, 84 days at
                // 35 px gives 1 + 2940 = 2941, and 2941 % 35 = 1, so the result is 2940. CellWidth
                // must be greater than zero or the modulo throws.
                int newMinWidth = 1 + ((int)dayDiff.TotalDays * CellWidth);
                newMinWidth -= newMinWidth % this.CellWidth;
                // The width is capped at TIME_LINE_GRID_WIDTH (6000 px). With the default 35 px
                // cells, a range over 171 days is cut off, and GetGridElement stops at the scroll
                // maximum.
                if (newMinWidth > TimeLine.TIME_LINE_GRID_WIDTH)
                {
                    return TimeLine.TIME_LINE_GRID_WIDTH;
                }
                return newMinWidth;
            }
        }

        /// <summary>
        /// Amount are scroll bar scrolls strictly left/right on scroll bar click or PageUp/PageDown keys.
        /// </summary>
        private int HorzScrollLargeChange
        {
            get
            {
                //always a cellWidth increment
                return grid.HorizontalScroll.LargeChange / this.CellWidth * this.CellWidth;
            }

        }

        /// <summary>
        /// Amount floating ScrollBar (drag bar) offset from left edge of control.
        /// </summary>
        public int HorzScrollPosition
        {
            get
            {
                //currently location of grid. included indentRowHeader width.
                return grid.HorizontalScroll.Value;
            }

            set
            {
                //This is for scrolling by (Centering) a date, not for scrolling hit large scroll left, etc.
                Point autoScrollPos = grid.AutoScrollPosition;
                // AutoScrollPosition reads back negative offsets but takes a positive X when set,
                // so the plain scroll value is assigned here.
                autoScrollPos.X = value;
                grid.AutoScrollPosition = autoScrollPos;
                //move header and headerIndent into place also

                header.Refresh();
            }
        }

        /// <summary>
        /// Moves the selected row up one row.  Will not go passed the first row.
        /// </summary>
        public void ArrowUp()
        {
            // Row 0 and -1 both stop here, so ArrowUp never selects from "no selection".
            if (this.SelectRows && this.SelectedIndex > 0)
            {
                this.SelectedIndex -= 1;
            }
        }


        /// <summary>
        /// Moves the selected row down one row.  Will not go past the last row.
        /// </summary>
        public void ArrowDown()
        {
            // From -1 this selects row 0. With no visible rows, Count - 1 is -1, so nothing
            // happens.
            if (this.SelectRows && this.SelectedIndex < (this.alOrderedVisibleCategories.Count - 1))
            {
                this.SelectedIndex += 1;
            }
        }

        /// <summary>
        /// Forces the control to move the selection up and down
        /// </summary>
        /// <param name="keyData">Key pressed</param>
        /// <returns>Returns boolean true if the key was processed.  false otherwise</returns>
        [SecurityPermission(SecurityAction.LinkDemand)]
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Up)
            {
                this.ArrowUp();
            }
            else if (keyData == Keys.Down)
            {
                this.ArrowDown();
            }

            // The arrow key is still passed to the base handler, so the parent's dialog key
            // handling also sees it.
            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// No longer handled. Instead the ProcessDialogKey handles the arrows
        /// </summary>
        /// <param name="e">Event Args fired from the OS.</param>
        protected override void OnGotFocus(System.EventArgs e)
        {
        }

        /// <summary>
        /// No longer handled. Now handled in the ProcessDialogKey method.
        /// </summary>
        /// <param name="e">Event args fired from the OS</param>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
        }

        /// <summary>
        /// No longer handled.
        /// </summary>
        /// <param name="e">Event args fired from the OS</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        #endregion

        #region TimeLine methods

        #region Add TimeLine items

        /// <summary>
        /// Handles the TimeLineElement.Click events
        /// </summary>
        /// <param name="TimeLineElement">The TimeLine Element <see cref="TimeLineElement"/>
        /// that fired the Click event</param>
        private void grid_TimeLineElementClicked(TimeLineElement TimeLineElement)
        {
            if (this.TimeLineClicked != null)
            {
                this.TimeLineClicked(TimeLineElement);
            }
        }


        /// <summary>
        /// Creates a new category to display in the TimeLine object.  The caller must add the Items to this category object
        /// </summary>
        /// <param name="categoryName">Name of the new category to add. Serves as the unique key in the Hashtable</param>
        /// <param name="displayName">Text which will be displayed to the end-user</param>
        /// <param name="imageIndex">Index of the Image from the TimeLine.CategoryImageList to be displayed on the row header</param>
        /// <param name="imageToolTipText">ToolTip text which will be displayed when the ToolTip is focused on the row header image</param>
        /// <param name="overrideFont">Font to override from the RowHeaderFont or CategoryFont for this particular row.</param>
        /// <param name="tag">Custom bag of bytes used by the caller.</param>
        /// <returns>The new Collection that the Items may be added to</returns>
        public TimeLineCategory AddTimeLineCategory(string categoryName, string displayName, int imageIndex, string imageToolTipText, Font overrideFont, object tag)
        {
            // Names are unique keys. A duplicate name returns null and leaves the existing
            // category untouched. A null name makes Hashtable.Contains throw.
            if (this.htCategories.Contains(categoryName) == false)
            {
                TimeLineCategory category = new TimeLineCategory(this, categoryName, displayName, overrideFont, imageIndex, imageToolTipText, tag);

                this.htCategories.Add(categoryName, category);

                this.alOrderedCategories.Add(category);
                // New categories are visible at once and go last in both orders.
                this.alOrderedVisibleCategories.Add(category);

                return category;
            }

            return null;
        }

        /// <summary>
        /// Adds a TimeLineItem to the timeline.
        /// </summary>
        /// <param name="item">The item to add</param>
        public void AddTimeLineItem(TimeLineItem item)
        {
            //appends from bottom up row! (blank row at top)
            if (item == null)
            {
                return;
            }

            TimeLineCategory category = null;

            if (item.CategoryName == null)
            {
                // Null names become "", so all items with no category share the one "" category
                // instead of making Hashtable throw.
                item.CategoryName = "";
            }

            if (item.CategoryDisplayName == null)
            {
                item.CategoryDisplayName = "";
            }

            if (this.htCategories.Contains(item.CategoryName) == false)
            {
                // This creates a category with only a name and display name, with the default font
                // and no image.
                category = new TimeLineCategory(this, item.CategoryName, item.CategoryDisplayName);
                this.htCategories.Add(item.CategoryName, category);

                this.alOrderedCategories.Add(category);
                this.alOrderedVisibleCategories.Add(category);
            }
            else
            {
                category = (TimeLineCategory)htCategories[item.CategoryName];
            }

            //add to cat (make sure to order items by ticks)
            if (category.Items != null)
            {
                // get item based upon ticks
                int insertat = 0;
                foreach (TimeLineItem existingItem in category.Items)
                {
                    // The strict less-than puts an item with equal ticks after the items already
                    // there. Items that start at the same moment therefore keep the order they
                    // were added in.
                    if (item.StartTime.Ticks < existingItem.StartTime.Ticks)
                    {
                        break;
                    }

                    insertat++;
                }

                // Insert position runs from 0 to Count. An item later than every existing item is
                // appended at the end.
                category.Items.Insert(insertat, item);
            }
        }

        /// <summary>
        /// Applies the "Visible" property to each category to determine which categories
        /// will be shown in the timeline.
        /// </summary>
        public void UpdateVisibleCategories()
        {
            // Rebuilds the visible list from the full ordered list and keeps its order. Nothing is
            // repainted, and SelectedIndex keeps its number even if that row now holds another
            // category. Call RefreshDisplayedItems after this.
            this.alOrderedVisibleCategories.Clear();

            // Iterate the categories in order
            foreach (TimeLineCategory orderedCategory in this.alOrderedCategories)
            {
                string categoryKey = orderedCategory.CategoryName;
                TimeLineCategory cat = (TimeLineCategory)this.htCategories[categoryKey];

                if (cat.Visible)
                {
                    this.alOrderedVisibleCategories.Add(cat);
                }
            }

        }

        #endregion

        #region Display Time Spans and Items

        /// <summary>
        /// Calculates the height of the row header area
        /// </summary>
        /// <returns>Height of the row header area</returns>
        private int CalcRowHeaderHeight()
        {
            // Descend from header (bottom of sub-header)
            int maxHeight = Height - 2 - this.header.Height;

            // int.Height = height of the extra color section (as they make 1 contiguous section)
            int maxOrigNeeded = (this.alOrderedVisibleCategories.Count * this.CellHeight) + 1;

            // DisplayRectangle.Top is zero or negative once the grid scrolls down. Adding it
            // shortens the header by the scrolled-off rows, so it lines up with the grid.
            this.rowHeader.displayTop = grid.DisplayRectangle.Top;
            int maxNeeded = maxOrigNeeded + grid.DisplayRectangle.Top; ;

            if (maxNeeded > maxHeight)
            {
                maxNeeded = maxHeight;
                // The flag tells the row header that not all rows fit in the available height.
                this.rowHeader.heightTruncated = true;
            }
            else
            {
                this.rowHeader.heightTruncated = false;
            }

            return maxNeeded;
        }


        /// <summary>
        /// Calculates the width in pixels of the row header object
        /// </summary>
        /// <returns>width in pixels of the row header object</returns>
        private int CalcRowHeaderWidth()
        {
            // Start with default size of 5. Ensures a small narrow strip of row header visible
            int maxWidth = 5;

            int imageWidth = 0;

            if (this.CategoryImageList != null && this.CategoryImageList.Images.Count > 0)
            {
                // The extra 3 px is the gap between the image and the text. It is only added for
                // categories whose ImageIndex is not -1.
                imageWidth = this.CategoryImageList.ImageSize.Width + 3;
            }

            using (Graphics g = this.CreateGraphics())
            {
                int index = 0;
                foreach (TimeLineCategory cat in this.alOrderedVisibleCategories)
                {
                    string categoryName = cat.CategoryDisplayName;

                    // index follows the loop over the same visible list, so this finds the same
                    // category as cat, looked up again by name.
                    TimeLineCategory category = GetCategory(index);

                    if (category.Visible)
                    {
                        SizeF stringSize;

                        if (category.Font != null)
                        {
                            stringSize = g.MeasureString(categoryName, category.Font);
                        }
                        else
                        {
                            // Categories without their own font are measured with the default
                            // font.
                            stringSize = g.MeasureString(categoryName, this.font);
                        }

                        int width;

                        if (category.ImageIndex != -1)
                        {
                            width = (int)stringSize.Width + imageWidth;
                        }
                        else
                        {
                            width = (int)stringSize.Width;
                        }

                        if (width > maxWidth)
                        {
                            maxWidth = width;
                        }
                    }

                    index++;
                }

                g.Dispose();
            }

            // This also updates the grid's scroll size, because the row count may have changed.
            this.grid.AutoScrollMinSize = new Size(this.AutoScrollMinWidth, this.alOrderedVisibleCategories.Count * this.CellHeight);

            // 15 px of padding is added to the widest name before the minimum width is applied.
            maxWidth += 15;

            if (maxWidth < this.RowHeaderMinWidth)
            {
                return this.RowHeaderMinWidth;
            }

            return maxWidth;
        }

        /// <summary>
        /// Resets the TimeLine control after the StartDate and EndDate properties have been changed.  The caller
        /// must call the RefreshDisplayedItems method after calling this method and adjusting the categories of items.
        /// </summary>
        public void OnDatesDisplayedChanged()
        {
            // -1 tells the painting code to recompute today's column, the display date column and
            // the first Saturday for the new dates.
            this.curDateXPosition = -1;
            this.displayDateXPosition = -1;
            this.firstSaturdayPosition = -1;

            RefreshDisplayedItems();
        }

        /// <summary>
        /// Refreshes the currently displayed items in time line based upon the start and end dates.
        /// Call this method before calling the Invalidate method
        /// </summary>
        public void RefreshDisplayedItems()
        {
            // The selection is saved, cleared while the grid is rebuilt, and restored at the end.
            // With SelectRows on, SelectedIndexChanged fires for -1 and then for the old index.
            int oldSelectedIndex = this.SelectedIndex;

            // clear components
            this.grid.Clear();

            // The scroll size follows the current date range before items are placed against it.
            this.grid.AutoScrollMinSize = new Size(this.AutoScrollMinWidth, this.alOrderedVisibleCategories.Count * this.CellHeight);

            // Clearing the selection refreshes the old row while it is still drawn as selected.
            this.SelectedIndex = -1;

            // Refresh it
            TimeLineCategory catToRefresh = GetCategory(oldSelectedIndex);
            if (catToRefresh != null)
            {
                catToRefresh.Refresh();
            }

            // add visible categories
            int catIndex = 0;

            // catIndex counts visible rows only, so it is the row a category is drawn on, not its
            // place among all categories.
            foreach (TimeLineCategory visibleCategory in this.alOrderedVisibleCategories)
            {
                string categoryKey = visibleCategory.CategoryName;

                // Add all of the items for this category
                foreach (TimeLineItem item in ((TimeLineCategory)this.htCategories[categoryKey]).Items)
                {
                    //Slight optimization - only keep feeding grid dates(that can be seen).
                    if (item.StartTime.Ticks >= this.startDate.Ticks)
                    {
                        // Determine which square to color/add elements
                        TimeLineElement newTLE = GetGridElement(catIndex, item);
                        if (newTLE == null)
                        {
                            // This break only works because each category's Items list is sorted
                            // by start ticks. If items were added in any other order, later
                            // visible items would be skipped.
                            break;
                        }

                        // Add it
                        this.grid.AddTimeLineElement(newTLE);
                    }
                }

                catIndex++;
            }

            int newWidth = CalcRowHeaderWidth();
            if (!this.m_RowHeaderVisible)
            {
                newWidth = 0;
            }
            rowHeader.Height = CalcRowHeaderHeight();

            // Resize the sub-header pieces and the rowheader widths
            if (newWidth != this.rowHeader.Width)
            {

                // - This changes locations, widths and invalidates the headers.
                RowHeaderWidth = newWidth;

                //cause major refresh
                this.Invalidate(new Rectangle(1, 1, rowHeader.Width, Height - 2));
            }
            else
            {
                this.descHeader.Refresh();
                this.rowHeader.Refresh();

                this.header.Refresh();
                this.grid.Refresh();
            }

            // Restore the selected index if necessary
            if (oldSelectedIndex != -1)
            {
                // The restored index is not checked against the new visible row count.
                this.SelectedIndex = oldSelectedIndex;
            }
        }

        /// <summary>
        /// Gets the category <see cref="TimeLineCategory"/> based on an index
        /// </summary>
        /// <param name="catIndex">Index of the category to get</param>
        /// <returns>A <see cref="TimeLineCategory"/> reference on success.  null on failure.</returns>
        public TimeLineCategory GetCategory(int catIndex)
        {
            // Any index outside the visible list, including -1, returns null instead of throwing.
            if (catIndex < 0 || catIndex > this.alOrderedVisibleCategories.Count - 1)
            {
                return null;
            }

            return (TimeLineCategory)this.htCategories[this.alOrderedVisibleCategories[catIndex].CategoryName];
        }

        /// <summary>
        /// Finds a category based upon its name
        /// </summary>
        /// <param name="name">Name of the category to find</param>
        /// <returns>A <see cref="TimeLineCategory"/> object representing the object found or null on failure.</returns>
        public TimeLineCategory FindCategory(string name)
        {
            // A missing name returns null, because Hashtable's indexer does not throw for an
            // absent key. A null name throws.
            return (TimeLineCategory)this.htCategories[name];
        }

        /// <summary>
        /// Method used to generate the TimeLineElement based upon the TimeLineItem values
        /// </summary>
        /// <param name="catIndex">The category index</param>
        /// <param name="item">The TimeLineItem</param>
        /// <returns>TimeLineElement to use in the grid</returns>
        private TimeLineElement GetGridElement(int catIndex, TimeLineItem item)
        {
            // Get the index of the number of days away that the item is
            int dayDiff = (int)item.StartTime.Subtract(startDate).TotalDays;

            // The pixel offset of the item's day from StartDate, plus 1 for the divider line. For
            // example, an item 3 days after StartDate with CellWidth 35 gives 1 + 3 * 35 = 106.
            // TotalDays is truncated, so a time late in the day still lands in that day's column.
            int baseDayIndex = 1 + dayDiff * this.CellWidth;

            // Return null so caller stop processing additional items.
            if (baseDayIndex > this.grid.HorizontalScroll.Maximum)
            {
                // Items are kept sorted by StartTime (see AddTimeLineItem), so once one item falls
                // past the scroll maximum every later item does too. Returning null tells
                // RefreshDisplayedItems to stop reading this category.
                return null;
            }

            TimeLineElement element = new TimeLineElement(item, this);
            element.Width = this.CellWidth - 1;
            element.Height = this.CellHeight - 1;
            element.Top = 1 + (catIndex * this.CellHeight);

            // Element positions are stored relative to the scroll offset at the time they are
            // built. RefreshDisplayedItems must therefore rebuild elements after the scroll
            // position changes.
            int currentOffset = this.HorzScrollPosition;

            //Left should be based upon widths of rowHeader (hidden by indent)
            element.Left = baseDayIndex - currentOffset;

            return element;
        }

        /// <summary>
        /// Clears all items from the lists in the grid control, but does not clear out the categories
        /// </summary>
        public void ClearItemLists()
        {
            // The category lists are cleared but nothing is repainted. Callers must refresh or add
            // new data afterwards. SelectedIndex is not reset.
            this.alOrderedCategories.Clear();
            this.alOrderedVisibleCategories.Clear();
            this.htCategories.Clear();
            this.grid.Clear();
        }

        /// <summary>
        /// Clears all items from the lists in the grid control and clears all categories
        /// </summary>
        public void ClearItems()
        {
            // This clears everything like ClearItemLists, then repaints the grid and collapses the
            // row header to nothing. SelectedIndex keeps its old value.
            this.alOrderedCategories.Clear();
            this.alOrderedVisibleCategories.Clear();
            this.htCategories.Clear();
            this.grid.Clear();
            this.grid.Refresh();
            this.rowHeader.Height = 0;
            this.rowHeader.Width = 0;
            this.rowHeader.Refresh();
        }

        /// <summary>
        /// The header shows the same days as the grid but does not scroll itself, so it repaints at
        /// the grid's new horizontal offset.
        /// </summary>
        private void grid_HorzScrollValueChanged(object sender, ScrollEventArgs e)
        {
            //header must be invalidated and scrolled!
            header.Refresh();
        }

        private void grid_VertScrollValueChanged(object sender, System.Windows.Forms.ScrollEventArgs e)
        {
            //So rowHeader is at top 56 when starts within viewable grid.
            //Height indicates readable rows only.
            rowHeader.Top = 56;
            rowHeader.Height = CalcRowHeaderHeight();

            rowHeader.Refresh();
        }

        #endregion

        #endregion

        protected override void OnResize(System.EventArgs eventargs)
        {
            // The strip left of the grid, plus 1 px for the divider, is invalidated before the
            // base resize. This makes the left strip and border repaint at the new size.
            Rectangle invalidateRect = new Rectangle(ClientRectangle.Left, ClientRectangle.Top, rowHeader.Width + 1, ClientRectangle.Height);
            Invalidate(invalidateRect);

            base.OnResize(eventargs);
            
            // RowHeaderWidth is unchanged by a resize, so only the widths and heights are
            // recomputed here, not the locations.
            grid.Width = Width - (2 + RowHeaderWidth);

            grid.Height = Height - 57;
            header.Width = Width - (2 + RowHeaderWidth);
            // The scroll size must follow the date range and the row count after every resize.
            grid.AutoScrollMinSize = new Size(this.AutoScrollMinWidth, this.alOrderedVisibleCategories.Count * this.CellHeight);

            this.rowHeader.Height = this.CalcRowHeaderHeight();
            this.rowHeader.Refresh();
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);

            Rectangle newClientRect = this.ClientRectangle;
            // DrawRectangle covers Width + 1 pixels, so the right and bottom edges are shrunk by 1
            // px to fall inside the client area.
            newClientRect.Width -= 1;
            newClientRect.Height -= 1;

            // Fill in empty space to left of the rowheader
            Rectangle extraRectangle = new Rectangle(newClientRect.Left, newClientRect.Top, rowHeader.Width, newClientRect.Height);
            e.Graphics.FillRectangle(catExtraBrush, extraRectangle);

            // Draw the border for the TimeLine (This is to make the Right and Bottom of the border "look like" the others
            e.Graphics.DrawRectangle(System.Drawing.Pens.Black, newClientRect);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle newClientRect = this.ClientRectangle;
            newClientRect.Width -= 1;
            newClientRect.Height -= 1;

            // Draw the border for the TimeLine (This is to make the Right and Bottom of the border "look like" the others
            e.Graphics.DrawLine(dividerPen, RowHeaderWidth, 0, RowHeaderWidth, TIME_LINE_GRID_WIDTH);
            e.Graphics.DrawRectangle(System.Drawing.Pens.Black, newClientRect);
        }

		/// <summary>
		/// Sets the start date to show in the TimeLine. Updates the display when changed. This is the left-most date in the TimeLine.
		/// </summary>
		[Description("Sets the start date to show in the TimeLine. Updates the display when changed. This is the left-most date in the TimeLine.")]
		[Category("TimeLine")]
		public DateTime StartDate
		{
			get{ return this.startDate; }
			set
			{
                // The setter only stores the date and resets DisplayDate, without redrawing.
                // Callers must call OnDatesDisplayedChanged to rebuild the grid.
                if (this.startDate != value)
                {
                    System.Diagnostics.Trace.WriteLine("TimeLine - StartDate. Changed from: " +
                                    this.startDate.ToString() + " to:" + value.ToString());

                    this.startDate = value;

                    // cause to be reset when changed like scrolling stops
                    DisplayDate = this.startDate;

                    // notify caller to update his row counts etc.
                    if (StartDateChanged != null)
                    {
                        // Fires only on a real change, after DisplayDate has already been reset,
                        // so handlers see both new values.
                        StartDateChanged();
                    }
                }
                else
                {
                    System.Diagnostics.Trace.WriteLine("TimeLine - StartDate. Stayed at: " +
                                    this.startDate.ToString());
                }
			}
		}

		/// <summary>
		/// Sets the display date to show in the TimeLine. Usually this will be the same as startDate unless the caller wants to move
		/// the display date into view by moving the scroll position.
		/// </summary>
		[Description("Sets the display date to show in the TimeLine. Usually this will be the same as startDate unless the caller wants to move the display date into view by moving the scroll position.")]
		[Category("TimeLine")]
		public DateTime DisplayDate
		{
			get{ return this.displayDate; }
			set
			{
				// Only stores the value. Nothing scrolls until SetScrollBarToDisplayDate runs.
				if (this.displayDate != value)
				{
					this.displayDate = value;
				}
			}
		}

		/// <summary>
		/// Sets the last date to show in the TimeLine.
		/// </summary>
		[Description("Sets the last date to show in the TimeLine.")]
		[Category("TimeLine")]
		public DateTime EndDate
		{
			get{ return this.endDate; }
			set
			{
				// Only stores the value. AutoScrollMinWidth reads it the next time the layout is
				// recomputed. An end before StartDate gives a negative day count, and the width
				// rounds to zero or below.
				if (this.endDate != value)
				{
					this.endDate = value;
				}
			}
		}
        
        private void SetScrollBarToDisplayDate()
        {
			TimeSpan dt = this.displayDate.Date - this.StartDate;

			int gridWidth = this.grid.Width;
			// Adds the leftover partial column to the grid width, then halves it in column units.
			// For example, a 600 px grid with 35 px cells gives 600 + 5 = 605, and 605 / 70 = 8
			// columns.
			int xMove = gridWidth + (gridWidth%this.CellWidth);
			int colsShown = xMove/(this.CellWidth*2);

			// Scrolls so the display date sits about half a screen from the left edge. For
			// example, 20 days from StartDate with 8 columns to back off gives 20 * 35 - 8 * 35 =
			// 420 px. A negative result is possible when the date is near StartDate.
			this.HorzScrollPosition = dt.Days*this.CellWidth - colsShown*this.CellWidth;
        }

        /// <summary>
        /// Disposes of our "extra" objects that are "free-floating" that VisualStudio will not
        /// dispose of automatically
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // The brushes are freed only on an explicit Dispose, and only when components exists.
            // Finalizer runs leave them alone.
            if (disposing && this.components != null)
            {
                this.components.Dispose();

                // free the solid brushes
                foreach (DictionaryEntry de in this.htSolidBrushes)
                {
                    //graphics knows to release system color brushes
                    ((SolidBrush)de.Value).Dispose();
                }
            }
            base.Dispose(disposing);
        }

		#region Windows Form Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }
		#endregion
	}
}
