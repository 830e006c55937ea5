/*
 * Shows the details of one item in a small dialog made of a header, a display panel and a button
 * bar holding Close plus up and down navigation buttons. The navigation buttons do not change the
 * item themselves. Their clicks are passed on through the RequestPrevItemEvent and
 * RequestNextItemEvent delegates, so the owner decides what to show next. When the theme uses
 * system colours, the load handler removes the button images and paints arrow triangles instead.
 * Localization sets the Close text from the string table and realigns the button, while the header
 * and Close button are kept out of the generic localization pass.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using UI.Controls;
using UI.Themes;
using SR = UI.Resources.StringTable;


namespace UI.Forms
{
    public class SmallItemDetailsDialog : BaseDialog
    {
        #region Events
        /// <summary>
        /// These are public delegate fields rather than events. Owners attach with +=, and a null
        /// field means nothing is attached, in which case the matching button click does nothing.
        /// </summary>
        public EventHandler RequestPrevItemEvent;
        public EventHandler RequestNextItemEvent;
        #endregion

        #region Designer Constructor and Methods
        public SmallItemDetailsDialog()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            // Applied after InitializeComponent, so the theme's header height replaces the
            // designer's 26 pixels.
            this.header.Height = Themes.Enterprise.ItemDetailsDialog.HeaderHeight;
            this.Font = Themes.Enterprise.GetMagnifiedFont(Themes.Enterprise.FontFamily,
                Themes.Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
            // Kept out of generic localization. The Close text is assigned in LocalizeStaticText
            // instead, and the header text comes through HeaderTitle.
            this.ExcludeControlFromLocalization(this.header);
            this.ExcludeControlFromLocalization(this.btnClose);
        }

        protected override void LocalizeStaticText() {
            this.btnClose.Text = SR.GetString("BTN_WIZARD_CLOSE");

            // Layout runs after the new text is set, because the Close button is AutoSize and the
            // localized text can change its width.
            ButtonAligner aligner = new ButtonAligner();
            aligner.AddControl(this.btnClose);
            aligner.Layout();
        }
        #endregion

        #region Appearance Category Properties
        /// <summary>
        /// Forwards to the header control, whose designer text is the placeholder "&lt;Name of
        /// Item&gt;" until a caller sets this.
        /// </summary>
        [Category("Appearance"),
        Description("Text that is placed in the Title Bar and in the Header.")]
        public string HeaderTitle {
            get { return this.header.HeaderTitle; }
            set { this.header.HeaderTitle = value; }
        }
        #endregion

        private void OnSmallItemDetailsDialog_Load(object sender, EventArgs e)
        {
            // With system colours, the bitmap arrows are dropped and the Paint handlers draw them
            // in SystemColors.ControlDarkDark, so the arrows follow the system palette.
            if (Enterprise.UseSystemColors)
            {
                btnNavUp.Image = null;
                btnNavDown.Image = null;

                btnNavUp.Paint += new PaintEventHandler(this.OnBtnNavUp_Paint);
                btnNavDown.Paint += new PaintEventHandler(this.OnBtnNavDown_Paint);
            }
        }

        private void OnBtnNavUp_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = e.ClipRectangle;
            SolidBrush sb = new SolidBrush(SystemColors.ControlDarkDark);

            Point[] p = new Point[3];

            try
            {
                // Upward triangle inset a quarter of the width and a third of the height. For the
                // designer's 32x23 button, Width/4 = 8 and Height/3 = 7 by integer division,
                // giving (8,16), (16,7), (24,16) with the tip at the top.
                p[0] = new Point((((Button)sender).Width / 4), 
                    (((Button)sender).Height - (((Button)sender).Height / 3)));
                p[1] = new Point((((Button)sender).Width / 2), (((Button)sender).Height / 3));
                p[2] = new Point((((Button)sender).Width - (((Button)sender).Width / 4)), 
                    (((Button)sender).Height - (((Button)sender).Height / 3)));

                e.Graphics.FillPolygon(sb, p);
            }
            finally
            {
                // Disposed in finally so the brush is released even if FillPolygon throws.
                sb.Dispose();
            }
        }

        private void OnBtnNavDown_Paint(object sender, PaintEventArgs e)
        {
            Rectangle r = e.ClipRectangle;
            SolidBrush sb = new SolidBrush(SystemColors.ControlDarkDark);

            Point[] p = new Point[3];

            try
            {
                // Mirror of the up arrow with the tip at the bottom. For a 32x23 button the points
                // are (8,7), (16,16), (24,7).
                p[0] = new Point((((Button)sender).Width / 4), (((Button)sender).Height / 3));
                p[1] = new Point((((Button)sender).Width / 2), (((Button)sender).Height - (((Button)sender).Height / 3)));
                p[2] = new Point((((Button)sender).Width - (((Button)sender).Width / 4)), 
                    (((Button)sender).Height / 3));

                e.Graphics.FillPolygon(sb, p);
            }
            finally
            {
                sb.Dispose();
            }
        }

        private void btnNavUp_Click(object sender, EventArgs e)
        {
            // FireEvent is only called when a handler is attached, and it receives the original
            // sender and arguments packed into an object array.
            if (RequestPrevItemEvent != null)
                FireEvent(this.RequestPrevItemEvent, new object[] { sender, e });
        }

        private void btnNavDown_Click(object sender, EventArgs e)
        {
            if (RequestNextItemEvent != null)
                FireEvent(this.RequestNextItemEvent, new object[] { sender, e });
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnClose_KeyUp(object sender, KeyEventArgs e)
        {
            // Closes when Space is released while Close has focus, alongside the Click handler.
            if (e.KeyCode == Keys.Space)
                this.Close ();
        }

        #region Cleanup
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                    components.Dispose();
            }
            base.Dispose( disposing );
        }
        #endregion

        #region Designer Methods
        private System.ComponentModel.IContainer components;
        private UI.Controls.Header header;
        /// <summary>
        /// The navigation buttons, Close button and display panel are protected so derived dialogs
        /// can reach them. The header stays private and is reached through HeaderTitle.
        /// </summary>
        protected UI.Controls.SymButton btnNavDown;
        protected UI.Controls.SymButton btnNavUp;
        protected UI.Controls.SymButton btnClose;
        protected System.Windows.Forms.Panel pnlDisplayArea;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnClose = new UI.Controls.SymButton();
            this.btnNavDown = new UI.Controls.SymButton();
            this.btnNavUp = new UI.Controls.SymButton();
            this.header = new UI.Controls.Header();
            this.pnlDisplayArea = new System.Windows.Forms.Panel();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnNavDown);
            this.BaseButtonBar.Controls.Add(this.btnNavUp);
            this.BaseButtonBar.Controls.Add(this.btnClose);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 257);
            this.BaseButtonBar.Size = new System.Drawing.Size(470, 27);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.pnlDisplayArea);
            this.ContentArea.Controls.Add(this.header);
            this.ContentArea.Size = new System.Drawing.Size(470, 257);
            // 
            // btnClose
            // 
            this.btnClose.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.btnClose, true);
            this.btnClose.AutoSize = true;
            this.btnClose.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnClose.Location = new System.Drawing.Point(386, 1);
            this.btnClose.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(75, 24);
            this.btnClose.TabIndex = 0;
            this.btnClose.Text = "*Close";
            this.btnClose.UseVisualStyleBackColor = false;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            this.btnClose.KeyUp += new System.Windows.Forms.KeyEventHandler(this.btnClose_KeyUp);
            // 
            // btnNavDown
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnNavDown, true);
            this.btnNavDown.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnNavDown.Image = global::UI.Properties.Resources.NavDown;
            this.btnNavDown.Location = new System.Drawing.Point(49, 2);
            this.btnNavDown.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnNavDown.Name = "btnNavDown";
            this.btnNavDown.Size = new System.Drawing.Size(32, 23);
            this.btnNavDown.TabIndex = 2;
            this.btnNavDown.UseVisualStyleBackColor = false;
            this.btnNavDown.Click += new System.EventHandler(this.btnNavDown_Click);
            // 
            // btnNavUp
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnNavUp, true);
            this.btnNavUp.Font = new System.Drawing.Font("Arial", 8.25F);
            this.btnNavUp.Image = global::UI.Properties.Resources.NavUp;
            this.btnNavUp.Location = new System.Drawing.Point(18, 2);
            this.btnNavUp.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnNavUp.Name = "btnNavUp";
            this.btnNavUp.Size = new System.Drawing.Size(32, 23);
            this.btnNavUp.TabIndex = 1;
            this.btnNavUp.UseVisualStyleBackColor = false;
            this.btnNavUp.Click += new System.EventHandler(this.btnNavUp_Click);
            // 
            // header
            // 
            this.header.BackColor = System.Drawing.Color.White;
            this.header.Dock = System.Windows.Forms.DockStyle.Top;
            this.header.HeaderTitle = "<Name of Item>";
            this.header.Location = new System.Drawing.Point(0, 0);
            this.header.Name = "header";
            this.header.Size = new System.Drawing.Size(470, 26);
            this.header.TabIndex = 5;
            // 
            // pnlDisplayArea
            // 
            this.pnlDisplayArea.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlDisplayArea.Location = new System.Drawing.Point(0, 26);
            this.pnlDisplayArea.Name = "pnlDisplayArea";
            this.pnlDisplayArea.Size = new System.Drawing.Size(470, 231);
            this.pnlDisplayArea.TabIndex = 6;
            // 
            // SmallItemDetailsDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(470, 284);
            this.Name = "SmallItemDetailsDialog";
            this.Text = "";
            this.Load += new System.EventHandler(this.OnSmallItemDetailsDialog_Load);
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
