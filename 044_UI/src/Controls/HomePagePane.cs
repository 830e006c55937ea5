/*
 * Builds a titled pane for a home page: a header strip docked on top and a content panel filling
 * the rest, which callers reach through ContentPanel to add their own controls. The header's look
 * comes from image panels and a right-docked arrow button, while the title is painted onto the
 * header in its Paint handler from the HeaderText value. Header height and text font, colour and
 * offset come from Enterprise settings, so they are applied at construction and at paint time
 * rather than in the designer layout.
 */
namespace UI.Controls {
    using System;
    using System.Windows.Forms;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using UI.Themes;

    public class HomePagePane : UserControl {
        private string headerText;
        private System.ComponentModel.IContainer components;
        public System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Panel pnlHeaderRight;
        public System.Windows.Forms.Panel ContentPanel;
        private System.Windows.Forms.Panel pnlHeaderLeft;
        private SymDropDownButton pelvetroDropDownBtn;

        public HomePagePane() {
            InitializeComponent();
            // Runs after InitializeComponent so the shared header height replaces the designer's
            // 22 pixels; the fill-docked content panel takes whatever height remains.
            this.panelHeader.Height = Enterprise.HomePage.ContentPaneHeaderHeight;

            // In high-contrast mode the right-hand image cap is hidden, leaving the docked arrow
            // button at the header's right edge.
            if(SystemInformation.HighContrast) {
                this.pnlHeaderRight.Visible = false;
            }
        }

        /// <summary>
        /// Override to allow us to set the headerText from the designer, and text
        /// in the header.
        /// </summary>
        [System.ComponentModel.Description("This text is displayed in the content pane header.")]
        [System.ComponentModel.Category("HomePagePane")]
        public virtual string HeaderText {
            get { // getter
                return this.headerText;
            }
            set { // setter
                this.headerText = value;
                // Only the designer gets an immediate repaint here; at run time the new text
                // appears the next time the header panel paints.
                if(this.DesignMode) {
                    panelHeader.Refresh();
                }
            }
        }

        /// <summary>
        /// This panel is the header which contains the title and close button.
        /// </summary>
        public System.Windows.Forms.Panel PanelHeader {
            get {
                return this.panelHeader;
            }
        }

        /// <summary>
        /// This button is the colored arrow which points down and is seen on the right most 
        /// end of the header of the HomePagePane.
        /// </summary>
        public SymDropDownButton pelvetroDropDownButton {
            get {
                return this.pelvetroDropDownBtn;
            }
        }

        private void OnHeaderPanelPaint(object sender, System.Windows.Forms.PaintEventArgs e) {
            if (e != null) {
                Graphics g = e.Graphics;
                // draw the pane header
                string text = headerText;

                Font font = Enterprise.HomePage.HeaderTextFont;
                // The brush is created on every paint and released in the finally block, so a
                // throwing DrawString does not leak it.
                SolidBrush brush = new SolidBrush(Enterprise.HomePage.HeaderTextColor);
                try {
                    // Offsets are scaled and truncated to whole pixels; with AccessibleScale 1.5
                    // the text lands at x 21 and y 4 (4.5 truncated).
                    int x = (int)(14 * Enterprise.AccessibleScale);
                    int y = (int)(3 * Enterprise.AccessibleScale);

                    g.DrawString(text, font, brush, x, y);

                } finally {
                    brush.Dispose();
                }
            }
            else {
                throw new ArgumentNullException();
            }
        }

        private void OnPaintPanelButtonPadding(object sender, System.Windows.Forms.PaintEventArgs e) {
        }

        private void OnContentPanelPaint(object sender, System.Windows.Forms.PaintEventArgs e) {
        }

        private void OnContentPanelResize(object sender, System.EventArgs e) {
            // Refreshes the whole pane, header included, whenever the content area changes size,
            // so the painted title is redrawn after layout changes.
            this.Refresh();
        }

        /// <summary>
        /// Hook for derived panes to reload what they show; the base pane has nothing to update.
        /// </summary>
        public virtual void UpdateValues() {
            //do nothing.
        }

        protected override void Dispose(bool disposing) {
            if( disposing ) {
                if(components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.ContentPanel = new System.Windows.Forms.Panel();
            this.panelHeader = new System.Windows.Forms.Panel();
            this.pelvetroDropDownBtn = new SymDropDownButton();
            this.pnlHeaderLeft = new System.Windows.Forms.Panel();
            this.pnlHeaderRight = new System.Windows.Forms.Panel();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // ContentPanel
            // 
            this.ContentPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ContentPanel.Location = new System.Drawing.Point(0, 22);
            this.ContentPanel.Name = "ContentPanel";
            this.ContentPanel.Size = new System.Drawing.Size(250, 228);
            this.ContentPanel.TabIndex = 1;
            this.ContentPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnContentPanelPaint);
            this.ContentPanel.Resize += new System.EventHandler(this.OnContentPanelResize);
            // 
            // panelHeader
            // 
            this.panelHeader.BackColor = System.Drawing.Color.FromArgb(191, 191, 191);
            this.panelHeader.BackgroundImage = global::UI.Properties.Resources.home_headerTile;
            this.panelHeader.Controls.Add(this.pelvetroDropDownBtn);
            this.panelHeader.Controls.Add(this.pnlHeaderLeft);
            this.panelHeader.Controls.Add(this.pnlHeaderRight);
            this.panelHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelHeader.Location = new System.Drawing.Point(0, 0);
            this.panelHeader.Name = "panelHeader";
            this.panelHeader.RightToLeft = System.Windows.Forms.RightToLeft.Yes;
            this.panelHeader.Size = new System.Drawing.Size(250, 22);
            this.panelHeader.TabIndex = 0;
            this.panelHeader.Paint += new System.Windows.Forms.PaintEventHandler(this.OnHeaderPanelPaint);
            // 
            // pelvetroDropDownBtn
            // 
            this.pelvetroDropDownBtn.ArrowAccent = true;
            this.pelvetroDropDownBtn.ArrowDirection = SymDropDownButton.Direction.South;
            this.pelvetroDropDownBtn.BackColor = System.Drawing.Color.Transparent;
            this.pelvetroDropDownBtn.Dock = System.Windows.Forms.DockStyle.Right;
            this.pelvetroDropDownBtn.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F);
            this.pelvetroDropDownBtn.Location = new System.Drawing.Point(226, 0);
            this.pelvetroDropDownBtn.MouseOverColor = System.Drawing.Color.LightSteelBlue;
            this.pelvetroDropDownBtn.Name = "pelvetroDropDownBtn";
            this.pelvetroDropDownBtn.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.pelvetroDropDownBtn.Size = new System.Drawing.Size(14, 22);
            this.pelvetroDropDownBtn.TabIndex = 4;
            this.pelvetroDropDownBtn.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pnlHeaderLeft
            // 
            this.pnlHeaderLeft.BackgroundImage = global::UI.Properties.Resources.home_headerL;
            this.pnlHeaderLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlHeaderLeft.Location = new System.Drawing.Point(0, 0);
            this.pnlHeaderLeft.Name = "pnlHeaderLeft";
            this.pnlHeaderLeft.Size = new System.Drawing.Size(10, 22);
            this.pnlHeaderLeft.TabIndex = 3;
            // 
            // pnlHeaderRight
            // 
            this.pnlHeaderRight.BackgroundImage = global::UI.Properties.Resources.home_headerR;
            this.pnlHeaderRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlHeaderRight.Location = new System.Drawing.Point(240, 0);
            this.pnlHeaderRight.Name = "pnlHeaderRight";
            this.pnlHeaderRight.Size = new System.Drawing.Size(10, 22);
            this.pnlHeaderRight.TabIndex = 1;
            this.pnlHeaderRight.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPaintPanelButtonPadding);
            // 
            // HomePagePane
            // 
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.ContentPanel);
            this.Controls.Add(this.panelHeader);
            this.Name = "HomePagePane";
            this.Size = new System.Drawing.Size(250, 250);
            this.panelHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
