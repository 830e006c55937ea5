namespace MIBELIX.UIControl
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing.Imaging;
    using System.ComponentModel.Design;
    using System.Drawing.Drawing2D;

    /// <summary>
    /// Custom drawn Split button control.
    /// </summary>
    [Description("Custom Drawn Split Button")]
    public class ComboButton : System.Windows.Forms.Button
    {
        #region Private Fields

        /// <summary>
        /// Captured mouse position
        /// </summary>
        protected Point ptMousePosition;

        /// <summary>
        /// Record the state of the mouse
        /// </summary>
        protected bool mousePressed;

        /// <summary>
        /// Record the state of the mouse
        /// </summary>
        protected bool mouseOver;

        /// <summary>
        /// Image for the control when there is not mouse interaction
        /// </summary>
        protected Image imgLeft;

        /// <summary>
        /// Image for the control when there is not mouse interaction
        /// </summary>
        protected Image imgFill;

        /// <summary>
        /// Image for the control when there is not mouse interaction
        /// </summary>
        protected Image imgRight;

        /// <summary>
        /// Image for the control when it is the default button
        /// </summary>
        protected Image defaultLeft;

        /// <summary>
        /// Image for the control when it is the default button
        /// </summary>
       protected Image defaultFill;

        /// <summary>
        /// Image for the control when it is the default button
        /// </summary>
        protected Image defaultRight;

        /// <summary>
        /// Image for the right part of the default button when pressed
        /// </summary>
        protected Image pressedRight;

        /// <summary>
        /// Drawing rectangle
        /// </summary>
        protected Rectangle rcLeft;

        /// <summary>
        /// Drawing rectangle
        /// </summary>
        protected Rectangle rcRight;

        /// <summary>
        /// Image attributes
        /// </summary>
        protected ImageAttributes iaNormal;

        /// <summary>
        /// Image attributes
        /// </summary>
        protected ImageAttributes iaHighlight;

        /// <summary>
        /// Image attributes
        /// </summary>
        protected ImageAttributes iaDisabled;

        /// <summary>
        /// ColorMatrix applied to images
        /// </summary>
        protected ColorMatrix cmNormal;

        /// <summary>
        /// ColorMatrix applied to images
        /// </summary>
        protected ColorMatrix cmHighlight;

        /// <summary>
        /// ColorMatrix applied to images
        /// </summary>
        protected ColorMatrix cmDisabled;

        /// <summary>
        /// Boolean value recording whether the drop down menu was shown
        /// </summary>
        protected bool _bDropDown = false;

        /// <summary>
        /// Temporary storage for context menu.
        /// </summary>
        protected ContextMenuStrip _contextMenuStrip;

        #endregion Private Fields

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <b>ComboButton</b> class.
        /// </summary>
        public ComboButton()
        {
            InitializeComponent();
            // Force this button to look at all mouse clicks.
            SetStyle(ControlStyles.StandardClick, true);
        }

        #endregion Constructor

        #region Eventhandlers

        /// <summary>
        /// Retrieves the state of the drop down.
        /// </summary>
        public bool DropDownVisible
        {
            get
            {
                return _bDropDown;
            }
        }

        /// <summary>
        /// State of the mouse.
        /// </summary>
        public bool MousePressed
        {
            get
            {
                return mousePressed;
            }
        }

        #endregion Eventhandlers

        #region Properties

        /// <summary>
        /// Holds the size to label value.
        /// </summary>
        protected bool sizeToLabel = true;

        /// <summary>
        /// Determine the width of the control by the length of the text.
        /// </summary>
        [Description("Determines wheter the button should automatically size to fit the layout"),
        Category("Layout"),
        DefaultValue(true)]
        public bool SizeToLabel
        {
            get { return sizeToLabel; }
            set
            {
                sizeToLabel = value;
                // Raising the text-changed path re-runs the width measurement below, whatever
                // value sizeToLabel now holds.
                OnTextChanged(EventArgs.Empty);
            }
        }

        /// <summary>
        /// Default size of the control.
        /// </summary>
        protected override Size DefaultSize
        {
            get
            {
                return new Size(ButtonDefaultWidth, ButtonHeight);
            }
        }

        /// <summary>
        /// Represents the width of the button.
        /// </summary>
        [Category("Layout"),
        Browsable(true)]
        public new int Width
        {
            get { return base.Width; }
            set { base.Width = value; }
        }

        /// <summary>
        /// Represents the height of the button.
        /// </summary>
        [Category("Layout"),
        Browsable(true)]
        public new int Height
        {
            get { return base.Height; }
            set { base.Height = value; }
        }

        #endregion Properties

        #region Private Methods

        /// <summary>
        /// Initialize the components.
        /// </summary>
        private void InitializeComponent()
        {
        }

        /// <summary>
        /// Called when the control is created.
        /// </summary>
        protected override void OnCreateControl()
        {
            // A text set before creation has loaded the images already.
            if (imgLeft == null)
                LoadImages();
            InitializeGraphics();
        }

        /// <summary>
        /// Called when text is changed in the combo button.
        /// </summary>
        /// <param name="e">Event arguments.</param>
        protected override void OnTextChanged(EventArgs e)
        {
            // Needs imgLeft and imgRight; they are loaded here if the control is not created yet.
            if (imgLeft == null)
                LoadImages();
            Graphics gTextLength = this.CreateGraphics();
            SizeF sizeText = gTextLength.MeasureString(Text, this.Font);
            // The minimum width is the two end images plus the measured text. For example, a 10 px
            // left image, 50 px of text and a 20 px right image give 80.
            int iArea = imgLeft.Width + (int)sizeText.Width + imgRight.Width;
            // The control only ever grows here. Shorter text never shrinks a wider button.
            if (sizeToLabel && iArea > Width)
                Width = iArea;
            gTextLength.Dispose();
            this.Invalidate();
            this.Update();
            base.OnTextChanged(e);
        }

        /// <summary>
        /// Called when painting.
        /// </summary>
        /// <param name="e"><see cref="PaintEventArgs"/> for this drawing.</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            // Clearing to the parent's colour makes any pixels the images leave uncovered match
            // the surroundings. This needs a non-null Parent.
            g.Clear(this.Parent.BackColor);
            Draw(g);
        }

        /// <summary>
        /// Called when the control is pressed.
        /// </summary>
        /// <param name="mevent"><see cref="MouseEventArgs"/> for this event.</param>
        protected override void OnMouseDown(MouseEventArgs mevent)
        {
            base.OnMouseDown(mevent);

            // Reset on every press. It only becomes true again when a menu is actually shown
            // below.
            _bDropDown = false;
            if (MouseButtons.Left == mevent.Button)
            {
                mousePressed = true;
                ptMousePosition.X = mevent.X;
                ptMousePosition.Y = mevent.Y;
                // On a left mouse down check if the mouse is over the dropdown arrow and if there is a menu.
                if (mevent.X > Width - imgRight.Width)
                {
                    // Attemt to find the menu
                    if (ContextMenuStrip == null)
                        ContextMenuStrip = _contextMenuStrip;
                    // A missing or empty menu shows nothing, and the press is treated like a
                    // normal click.
                    if (ContextMenuStrip != null && ContextMenuStrip.Items.Count > 0)
                    {
                        // Height - 1 places the menu's top-left corner at the button's left edge,
                        // one pixel above the bottom edge.
                        ContextMenuStrip.Show(this, new Point(0, Height - 1));
                        _bDropDown = true;
                        // mousePressed stays true after the menu opens, so the pressed look
                        // persists until mouse-up or Escape.
                        return;
                    }
                }
            }
            // On right mouse down hide any menu
            else if (ContextMenuStrip != null)
            {
                // Removing the menu stops a right click from opening it. It is kept in
                // _contextMenuStrip so the next left press on the arrow can restore it.
                _contextMenuStrip = ContextMenuStrip;
                ContextMenuStrip = null;
            }
        }

        /// <summary>
        /// Called when the control is moved
        /// </summary>
        /// <param name="mevent"><see cref="MouseEventArgs"/> for this event.</param>
        protected override void OnMouseMove(MouseEventArgs mevent)
        {
            base.OnMouseMove(mevent);
            // record the mouse position if the left button is held
            if (mousePressed && (MouseButtons.Left & mevent.Button) != 0)
            {
                ptMousePosition.X = mevent.X;
                ptMousePosition.Y = mevent.Y;
            }
        }

        /// <summary>
        /// Called when a left mouse button release happens.
        /// </summary>
        /// <param name="mevent"><see cref="MouseEventArgs"/> for this event.</param>
        protected override void OnMouseUp(MouseEventArgs mevent)
        {
            base.OnMouseUp(mevent);
            // record the mouse button is no longer down.
            if (mousePressed)
            {
                // Repaint at once so the pressed look clears on release.
                mousePressed = false;
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// Called when the mouse enters the control.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/> for this event.</param>
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            // record mouse is over the control
            mouseOver = true;
        }

        /// <summary>
        /// Called when the mouse leaves the control.
        /// </summary>
        /// <param name="e"><see cref="EventArgs"/> for this event.</param>
        protected override void OnMouseLeave(EventArgs e)
        {
            // record mouse is no longer over the control
            mouseOver = false;
            base.OnMouseLeave(e);
        }

        /// <summary>
        /// Called when there is a key press.
        /// Check for if the escape key is pressed when the mouse buton is pressed.
        /// </summary>
        /// <param name="e"><see cref="KeyPressEventArgs"/> for this event.</param>
        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            // Check for escape pressed while mouse button pressed
            if (mousePressed && e.KeyChar == (char)Keys.Escape)
            {
                mousePressed = false;
                Invalidate();
                Update();
            }
        }

        /// <summary>
        /// Loads the images needed for the control.
        /// </summary>
        protected virtual void LoadImages()
        {

            // Each resource is copied into its own Bitmap. The RotateFlip calls in DrawButtonState
            // then change these copies rather than the resource objects.
            imgLeft = new Bitmap(UIControl.Properties.Resources.OrangeButtonLeft);
            imgRight = new Bitmap(UIControl.Properties.Resources.OrangeComboButtonRight);
            imgFill = new Bitmap(UIControl.Properties.Resources.OrangeButtonFill);
            defaultLeft = new Bitmap(UIControl.Properties.Resources.DefaultOrangeButtonLeft);
            defaultRight = new Bitmap(UIControl.Properties.Resources.DefaultOrangeComboButtonRight);
            defaultFill = new Bitmap(UIControl.Properties.Resources.DefaultOrangeButtonFill);
            pressedRight = new Bitmap(UIControl.Properties.Resources.DefaultPressedOrangeComboButtonRight);

        }

        /// <summary>
        /// Initialises all the control graphics attributes.
        /// </summary>
        protected virtual void InitializeGraphics()
        {
            // Both rectangles start at the origin. rcRight.X is moved to the right edge on every
            // draw.
            rcLeft = new Rectangle(0, 0, imgLeft.Width, imgLeft.Height);
            rcRight = new Rectangle(0, 0, imgRight.Width, imgRight.Height);

            // Setup the attributes and color matrices
            // The normal state
            cmNormal = new ColorMatrix();
            // This matrix differs from the identity only at Matrix44.
            cmNormal.Matrix44 = 0.5f;

            iaNormal = new ImageAttributes();
            iaNormal.SetColorMatrix(cmNormal, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            // The attribute for highlighting.

            cmHighlight = new ColorMatrix();

            // A default ColorMatrix is the identity, so the hover look draws the images unchanged.
            iaHighlight = new ImageAttributes();
            iaHighlight.SetColorMatrix(cmHighlight, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            // The attribute and color matrix for disabling the button.
            cmDisabled = new ColorMatrix();
            // Each output colour channel becomes the average of the input R, G and B. For example,
            // (90, 150, 210) becomes (150, 150, 150).
            cmDisabled.Matrix00 = 1f / 3f;
            cmDisabled.Matrix01 = 1f / 3f;
            cmDisabled.Matrix02 = 1f / 3f;
            cmDisabled.Matrix10 = 1f / 3f;
            cmDisabled.Matrix11 = 1f / 3f;
            cmDisabled.Matrix12 = 1f / 3f;
            cmDisabled.Matrix20 = 1f / 3f;
            cmDisabled.Matrix21 = 1f / 3f;
            cmDisabled.Matrix22 = 1f / 3f;
            // Halves alpha, so an opaque pixel (255) is drawn at about 127.
            cmDisabled.Matrix33 = 0.5f;

            iaDisabled = new ImageAttributes();
            iaDisabled.SetColorMatrix(cmDisabled, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
        }

        /// <summary>
        /// Complete draw of control.
        /// </summary>
        /// <param name="g"><see cref="Graphics"/>.</param>
        protected virtual void Draw(Graphics g)
        {
            DrawButton(g);
            DrawText(g);
        }

        /// <summary>
        /// Drawing of the button background.
        /// </summary>
        /// <param name="g"><see cref="Graphics"/>.</param>
        protected virtual void DrawButton(Graphics g)
        {
            // Anchors the arrow image to the right edge. A width of 80 with a 20 px arrow image
            // gives X = 60.
            rcRight.X = Width - imgRight.Width;
            if (Enabled)
            {
                if (mousePressed)
                {
                    // The pressed look is drawn only while the tracked pointer is inside the
                    // control. Dragging out while held shows the unpressed image with normal
                    // attributes.
                    if (ClientRectangle.Contains(ptMousePosition.X, ptMousePosition.Y))
                        DrawButtonState(g, iaNormal, true);
                    else
                        DrawButtonState(g, iaNormal, false);
                }
                else if (mouseOver)
                {
                    DrawButtonState(g, iaHighlight, false);
                }
                else
                {
                    DrawButtonState(g, iaNormal, false);
                }
            }
            else
            {
                DrawButtonState(g, iaDisabled, false);
            }
        }

        /// <summary>
        /// Drawing of the actual button.
        /// </summary>
        /// <param name="g"><see cref="Graphics"/>.</param>
        /// <param name="ia"><see cref="ImageAttributes"/>.</param>
        /// <param name="isClicked"><see cref="bool"/> for whether the button is being clicked.</param>
        protected virtual void DrawButtonState(Graphics g, ImageAttributes ia, bool isClicked)
        {
            if (IsDefault)
            {
                TextureBrush tb;
                if (isClicked)
                {
                    // RotateFlip changes the stored bitmap itself, not a copy, so each flip is
                    // undone after drawing.
                    defaultLeft.RotateFlip(RotateFlipType.Rotate180FlipX);
                    g.DrawImage(defaultLeft, rcLeft, 0, 0, defaultLeft.Width, defaultLeft.Height, GraphicsUnit.Pixel, ia);
                    defaultLeft.RotateFlip(RotateFlipType.Rotate180FlipX);
                    g.DrawImage(pressedRight, rcRight, 0, 0, defaultRight.Width, pressedRight.Height, GraphicsUnit.Pixel, ia);
                    defaultFill.RotateFlip(RotateFlipType.Rotate180FlipX);
                    tb = new TextureBrush(defaultFill, new Rectangle(0, 0, defaultFill.Width, defaultFill.Height), ia);
                }
                else
                {
                    g.DrawImage(defaultLeft, rcLeft, 0, 0, imgLeft.Width, defaultLeft.Height, GraphicsUnit.Pixel, ia);
                    g.DrawImage(defaultRight, rcRight, 0, 0, imgRight.Width, defaultRight.Height, GraphicsUnit.Pixel, ia);
                    tb = new TextureBrush(defaultFill, new Rectangle(0, 0, defaultFill.Width, imgFill.Height), ia);

                }
                tb.WrapMode = WrapMode.Tile;
                // The fill tiles the gap between the end images. With 80 wide, 10 left and 20
                // right, it covers 50 px starting at X = 10.
                g.FillRectangle(tb, imgLeft.Width, 0, Width - (imgLeft.Width + imgRight.Width), imgFill.Height);
                tb.Dispose();
                if (isClicked)
                    defaultFill.RotateFlip(RotateFlipType.Rotate180FlipX);
            }
            else
            {
                if (isClicked)
                {
                    // The pressed look flips the stored images in place before drawing them.
                    imgLeft.RotateFlip(RotateFlipType.Rotate180FlipX);
                    g.DrawImage(imgLeft, rcLeft, 0, 0, imgLeft.Width, imgLeft.Height, GraphicsUnit.Pixel, ia);
                    imgLeft.RotateFlip(RotateFlipType.Rotate180FlipX);
                    imgRight.RotateFlip(RotateFlipType.Rotate180FlipX);
                    g.DrawImage(imgRight, rcRight, 0, 0, imgRight.Width, imgRight.Height, GraphicsUnit.Pixel, ia);
                    imgRight.RotateFlip(RotateFlipType.Rotate180FlipX);
                    imgFill.RotateFlip(RotateFlipType.Rotate180FlipX);
                    TextureBrush tb = new TextureBrush(imgFill, new Rectangle(0, 0, imgFill.Width, imgFill.Height), ia);
                    tb.WrapMode = WrapMode.Tile;
                    g.FillRectangle(tb, imgLeft.Width, 0, Width - (imgLeft.Width + imgRight.Width), imgFill.Height);
                    tb.Dispose();
                    imgFill.RotateFlip(RotateFlipType.Rotate180FlipX);
                }
                else
                {
                    g.DrawImage(imgLeft, rcLeft, 0, 0, imgLeft.Width, imgLeft.Height, GraphicsUnit.Pixel, ia);
                    g.DrawImage(imgRight, rcRight, 0, 0, imgRight.Width, imgRight.Height, GraphicsUnit.Pixel, ia);
                    TextureBrush tb = new TextureBrush(imgFill, new Rectangle(0, 0, imgFill.Width, imgFill.Height), ia);
                    tb.WrapMode = WrapMode.Tile;
                    g.FillRectangle(tb, imgLeft.Width, 0, Width - (imgLeft.Width + imgRight.Width), imgFill.Height);
                    tb.Dispose();
                }
            }
        }

        /// <summary>
        /// Drawing of the text.
        /// </summary>
        /// <param name="g"><see cref="Graphics"/>.</param>
        protected virtual void DrawText(Graphics g)
        {
            // The right 20 px are left out of the text area, so centred text stays clear of the
            // arrow part.
            RectangleF rcText = new RectangleF(0, 0, Width - 20, Height - ButtonShadowOffset);
            int dist = 1;
            StringFormat sFormat = new StringFormat();
            sFormat.Alignment = StringAlignment.Center;
            sFormat.LineAlignment = StringAlignment.Center;
            // The gray copy is drawn one pixel lower first, and the black text is drawn over it at
            // the original position, giving a drop shadow.
            rcText.Offset(0, dist);
            SolidBrush sbrush = new SolidBrush(Color.Gray);
            g.DrawString(Text, Font, sbrush, rcText, sFormat);
            sbrush.Dispose();
            rcText.Offset(0, -dist);
            sbrush = new SolidBrush(Color.Black);
            g.DrawString(Text, Font, sbrush, rcText, sFormat);
            sbrush.Dispose();
        }

        /// <summary>
        /// Detect whether we are in design mode.
        /// </summary>
        /// <returns>True if design mode false otherwise.</returns>
        protected virtual bool DesignModeDetected()
        {
            // An IDesignerHost service is found only when the control is sited in a designer.
            return ((this.GetService(typeof(IDesignerHost)) as IDesignerHost)
                != null);
        }

        #endregion Private Methods

        #region Constants

        /// <summary>
        /// Default width
        /// </summary>
        protected static int ButtonDefaultWidth = 80;

        /// <summary>
        /// Default height
        /// </summary>
        protected static int ButtonHeight = 22;

        /// <summary>
        /// Default shadow offset
        /// </summary>
        protected static int ButtonShadowOffset = 0;

        #endregion Constants

    }
}
