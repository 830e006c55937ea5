using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace MIBELIX.UIControl {
    /// <summary>
    /// With Appearance.Button it draws as a toggle. Checking one radio button unchecks its siblings
    /// in the same parent, so only one tab button stays checked.
    /// </summary>
    public class CustomButton : RadioButton {
        private bool isMouseOver = false;
        private string buttonTitle = string.Empty;

        public CustomButton() {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            FlatStyle = FlatStyle.Flat;
            FlatAppearance.BorderSize = 0;
            FlatAppearance.MouseOverBackColor = Color.White;
            FlatAppearance.MouseDownBackColor = Color.White;
            FlatAppearance.CheckedBackColor = Color.White;    
            Font = new Font("Microsoft Sans Serif", 10, System.Drawing.FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            
            Appearance = Appearance.Button;
            TextAlign = ContentAlignment.MiddleCenter;

            Height = 25; //This is the height reported in photoshop, it does not include the 3 pixels used by 3d border
            Width = 200; //arbitrary number - will dock and then resize

            BackgroundImage = Properties.Resources.HighlanderNavigationBar;
        }

        public string Title {
            get {
                return buttonTitle;
            }
            set {
                buttonTitle = value;
            }
        }
        
        /// <summary>
        /// Hover without a press gets the highlight gradient. A press (Capture) or the checked
        /// state gets the flat light fill. Otherwise only the base paint shows.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);
            if (isMouseOver) {
                if (this.Capture) {
                    DrawCustomButton(e.Graphics, false);
                }
                else {
                    DrawCustomButton(e.Graphics, true);
                }
            } else if (this.Checked) {
                DrawCustomButton(e.Graphics, false);
            }

            SizeF size = e.Graphics.MeasureString(Title, Font);
            Point point = new Point();
            // Centers Title rather than Text. For width 200, height 25 and a 80 x 16 string: X =
            // 100 - 40 = 60, Y = 12 - 8 = 4.
            point.X = (int)(this.Width / 2 - size.Width / 2);
            point.Y = this.Height / 2 - (int)size.Height / 2;

            // Black marks the checked tab and gray marks the others.
            if (Checked)
                e.Graphics.DrawString(Title, Font, new SolidBrush(Color.Black), point);
            else
                e.Graphics.DrawString(Title, Font, new SolidBrush(Color.Gray), point);
        }

        // The region is rebuilt whenever the size changes, so the Height and Width set in the
        // constructor (200 x 25, both unlike the default size) build it there.
        protected override void OnSizeChanged(EventArgs e) {
            base.OnSizeChanged(e);
            // The open outline is closed for the region only (filling closes it anyway); Mono's
            // GDI+ makes an empty region from an open path, which hid the button.
            GraphicsPath regionPath = GetPath();
            regionPath.CloseFigure();
            Region = new Region(regionPath);
        }

        //Reset the mouse over flag
        protected override void OnMouseLeave(EventArgs eventargs) {
            base.OnMouseLeave(eventargs);
            isMouseOver = false;
        }

        //Set the mouse over flag
        protected override void OnMouseEnter(EventArgs eventargs) {
            base.OnMouseEnter(eventargs);
            // OnPaint reads this flag to choose the highlight.
            isMouseOver = true;
        }

        protected void DrawCustomButton(Graphics graphics, bool bHighlight) {
            GraphicsPath buttonPath = GetPath();
            Color topColor = new Color(), bottomColor = new Color();

            if (bHighlight) {
                topColor = Color.FromArgb(203, 208, 215);
                bottomColor = Color.FromArgb(229, 234, 240);
            } else {
                bottomColor = Color.FromArgb(247, 247, 247);
                topColor = Color.FromArgb(247, 247, 247);
            }

            // The gradient runs vertically from the top edge to the bottom edge of the button.
            Brush b = new LinearGradientBrush(new Point(0, 0),
                      new Point(0, this.Height),
                      topColor, bottomColor);

            graphics.SmoothingMode = SmoothingMode.HighQuality;
            graphics.FillPath(b, buttonPath);

            Pen p = new Pen(new LinearGradientBrush(new Point(0, 0),
                                                    new Point(0, 1),
                                                    Color.White, Color.Gray));
            graphics.DrawPath(p, buttonPath);
        }

        /// <summary>
        /// Only the left, top and right edges are traced, so no bottom line is drawn.
        /// </summary>
        private GraphicsPath GetPath() {
            GraphicsPath buttonPath = new GraphicsPath();
            buttonPath.AddLine(0, this.Height, 0, 0);
            buttonPath.AddLine(0, 0, this.Width, 0);
            buttonPath.AddLine(this.Width, 0, this.Width, this.Height);
            return buttonPath;
        }

    } //end class
} //end namespace
