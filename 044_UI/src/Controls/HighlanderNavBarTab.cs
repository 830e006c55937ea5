/*
 * Draws a clickable navigation tab with an icon above centred text, and swaps background images
 * for the normal, hover and checked states. A left mouse click, or Return or Space while focused,
 * sets Checked to true. That setter first raises CheckedChanging so handlers can cancel, then
 * swaps the background, repaints and raises CheckedChanged. Gaining and losing focus toggles
 * Active, which adds a dotted focus rectangle, and hover selects between the disabled and normal
 * icons. Setting TabText measures the text to widen the tab when the text would not fit the
 * default width.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Drawing2D;
using UI.Themes;

namespace UI.Controls {
    public class HighlanderNavBarTab : UserControl {
        #region Fields

        /// <summary>
        /// Copied to rightSeparator.Visible by the constructor and by the ShowRightSeparator
        /// setter; it starts false, so the right divider is hidden by default.
        /// </summary>
        bool showRightSeparator = false;
        bool isChecked = false;
        bool isActive = false;
        bool isMouseOver = false;

        /// <summary>
        /// Starts as an empty string; the parameterless constructor never sets TabText, so this is
        /// the text OnPaint draws for such tabs.
        /// </summary>
        string tabText = String.Empty;
        Image tabIcon = null;
        /// <summary>
        /// Optional; drawn instead of tabIcon only while the tab is not hovered, not focused and
        /// not checked, and ignored when null.
        /// </summary>
        Image tabIconDisabled = null;

        /// <summary>
        /// Inset in pixels of the dotted focus rectangle from every edge; at the default 70x50 size
        /// this gives a 60x40 rectangle at (5,5).
        /// </summary>
        private const int SELECTION_MARGIN = 5;
        private static readonly Point SELECTION_RECTANGLE_LOCATION = new Point(
            HighlanderNavBarTab.SELECTION_MARGIN,
            HighlanderNavBarTab.SELECTION_MARGIN);

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.PictureBox leftSeparator;
        private System.Windows.Forms.PictureBox rightSeparator;

        #endregion

        #region Constructors

        public HighlanderNavBarTab()
            : base() {
            // This call is required by the Windows Form Designer.
            this.InitializeComponent();
            // Matches the designer-created separator to the field default, so the right divider
            // starts hidden while the left divider stays visible.
            this.rightSeparator.Visible = this.showRightSeparator;
        }
        //---------------------------------------------------------------------
        public HighlanderNavBarTab(Image icon, string text)
            : this() {
            // Icons are written straight to the fields, but the text goes through the TabText
            // setter so that SetTabWidth can widen the tab for long text.
            this.tabIcon = icon;
            this.TabText = text;
        }
        //---------------------------------------------------------------------
        public HighlanderNavBarTab(Image icon, Image iconDisabled, string text)
            : this() {
            this.tabIcon = icon;
            this.tabIconDisabled = iconDisabled;
            this.TabText = text;
        }
        #endregion

        #region Properties

        public bool ShowRightSeparator {
            get {
                return this.showRightSeparator;
            }
            set {
                this.showRightSeparator = value;

                // Only toggles the docked divider's visibility; the width is not changed and no
                // repaint is requested.
                this.rightSeparator.Visible = this.showRightSeparator;
            }
        }
        //---------------------------------------------------------------------
        public bool Checked {
            get {
                return this.isChecked;
            }
            set {
                // Assigning the current value does nothing: no events fire and nothing repaints.
                if (this.isChecked != value) {
                    // The args start with Cancel set to false; any CheckedChanging handler may set
                    // it to true to veto the change.
                    TabCheckedChangingEventArgs ce = new TabCheckedChangingEventArgs(value);
                    this.OnCheckedChanging(ce);

                    // When the change is cancelled, the state and the background stay as they
                    // were, and CheckedChanged is not raised.
                    if (ce.Cancel == false) {
                        this.isChecked = value;

                        // The checked state picks the background directly, replacing any hover
                        // image set by MouseEnter.
                        if (this.isChecked)
                            this.BackgroundImage = UI.Properties.Resources.tile_tabselected;
                        else
                            this.BackgroundImage = UI.Properties.Resources.tile_tab;

                        // A repaint is needed because OnPaint switches the text between bold and
                        // regular and hides the focus rectangle on checked tabs.
                        this.Invalidate();

                        // Raised only after the new state is stored and the background is updated,
                        // so handlers see the final state.
                        this.OnCheckedChanged(EventArgs.Empty);
                    }
                }
            }
        }
        //---------------------------------------------------------------------
        public Image TabIcon {
            get {
                return this.tabIcon;
            }
            set {
                this.tabIcon = value;
            }
        }
        //---------------------------------------------------------------------
        public Image TabIconDisabled {
            get {
                return this.tabIconDisabled;
            }
            set {
                this.tabIconDisabled = value;
            }
        }
        //---------------------------------------------------------------------
        public string TabText {
            get {
                return this.tabText;
            }
            set {
                this.tabText = value;
                // The width is recomputed only here; later changes to Checked do not re-measure,
                // so the width reflects the font style in effect when the text was set.
                SetTabWidth();
            }
        }
        //---------------------------------------------------------------------
        [Category("Appearance"), Description("Does the Tab have the focus?")]
        public bool Active {
            get {
                return this.isActive;
            }
            set {
                // Guarded so that repeated Enter or Leave notifications do not cause extra
                // repaints.
                if (this.isActive != value) {
                    this.isActive = value;

                    this.Invalidate();
                }
            }
        }
        //---------------------------------------------------------------------
        public bool MouseOver {
            // Write-only; it records hover so that OnPaint can choose between the normal and the
            // disabled icon.
            set {
                if (this.isMouseOver != value) {
                    this.isMouseOver = value;

                    this.Invalidate();
                }
            }
        }
        #endregion

        #region Events

        public event TabCheckedChangingHandler CheckedChanging;
        protected virtual void OnCheckedChanging(TabCheckedChangingEventArgs e) {
            if (CheckedChanging != null)
                CheckedChanging(this, e);
        }
        //---------------------------------------------------------------------
        public event EventHandler CheckedChanged;
        protected virtual void OnCheckedChanged(EventArgs e) {
            if (CheckedChanged != null)
                CheckedChanged(this, e);
        }
        #endregion

        #region Event handlers

        private void Tab_Click(object sender, EventArgs e) {
            // Only mouse-originated clicks carry MouseEventArgs; for other click sources the cast
            // yields null and the click is ignored.
            MouseEventArgs me = e as MouseEventArgs;
            
            if (me != null) {
                if (me.Button == MouseButtons.Left) {
                    // Clicking only ever checks the tab; clicking a tab that is already checked
                    // does nothing, because the setter ignores an unchanged value.
                    this.Checked = true;
                }
            }
        }
        //---------------------------------------------------------------------
        private void HighlanderNavBarTab_MouseEnter(object sender, EventArgs e) {
            // Recorded before the background swap, so OnPaint shows the full-colour icon while the
            // mouse is over the tab.
            this.MouseOver = true;

            // Only change the tab to the "hover" image if the tab is not checked
            if(this.isChecked == false)
                this.BackgroundImage = UI.Properties.Resources.tile_tabhover;
        }
        //---------------------------------------------------------------------
        private void HighlanderNavBarTab_MouseLeave(object sender, EventArgs e) {
            this.MouseOver = false;

            // Only change the tab back to the normal image if the tab is not checked
            if(this.isChecked == false)
                this.BackgroundImage = UI.Properties.Resources.tile_tab;
        }
        //---------------------------------------------------------------------
        private void HighlanderNavBarTab_Enter(object sender, EventArgs e) {
            // Gaining focus turns on the dotted focus rectangle that OnPaint draws for unchecked
            // tabs.
            this.Active = true;
        }
        //---------------------------------------------------------------------
        private void HighlanderNavBarTab_Leave(object sender, EventArgs e) {
            this.Active = false;
        }
        //---------------------------------------------------------------------
        private void HighlanderNavBarTab_KeyUp(object sender, KeyEventArgs e) {
            // A tab can only be selected if it is currently active (has
            // focus) and if it has not yet been checked
            if (this.Active && this.Checked == false) {
                // Return and Space act like a left click on a focused tab; because this handles
                // KeyUp, the tab is checked when the key is released.
                if (e.KeyCode == Keys.Return || e.KeyCode == Keys.Space) {
                    this.Checked = true;
                }
            }
        }
        #endregion

        #region Methods

        private void SetTabWidth() {
            // Measuring needs a Graphics object for this control; the finally block disposes it
            // even if measuring throws.
            Graphics graphics = this.CreateGraphics();
            try {
                Font boldFont;

                // Chooses bold for checked tabs to match the font OnPaint uses, since bold text
                // measures wider.
                if (this.Checked) {
                    boldFont = new Font(Enterprise.FontFamily, 9, FontStyle.Bold);
                } else {
                    boldFont = new Font(Enterprise.FontFamily, 9, FontStyle.Regular);
                }

                // Adds 20 pixels of padding to the measured text width. For example, text
                // measuring 85.6 px truncates to 85 and gives 105, which exceeds 70 and becomes
                // the width; text measuring 40 px gives 60 and leaves the width unchanged.
                int textWidth = (int)(graphics.MeasureString(TabText, boldFont)).Width + 20;
                boldFont.Dispose();
                // The tab never shrinks here: a result of 70 or less leaves the current width,
                // which is 70 by default, in place.
                if (textWidth > 70) {
                    this.Width = textWidth;
                }
            }
            finally {
                graphics.Dispose();
            }
        }
        #endregion
        #region Drawing

        protected override void OnPaint(PaintEventArgs e) {
            base.OnPaint(e);

            Graphics graphics = e.Graphics;

            // The dotted focus cue shows only on a focused tab that is not checked.
            if (this.isActive == true && this.Checked == false) {
                // A half-transparent black pen, one pixel wide, set to draw dotted lines.
                Pen dashedPen = new Pen(Color.FromArgb(128, 0, 0, 0), 1);
                try {
                    dashedPen.DashStyle = DashStyle.Dot;

                    if (this.Checked == false) {
                        // At the default 70x50 size this is 60x40, so the rectangle spans from
                        // (5,5) to (65,45).
                        Size selectionRectSize = new Size(
                            this.Width - (HighlanderNavBarTab.SELECTION_MARGIN * 2),
                            this.Height - (HighlanderNavBarTab.SELECTION_MARGIN * 2));

                        Rectangle tabRect = new Rectangle(
                            HighlanderNavBarTab.SELECTION_RECTANGLE_LOCATION,
                            selectionRectSize);

                        graphics.DrawRectangle(dashedPen, tabRect);
                    } else {
                        graphics.DrawLines(
                            dashedPen, Enterprise.Tile.Core.RoundedPoints(this.Size));
                    }
                }
                finally {
                    dashedPen.Dispose();
                }
            }

            if (this.tabIcon != null) {
                // Centres a 32x32 icon horizontally, 3 px from the top; at a width of 70 it starts
                // at x = 19.
                Point iconLoc = new Point((this.Width - 32) / 2, 3);
                Rectangle iconRect = new Rectangle(iconLoc, new Size(32, 32));

                // The disabled image is used only when the tab is not hovered, not focused and not
                // checked, and a disabled image was supplied; otherwise the normal icon is drawn.
                if (this.isMouseOver == false && this.isActive == false && this.isChecked == false && this.tabIconDisabled != null)
                    graphics.DrawImage(this.tabIconDisabled, iconRect);
                else
                    graphics.DrawImage(this.tabIcon, iconRect);
            }

            StringFormat stringFormat = new StringFormat();
            stringFormat.Alignment = StringAlignment.Center;
            // The text band starts at y = 31 and is 19 px tall, so it ends at the default height
            // of 50 and overlaps the bottom of the icon, which ends at y = 35.
            Rectangle textRect = new Rectangle(0, 31, this.Width, 19);

            // Calculate the correct font to use for this tab
            Font textFont = null;
            // Bold for checked tabs, matching the font SetTabWidth measures with.
            if (this.Checked == true)
                textFont = new System.Drawing.Font(Enterprise.FontFamily, 9, FontStyle.Bold);
            else
                textFont = new System.Drawing.Font(Enterprise.FontFamily, 9, FontStyle.Regular);
            
            // Draw the tab text
            graphics.DrawString(this.tabText, textFont,
                System.Drawing.Brushes.Black, textRect, stringFormat);

            // The font and the string format are created on each paint and disposed here; the
            // stock black brush is shared and is not disposed.
            textFont.Dispose();
            stringFormat.Dispose();
        }
        #endregion

        #region IDisposable Members

        protected override void Dispose(bool disposing) {
            // Disposes the designer-held components only on explicit disposal, then lets the base
            // class release the child separators and the handle.
            if (disposing && this.components != null) {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Creates the two 2x50 divider images docked left and right, sets the 70x50 default size
        /// and the tab background, and wires the mouse, focus, click and key handlers.
        /// </summary>
        private void InitializeComponent() {
            this.rightSeparator = new System.Windows.Forms.PictureBox();
            this.leftSeparator = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.rightSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftSeparator)).BeginInit();
            this.SuspendLayout();
            // 
            // rightSeparator
            // 
            this.rightSeparator.Dock = System.Windows.Forms.DockStyle.Right;
            this.rightSeparator.Image = UI.Properties.Resources.tile_tabdivider;
            this.rightSeparator.Location = new System.Drawing.Point(68, 0);
            this.rightSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.rightSeparator.Name = "rightSeparator";
            this.rightSeparator.Size = new System.Drawing.Size(2, 50);
            this.rightSeparator.TabIndex = 1;
            this.rightSeparator.TabStop = false;
            // 
            // leftSeparator
            // 
            this.leftSeparator.Dock = System.Windows.Forms.DockStyle.Left;
            this.leftSeparator.Image = UI.Properties.Resources.tile_tabdivider;
            this.leftSeparator.Location = new System.Drawing.Point(0, 0);
            this.leftSeparator.Margin = new System.Windows.Forms.Padding(0);
            this.leftSeparator.Name = "leftSeparator";
            this.leftSeparator.Size = new System.Drawing.Size(2, 50);
            this.leftSeparator.TabIndex = 0;
            this.leftSeparator.TabStop = false;
            // 
            // HighlanderNavBarTab
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = UI.Properties.Resources.tile_tab;
            this.Controls.Add(this.rightSeparator);
            this.Controls.Add(this.leftSeparator);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "HighlanderNavBarTab";
            this.Size = new System.Drawing.Size(70, 50);
            this.MouseLeave += new System.EventHandler(this.HighlanderNavBarTab_MouseLeave);
            this.Click += new System.EventHandler(this.Tab_Click);
            this.Leave += new System.EventHandler(this.HighlanderNavBarTab_Leave);
            this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.HighlanderNavBarTab_KeyUp);
            this.Enter += new System.EventHandler(this.HighlanderNavBarTab_Enter);
            this.MouseEnter += new System.EventHandler(this.HighlanderNavBarTab_MouseEnter);
            ((System.ComponentModel.ISupportInitialize)(this.rightSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.leftSeparator)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

    }

    public class TabCheckedChangingEventArgs {
        /// <summary>
        /// Internal, so only code in this assembly, such as the Checked setter, can create these
        /// args; Cancel always starts as false.
        /// </summary>
        internal TabCheckedChangingEventArgs(bool newValue) {
            this.NewValue = newValue;
            this.Cancel = false;
        }

        /// <summary>Whether or not this check-changing transaction should be canceled.</summary>
        public bool Cancel;
        /// <summary>Indicates the new value of the property that is being changed.</summary>
        public readonly bool NewValue;
    }
}
