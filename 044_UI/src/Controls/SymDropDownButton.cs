#pragma warning disable CA1416 // Validate platform compatibility
using UI.Themes;

namespace UI.Controls
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;

    /// <summary>
    /// Create a button with a stylized arrow
    /// </summary>
    [Designer(typeof(SymDropDownButtonDesigner))]
    public partial class SymDropDownButton : Button
    {
        #region Variables

        // Constants
        const int    arrowPadding           = 3;
        /// <summary>
        /// Arrow width as a fraction of control height. At the default height of 22 the arrow is
        /// (int)(22 * 0.3842) = 8 pixels wide.
        /// </summary>
        const float  arrowHeightRatio       = 0.3842f;

        // Variables
        public  States      state;
        /// <summary>
        /// Read by DrawArrow, which has only the four enum cases, so any other value draws no
        /// arrow.
        /// </summary>
        private Direction   direction       = Direction.South;
        private bool        accent          = true;
        /// <summary>
        /// Tells HandledClosedMenuEvent which state to return to when the menu closes. Enter sets
        /// it true and leave sets it false.
        /// </summary>
        private bool        mouseInsideButton = true;
        private Color       mouseOverColor  = Color.LightSteelBlue;
        /// <summary>
        /// Used both as MinimumSize and as the starting size when the control has no text.
        /// </summary>
        private Size        defSize         = new Size(14, 22);
        private bool        highContrastScaled = false;

        #endregion

        #region Enumerations

        /// <summary>
        /// Direction which the arrow will point
        /// </summary>
        public enum Direction
        {
            /// <summary>
            ///    0 Indexed value ... This is the North initializer.
            /// </summary>
            North   = 0,
            /// <summary>
            ///    1 Indexed value ... This is the default initializer.
            /// </summary>
            South   = 1,
            /// <summary>
            ///    2 Indexed value ... This is the East initializer.
            /// </summary>
            East    = 2,
            /// <summary>
            ///    3 Indexed value ... This is the West initializer.
            /// </summary>
            West    = 3
        }

        /// <summary>
        /// Represents various states the control can assume
        /// </summary>
        public enum States
        {
            /// <summary>
            ///    0 Indexed value ... This is the Normal initializer.
            /// </summary>
            Normal      = 0, 
            /// <summary>
            ///    1 Indexed value ... This is the MouseOver initializer.
            /// </summary>
            MouseOver   = 1
        };

        #endregion

        #region Controller Objects

        /// <summary>
        /// Default constructor for the control
        /// </summary>
        public SymDropDownButton() : base()
        {
            // The designer defaults must be applied first, because InitializeSettings reads Text
            // and Size and overrides Size.
            InitializeComponent();
            InitializeSettings();
        }

        /// <summary>
        /// Assigns any necessary settings on initialization
        /// </summary>
        private void InitializeSettings()
        {
            Font                = Enterprise.SymDropDownButton.TextFont;
            MinimumSize         = defSize;
            // An empty caption collapses the button to the minimum size, which leaves room for the
            // arrow only.
            Size                = Text.Length == 0 ? defSize : Size;
            Dock                = DockStyle.None;
            TextAlign           = ContentAlignment.MiddleLeft;
            RightToLeft         = RightToLeft.No;

            // Handle any scaling it needs for high contrast mode 
            if (SystemInformation.HighContrast)
            { Size = new Size((int)(Width * Enterprise.AccessibleScale), (int)(Height * Enterprise.AccessibleScale)); highContrastScaled = true; }
        }

        /// <summary>
        /// Event assigned to handle closing menu event
        /// </summary>
        private void AssignMenuCloseEventHandler()
        {
            // Each call adds another handler, so assigning the same strip more than once makes the
            // handler run several times per close.
            if (ContextMenuStrip != null) 
                ContextMenuStrip.Closed += HandledClosedMenuEvent;
        }

        #endregion

        #region Rendering Control

        /// <summary>
        /// Set a flag so we know whether or not to draw
        /// </summary>
        private void ToggleVisibility()
        {
            // The button is hidden only when it has neither a menu nor a caption. In the designer
            // it always stays visible so it can still be edited.
            if (!DesignMode)
            { Visible = ContextMenuStrip != null || !string.IsNullOrEmpty(Text); }
        }

        /// <summary>
        /// Gets the left boundary of the arrow
        /// </summary>
        /// <returns></returns>
        private int GetArrowLeftBoundary()
        {
            // Example with Height 22 and Width 75: min is 8, so left is 75 - 8 - 3 = 64. If the
            // control is narrower than min + 3, the arrow starts at the padding instead.
            int min = (int)(Height * arrowHeightRatio);			// minimum width size for possible arrow
            int left = arrowPadding;							// default left boundary

            if (Width >= min + arrowPadding)
                left = Width - min - arrowPadding;

            return left;
        }

        /// <summary>
        /// Gets the right boundary of the arrow
        /// </summary>
        /// <returns></returns>
        private int GetArrowRightBoundary()
        { return Width - arrowPadding; }
        #endregion

        #region Painting

        /// <summary>
        /// Affects the control as it is painted
        /// </summary>
        /// <param name="e">Paint information</param>
        protected override void OnPaint(PaintEventArgs e)
        { base.OnPaint(e); }

        /// <summary>
        /// Draws the necessary text for the control
        /// </summary>
        /// <param name="e">Paint information</param>
        private void DrawText(PaintEventArgs e)
        {
            if (e == null) return;

            Graphics graphics           = e.Graphics;
            Font font                   = Enterprise.SymDropDownButton.TextFont;
            // Left padding grows with the high-contrast scale factor.
            int X                       = (int)(arrowPadding * Enterprise.AccessibleScale);
            // Centres the font line vertically. Both halves use integer division, so the text can
            // sit one pixel off centre.
            int Y                       = Height / 2 - font.Height / 2;
            SolidBrush foreColorBrush   = new SolidBrush(Enterprise.SymDropDownButton.TextColor);

            try
            {
                // The text is shortened before X is worked out, so that centre and right alignment
                // use the width of the string actually drawn.
                string displayString        = GetFormattedDisplayString(graphics, font, Text);
                X                           = GetStringXCoordinate(graphics, font, displayString, X);
                
                graphics.DrawString(displayString, font, foreColorBrush, X, Y);
            }
            finally
            { foreColorBrush.Dispose(); }
        }

        /// <summary>
        /// Apply ellipses to the displayed text if it is too long to fit in the space
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="font"></param>
        /// <param name="stringToFormat"></param>
        /// <returns></returns>
        private string GetFormattedDisplayString(Graphics graphics, Font font, string stringToFormat)
        {
            // Text space runs from the left padding to the arrow, minus one more padding as a gap.
            // If nothing is left, the text is dropped entirely.
            int width               = GetArrowLeftBoundary() - arrowPadding;
            const string ellipses   = "...";

            if (width <= 0)
            { return ""; }

            int stringWidth         = (int)graphics.MeasureString(stringToFormat, font).Width;

            if (stringWidth > width)
            {
                // The first cut removes as many characters as the ellipsis is long, so the result
                // stays about the same length once "..." is added. In right-to-left mode the cut
                // comes from the front. A caption shorter than three characters makes Substring
                // throw.
                string shortened    = RightToLeft == RightToLeft.Yes
                                    ? (stringToFormat).Substring(ellipses.Length, stringToFormat.Length - ellipses.Length)
                                    : (stringToFormat).Substring(0, stringToFormat.Length - ellipses.Length);
                stringWidth         = (int)graphics.MeasureString(shortened + ellipses, font).Width;

                // Removes one character at a time until it fits. It stops at an empty string, or
                // at one character in right-to-left mode, so the result can still overflow.
                while (stringWidth > width)
                {
                    if (RightToLeft == RightToLeft.Yes ? shortened.Length <= 1 : shortened.Length == 0)
                    { break; }

                    shortened       = RightToLeft == RightToLeft.Yes ? shortened.Substring(1, shortened.Length - 1) : shortened.Substring(0,shortened.Length - 1);
                    stringWidth     = (int)graphics.MeasureString(shortened + ellipses, font).Width;
                }

                // In right-to-left mode the ellipsis goes in front, because the start of the text
                // was removed.
                return RightToLeft == RightToLeft.Yes ? ellipses + shortened : shortened + ellipses;
            }

            return stringToFormat;
        }

        /// <summary>
        /// Gets the X coordinate where to begin the string
        /// </summary>
        /// <param name="graphics"></param>
        /// <param name="font"></param>
        /// <param name="displayString"></param>
        /// <param name="X"></param>
        /// <returns></returns>
        private int GetStringXCoordinate(Graphics graphics, Font font, string displayString, int X)
        {
            // Handle left padding only if the text alignment is left
            if (TextAlign == ContentAlignment.TopLeft || 
                TextAlign == ContentAlignment.MiddleLeft || 
                TextAlign == ContentAlignment.BottomLeft)
            { return X; }

            // Alignment uses the same text area as the ellipsis step. A result below zero puts the
            // text left of the control edge.
            int areaWidth   = GetArrowLeftBoundary() - arrowPadding;
            int stringWidth = (int)graphics.MeasureString(displayString, font).Width;

            // We don't have a left padding, so center the text
            if (TextAlign == ContentAlignment.TopCenter || 
                TextAlign == ContentAlignment.MiddleCenter ||
                TextAlign == ContentAlignment.BottomCenter)
            { return ((areaWidth - stringWidth) / 2); }

            // Right align the text
            return areaWidth - stringWidth;
        }

        /// <summary>
        /// Examines the direction of the arrow to draw and calls proper function
        /// </summary>
        /// <param name="e">Paint information</param>
        private void DrawArrow(PaintEventArgs e)
        {
            if (e == null) return;
            // Only one arrow is drawn per call. The caller must use the current direction field.
            switch (direction)
            {
                case (Direction.North): DrawArrowNorth(e);      break;
                case (Direction.South): DrawArrowSouth(e);      break;
                case (Direction.East) : DrawArrowEast(e);       break;
                case (Direction.West) : DrawArrowWest(e);       break;
            }
        }

        /// <summary>
        /// Draws an upward facing arrow
        /// </summary>
        /// <param name="e">Paint information</param>
        private void DrawArrowNorth(PaintEventArgs e)
        {
            if (e == null) return;

            ArrayList points    = new ArrayList();
            int left            = GetArrowLeftBoundary();
            int right           = GetArrowRightBoundary();
            int Y               = Height / 2;
            int borderLeft      = left;
            int borderRight     = right;
            int borderY         = Y;

            // Each pass adds one scan line, one pixel higher and one pixel narrower at each end.
            // This continues until the ends cross, so the path zigzags into a filled triangle.
            do
            {
                points.Add(new Point(borderLeft, borderY));
                points.Add(new Point(borderRight, borderY));

                borderY--;
                borderLeft++;
                borderRight--;
            } while (borderRight - borderLeft > -1);

            // Draw the black arrow first.
            Point [] linePoints             = (Point[])points.ToArray(typeof(Point));
            GraphicsPath arrowBorderPath    = new GraphicsPath();
            arrowBorderPath.AddLines(linePoints);

            Pen arrowBorderPen              = new Pen(SystemInformation.HighContrast ? Color.White : Color.Black);

            try
            {
                e.Graphics.DrawPath(arrowBorderPen, arrowBorderPath);

                // Draw the potential accent line
                if (accent)
                {
                    // A new path is assigned without disposing the previous GraphicsPath.
                    arrowBorderPath = new GraphicsPath();
                    points.Clear();

                    // borderY finished above Y, so this difference is the number of rows in the
                    // arrow.
                    int arrowHeight = Y - borderY;
                    int thickness   = GetArrowAccentThickness(arrowHeight);
                    // The accent starts one blank row beyond its own thickness below the arrow's
                    // base. It is drawn as full-width horizontal lines.
                    int addition    = thickness + 1;
                    borderY         = Y;
                    borderLeft      = left;
                    borderRight     = right;
                    borderY         += addition;

                    for (int i = 0; i < thickness; i++)
                    {
                        points.Add(new Point(borderLeft, borderY));
                        points.Add(new Point(borderRight, borderY));

                        borderY ++;
                    }

                    linePoints      = (Point[])points.ToArray(typeof(Point));
                    arrowBorderPath.AddLines(linePoints);
                    e.Graphics.DrawPath(arrowBorderPen, arrowBorderPath);
                }
            }
            finally
            { arrowBorderPen.Dispose(); }
        }

        /// <summary>
        /// Draw a downward facing arrow
        /// </summary>
        /// <param name="e">Paint information</param>
        private void DrawArrowSouth(PaintEventArgs e)
        {
            if (e == null) return;

            ArrayList points    = new ArrayList();
            int left            = GetArrowLeftBoundary();
            int right           = GetArrowRightBoundary();
            int Y               = Height / 2;
            int borderLeft      = left;
            int borderRight     = right;
            int borderY         = Y;      

            // This mirrors the north arrow, but rows go downward, so the point lands below the
            // centre line.
            do
            {
                points.Add(new Point(borderLeft, borderY));
                points.Add(new Point(borderRight, borderY));
                borderY ++;
                borderLeft ++;
                borderRight --;
            } while (borderRight - borderLeft > -1);

            // Draw the black arrow first.
            Point [] linePoints             = (Point[])points.ToArray(typeof(Point));
            GraphicsPath arrowBorderPath    = new GraphicsPath();
            arrowBorderPath.AddLines(linePoints);

            Pen arrowBorderPen               = new Pen(SystemInformation.HighContrast ? Color.White : Color.Black);

            try
            {
                e.Graphics.DrawPath(arrowBorderPen, arrowBorderPath);

                // Draw the potential accent line
                if (accent)
                {
                    arrowBorderPath = new GraphicsPath();
                    points.Clear();

                    // The rows went down, so the height is borderY - Y. The accent is then drawn
                    // above, in the opposite direction.
                    int arrowHeight = borderY - Y;
                    int thickness   = GetArrowAccentThickness(arrowHeight);
                    int addition    = thickness + 1;
                    borderY         = Y;
                    borderLeft      = left;
                    borderRight     = right;
                    borderY         -= addition;

                    for (int i = 0; i < thickness; i++)
                    {
                        points.Add(new Point(borderLeft, borderY));
                        points.Add(new Point(borderRight, borderY));

                        borderY --;
                    }

                    linePoints      = (Point[])points.ToArray(typeof(Point));
                    arrowBorderPath.AddLines(linePoints);
                    e.Graphics.DrawPath(arrowBorderPen, arrowBorderPath);
                }
            }
            finally
            { arrowBorderPen.Dispose(); }
        }

        /// <summary>
        /// Draw a right facing arrow
        /// </summary>
        /// <param name="e">Paint information</param>
        private void DrawArrowEast(PaintEventArgs e)
        {
            if (e == null) return;

            ArrayList points        = new ArrayList();
            int leftBoundary        = GetArrowLeftBoundary();
            int rightBoundary       = Width - arrowPadding;
            int centerY             = Height / 2;
            // The tip is drawn from the right edge leftward. Vertical lines grow by one pixel each
            // way until the horizontal midpoint of the arrow area. The loop stops on exact
            // equality, which relies on the midpoint lying left of the right boundary.
            int xPointMidpoint      = rightBoundary - ((rightBoundary - leftBoundary) / 2);
            int borderX             = rightBoundary;
            int borderYTop          = centerY;
            int borderYBottom       = centerY;

            while (true)
            {
                points.Add(new Point(borderX, borderYTop));
                points.Add(new Point(borderX, borderYBottom));

                borderX --;

                if (borderX == xPointMidpoint)
                { break; }

                borderYTop --;
                borderYBottom ++;
            }

            // Draw the black arrow first.
            Point [] linePoints             = (Point[])points.ToArray(typeof(Point));
            GraphicsPath arrowBorderPath    = new GraphicsPath();
            arrowBorderPath.AddLines(linePoints);

            Pen arrowBorderPen              = new Pen(SystemInformation.HighContrast ? Color.White : Color.Black);
            try
            {
                e.Graphics.DrawPath(arrowBorderPen, arrowBorderPath);

                // Draw the potential accent line
                if (accent)
                {
                    arrowBorderPath = new GraphicsPath();
                    points.Clear();

                    // After the loop borderX sits at the midpoint. The accent is placed a gap
                    // further left and uses the final span as its size.
                    int arrowWidth  = borderYBottom - borderYTop;
                    int thickness   = GetArrowAccentThickness(arrowWidth);
                    int addition    = thickness + 1;
                    borderX         -= addition;

                    for (int i = 0; i < thickness; i++)
                    {
                        points.Add(new Point(borderX, borderYTop));
                        points.Add(new Point(borderX, borderYBottom));

                        borderX --;
                    }

                    linePoints      = (Point[])points.ToArray(typeof(Point));
                    arrowBorderPath.AddLines(linePoints);
                    e.Graphics.DrawPath(arrowBorderPen, arrowBorderPath);
                }
            }
            finally
            { arrowBorderPen.Dispose(); }
        }

        /// <summary>
        /// Draw a left facing arrow
        /// </summary>
        /// <param name="e">Paint information</param>
        private void DrawArrowWest(PaintEventArgs e)
        {
            if (e == null) return;

            ArrayList points        = new ArrayList();
            int leftBoundary        = GetArrowLeftBoundary();
            int rightBoundary       = Width - arrowPadding;
            int centerY             = Height / 2;
            // The loop walks right from the left boundary and stops at the midpoint, which is
            // measured from the right boundary. If the boundaries are equal it never reaches that
            // midpoint.
            int xPointMidpoint      = rightBoundary - ((rightBoundary - leftBoundary) / 2);
            int borderX             = leftBoundary;
            int borderYTop          = centerY;
            int borderYBottom       = centerY;      

            while (true)
            {
                points.Add(new Point(borderX, borderYTop));
                points.Add(new Point(borderX, borderYBottom));

                borderX ++;

                if (borderX == xPointMidpoint)
                { break; }

                borderYTop --;
                borderYBottom ++;
            }

            // Draw the black arrow first.
            Point [] linePoints             = (Point[])points.ToArray(typeof(Point));
            GraphicsPath arrowBorderPath    = new GraphicsPath();
            arrowBorderPath.AddLines(linePoints);

            Pen arrowBorderPen               = new Pen(SystemInformation.HighContrast ? Color.White : Color.Black);
            try
            {
                e.Graphics.DrawPath(arrowBorderPen, arrowBorderPath);

                // Draw the potential accent line
                if (accent)
                {
                    arrowBorderPath = new GraphicsPath();
                    points.Clear();

                    int arrowWidth  = borderYBottom - borderYTop;
                    int thickness   = GetArrowAccentThickness(arrowWidth);
                    int addition    = thickness + 1;
                    // The accent is drawn to the right of the widest edge, which here is where the
                    // loop ended.
                    borderX         += addition;

                    for (int i = 0; i < thickness; i++)
                    {
                        points.Add(new Point(borderX, borderYTop));
                        points.Add(new Point(borderX, borderYBottom));

                        borderX ++;
                    }

                    linePoints      = (Point[])points.ToArray(typeof(Point));
                    arrowBorderPath.AddLines(linePoints);
                    e.Graphics.DrawPath(arrowBorderPen, arrowBorderPath);
                }
            }
            finally
            { arrowBorderPen.Dispose(); }
        }

        /// <summary>
        /// Draws the normal background for the control
        /// </summary>
        /// <param name="e"></param>
        private void DrawNormalBackground(PaintEventArgs e)
        {
            if (e == null) return;

            if (SystemInformation.HighContrast)
            {
                // Width - 1 and Height - 1 keep the right and bottom border lines inside the
                // client area.
                Rectangle rectBorder = new Rectangle(0, 0, Width - 1, Height - 1);
                SolidBrush borderColorBrush = new SolidBrush(Enterprise.HomePage.ContentPaneBorderColor);
                Pen borderPen = new Pen(borderColorBrush, Enterprise.HomePage.ContentPaneBorderWidth);
                try
                {
                    e.Graphics.DrawRectangle(borderPen, rectBorder);
                }
                finally
                {
                    borderPen.Dispose();
                    borderColorBrush.Dispose();
                }
            }
            else
            {
                // Throws if the control has no parent.
                SolidBrush bgcolorBrush = new SolidBrush(Parent.BackColor);
                try
                {
                    e.Graphics.FillRectangle(bgcolorBrush, new Rectangle(0, 0, Width, Height));
                }
                finally
                {
                    bgcolorBrush.Dispose();
                }
            }
        }

        /// <summary>
        /// Draws the mouse over color for the control
        /// </summary>
        /// <param name="e"></param>
        private void DrawMouseOverBackground(PaintEventArgs e)
        {
            if (e == null) return;

            // These eight points form a rectangle with its corners cut off by two pixels. The top
            // inset is two rows, so the shape sits slightly below the top edge.
            Point P1 = new Point(0, 4);
            Point P2 = new Point(2, 2);
            Point P3 = new Point(Width - 3, 2);
            Point P4 = new Point(Width - 1, 4);
            Point P5 = new Point(Width - 1, Height - 5);
            Point P6 = new Point(Width - 3, Height - 3);
            Point P7 = new Point(2, Height - 3);
            Point P8 = new Point(0, Height - 5);
            Point[] hlPoints = { P1, P2, P3, P4, P5, P6, P7, P8 };

            Rectangle rect      = new Rectangle(0, 2, Width - 3, Height - 3);
            SolidBrush brush    = new SolidBrush(Enterprise.SymDropDownButton.MouseOverOutlineColor);
            Pen pen             = new Pen(brush);
            LinearGradientBrush mouseOverBrush
                                = new LinearGradientBrush(rect, Enterprise.SymDropDownButton.MouseOverGradientBeginColor, Enterprise.SymDropDownButton.MouseOverGradientEndColor, LinearGradientMode.Vertical);

            try
            {
                // The fill is painted after the outline and covers its inner half.
                e.Graphics.DrawPolygon(pen, hlPoints);
                e.Graphics.FillPolygon(mouseOverBrush, hlPoints);
            }
            finally
            {
                pen.Dispose();
                brush.Dispose();
                mouseOverBrush.Dispose();
            }
        }

        /// <summary>
        /// Placeholder for highlighting the border for a mouse over state
        /// </summary>
        /// <param name="e"></param>
        private void DrawMouseOverBorder(PaintEventArgs e) 
        {

        }

        /// <summary>
        /// Create a region for the button
        /// </summary>
        private void CreateRegion()
        {
            // A two-point path has no area, so the region made from it covers nothing.
            Point[] pts         = { new Point(0, 0), new Point(Width, Height) };
            GraphicsPath path   = new GraphicsPath();
            path.AddLines(pts);
            Region              = new Region(path);
        }

        /// <summary>
        /// Gets the arrow accent thickness.
        /// </summary>
        /// <param name="arrowHeight">Height of the arrow.</param>
        /// <returns></returns>
        private int GetArrowAccentThickness(int arrowHeight)
        {
            // Accent thickness steps up with arrow size. For example, an arrow 8 rows high gets 2,
            // and one 16 rows high gets 5. The largest value is 8.
            if (arrowHeight <= 8 )
            { return 2; }
            if (arrowHeight <= 12)
            { return 3; }
            if (arrowHeight <= 15)
            { return 4; }
            if (arrowHeight <= 20)
            { return 5; }
            if (arrowHeight <= 25)
            { return 6; }
            if (arrowHeight <= 30)
            { return 7; }
            
            return 8;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// Handle any afterward events after the control has been created
        /// </summary>
        protected override void OnCreateControl()
        {
            base.OnCreateControl();
            // Visibility is checked here because Text and the menu may already be set before the
            // handle exists.
            ToggleVisibility();

            // Handle any scaling it needs for high contrast mode 
            if (SystemInformation.HighContrast && !highContrastScaled)
            { Size = new Size((int)(Width * Enterprise.AccessibleScale), (int)(Height * Enterprise.AccessibleScale)); highContrastScaled = true; }
        }

        /// <summary>
        /// When assigning a ContextMenu or ContextMenuStrip to the control, we need to assign the MenuClosedEvent
        /// for the purposes of handling the button's MouseOver state.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnContextMenuStripChanged(EventArgs e)
        {
            AssignMenuCloseEventHandler();
            ToggleVisibility();

            // Only the legacy ContextMenu is touched here. The menu-close handler is attached only
            // for ContextMenuStrip.
            if (ContextMenu != null)
                ContextMenu.RightToLeft = RightToLeft.Inherit;
        }

        /// <summary>
        /// Raised when a mouse click has been detected.
        /// </summary>
        /// <param name="e">MouseEventArgs</param>
        protected override void OnMouseClick(MouseEventArgs e)
        { HandleMouseClickEvent(); }

        /// <summary>
        /// Raised when a mouse enters the control area
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            HandleEnterEvent();
            base.OnMouseEnter(e);
        }

        /// <summary>
        /// When the mouse leaves the control area, we want to turn off the MouseOver state.
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            HandleLeaveEvent();
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// If entering, turn on MouseOver state
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            // Keyboard focus uses the same path as mouse hover, so a focused button shows the
            // hover state.
            HandleEnterEvent();
        }

        /// <summary>
        /// When leaving, turn off MouseOver state
        /// </summary>
        /// <param name="e">EventArgs</param>
        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            HandleLeaveEvent();
        }

        /// <summary>
        /// We need to OnKeyUp so as to necessitate having the function fire the MouseClick event
        /// in the case a user doesn't actually click on the control.
        /// </summary>
        /// <param name="kevent">KeyEventArgs</param>
        protected override void OnKeyUp(KeyEventArgs kevent)
        {
            // Space and Return open the menu on key release. The base handler runs as well.
            if (kevent.KeyCode == Keys.Space || kevent.KeyCode == Keys.Return)
            { HandleMouseClickEvent(); }
            base.OnKeyUp(kevent);
        }

        /// <summary>
        /// Assigns the appropriate horizontal alignment for the Text depending on the RightToLeft value
        /// </summary>
        /// <param name="e"></param>
        protected override void OnRightToLeftChanged(EventArgs e)
        {
            base.OnRightToLeftChanged(e);

            // Toggle the text alignment
            TextAlign = RightToLeft == RightToLeft.Yes
                      ? TextAlign == ContentAlignment.MiddleLeft ? ContentAlignment.MiddleRight : TextAlign
                      : TextAlign == ContentAlignment.MiddleRight ? ContentAlignment.MiddleLeft : TextAlign;
        }

        /// <summary>
        /// Whenever the control's Text property changes, we need to make it visible (even though it doesn't have an associated menu)
        /// and remove the placeholder image (downward arrow), and toggle it back when the Text is empty to draw the downward arrow
        /// in its place.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Handle making the control visible even w/o a ContextMenu and image removal
            ToggleVisibility();
            // The arrow image is shown only when there is no caption. With a caption, the image is
            // removed.
            if (!string.IsNullOrEmpty(Text))
                Image = null;
            else
            { Image = Properties.Resources.pelvetroDropDownArrow; }

            // Handle OnTextChangedEvent at the base level
            base.OnTextChanged(e);
        }

        /// <summary>
        /// This is used for when the user has closed the menu.  If the user closes the separate menu, then we need to deactivate
        /// the MouseOver state.  The user can have had the menu open already and now is wanting to close it, either by moving the
        /// mouse away from the btn or pressing Escape key, etc.
        /// </summary>
        /// <param name="sender">Object that fired this event</param>
        /// <param name="e">ToolStripDropDownClosedEventArgs</param>
        private void HandledClosedMenuEvent(object sender, ToolStripDropDownClosedEventArgs e)
        {
            // While the menu is open the hover state is kept even after a mouse leave. It is
            // settled here from where the pointer was last seen.
            state = mouseInsideButton ? States.MouseOver : States.Normal;
            Invalidate();
        }

        /// <summary>
        /// If user entered the control, then assume user is wanting to shoe the menu
        /// </summary>
        private void HandleEnterEvent()
        {
            mouseInsideButton = true;
            state = States.MouseOver;
        }

        /// <summary>
        /// If user left the control, assume it's just doing some type of mouseover event, but nothing else, so
        /// the state should be changed accordingly.
        /// </summary>
        private void HandleLeaveEvent()
        {
            mouseInsideButton = false;
            // With no strip assigned, state is never reset to Normal here.
            if (ContextMenuStrip != null && !ContextMenuStrip.Visible)
            { state = States.Normal; }
        }

        /// <summary>
        /// Fires whenever the button has been clicked on.  We need to go ahead and set the stage for showing the ContextMenu
        /// as well as manipulating the state for the purposes of painting.
        /// </summary>
        private void HandleMouseClickEvent()
        {
            mouseInsideButton = true;

            if (ContextMenuStrip != null)
            { ContextMenuStrip.Show(this, new Point(Width - ContextMenuStrip.Width, Height)); }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the 'mouseover' color
        /// </summary>
        [Category("Appearance"), Description("Determines which color to use to paint the background when mousing over the button.")]
        public Color MouseOverColor
        {
            get { return mouseOverColor; }
            set { mouseOverColor = value; }
        }

        /// <summary>
        /// Gets or sets the arrow direction
        /// </summary>
        [Category("Arrow"), Description("The direction in which the arrow will point.")]
        public Direction ArrowDirection
        {
            get { return direction; }
            set 
            { 
                direction = value; 
                Invalidate();
            }
        }

        /// <summary>
        /// Gets or sets whether the arrow displays accent line
        /// </summary>
        [Category("Arrow"), Description("Determines whether arrow will display an accented line above.")]
        public bool ArrowAccent
        {
            get { return accent; }
            set 
            {
                accent = value; 
                Invalidate();
            }
        }

        #endregion
    }
}
