/*
 * Shows an endless busy animation by laying two white panels over a permanently full ProgressBar
 * and moving them on a timer, so only the gap between them lets the bar show through. The
 * constructor places the panels for the selected style and starts the timer at once; each Tick
 * calls UpdateProgressBar, which shifts the panels by changeIncrement pixels. The style field
 * selects either a window that sweeps right and wraps around, or one that bounces between the
 * ends; Start, Stop and BouncingInterval act only on the timer.
 */
namespace UI.Controls {
    using System;

    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    [ToolboxBitmap(typeof(ProgressBar))]
    public class IndeterminateProgressBar : UserControl {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.Panel panelLeft;
        private System.Windows.Forms.Panel panelRight;
        /// <summary>
        /// Width in pixels of the uncovered window between the two panels when it is fully open.
        /// </summary>
        private int visibleWidth = 23;
        /// <summary>
        /// Pixels the panels move on each timer tick.
        /// </summary>
        private int changeIncrement = 8;
        private enum BounceDirection { Right, Left };
        private BounceDirection bounceDirection;
        /// <summary>
        /// Timer interval in milliseconds; with 8 pixels per 100 ms the window travels 80 pixels a
        /// second.
        /// </summary>
        private int changeInterval = 100;
        private ProgressBarStyle progressBarStyle = ProgressBarStyle.Wrap;
        private enum ProgressBarStyle { Bounce, Wrap}
        private System.Windows.Forms.Timer timerBouncingSpeed;



        public IndeterminateProgressBar() {
            //// This call is required by the Windows Form Designer.
            InitializeComponent();

            this.progressBar1.SuspendLayout();

            switch (this.progressBarStyle) {
                case ProgressBarStyle.Bounce: {
                        this.panelLeft.Width = 0;
                        // With the designer layout (bar right edge 150, left panel at x 4) the
                        // right panel starts at x 27 with width 122, leaving a 23-pixel gap just
                        // after the empty left panel.
                        this.panelRight.Width = progressBar1.Right - 1 - panelLeft.Left - visibleWidth;
                        this.panelRight.Left = panelLeft.Right + visibleWidth;
                        break;
                    }
                case ProgressBarStyle.Wrap: {
                        this.panelLeft.Width = 0;
                        // The right panel covers x 4 through 149, so the bar starts fully hidden
                        // and the window opens from the left on the first ticks.
                        this.panelRight.Width = progressBar1.Right - 1 - panelLeft.Left;
                        this.panelRight.Left = panelLeft.Right;
                        break;
                    }
            }

            this.progressBar1.ResumeLayout();

            this.timerBouncingSpeed.Interval = changeInterval;
            this.Start();
        }

        private void timerBouncingSpeed_Tick(object sender, EventArgs e) {
            UpdateProgressBar();
        }

        private void UpdateProgressBar() {
            this.progressBar1.SuspendLayout();

            switch (this.progressBarStyle) {
                case ProgressBarStyle.Wrap: {
                        // The left panel has reached the right end and everything is covered, so
                        // the starting layout is restored and the window opens again from the
                        // left.
                        if (panelLeft.Right >= progressBar1.Right - 1) {
                            this.panelLeft.Width = 0;
                            this.panelRight.Left = panelLeft.Left;
                            this.panelRight.Width = progressBar1.Right - 1 - panelLeft.Left;
                        }
                        else if (panelRight.Left + changeIncrement > progressBar1.Right - 1) {
                            this.panelRight.Width = 0;
                            this.panelRight.Left = progressBar1.Right - 1;
                            if (panelLeft.Right + changeIncrement > progressBar1.Right - 1) {
                                this.panelLeft.Width = progressBar1.Right - 1 - panelLeft.Left;
                            }
                            else {
                                this.panelLeft.Width += changeIncrement;
                            }
                        }
                        else if (panelRight.Left - panelLeft.Right < visibleWidth) {
                            // Trace with the defaults: the gap goes 0, 8, 16; then 16 plus 8
                            // overshoots 23, so the right panel still moves to x 28 and the left
                            // panel is set to width 1, holding the gap at exactly 23.
                            if (panelRight.Left - panelLeft.Right + changeIncrement > visibleWidth) {
                                this.panelRight.Width -= changeIncrement;
                                this.panelRight.Left += changeIncrement;

                                this.panelLeft.Width = panelRight.Left - panelLeft.Left - visibleWidth;
                            }
                            else {
                                this.panelRight.Width -= changeIncrement;
                                this.panelRight.Left += changeIncrement;
                            }
                        }
                        else {
                            // Normal sweep: shrinking Width and then moving Left by the same step
                            // keeps the right panel's right edge fixed at the bar's end, and the
                            // left panel grows by the same amount, so the gap keeps its width.
                            this.panelRight.Width -= changeIncrement;
                            this.panelRight.Left += changeIncrement;
                            this.panelLeft.Width += changeIncrement;
                        }

                        break;
                    }
                case ProgressBarStyle.Bounce: {
                        switch (bounceDirection) {
                            case BounceDirection.Right: {
                                    // Reversing uses a whole tick with no movement; this turning
                                    // point stops the gap before it reaches the bar's right edge.
                                    if ((panelLeft.Right + changeIncrement > progressBar1.Right - 1 - visibleWidth)) {
                                        bounceDirection = BounceDirection.Left;
                                    }
                                    else {
                                        this.panelLeft.Width += changeIncrement;
                                        this.panelRight.Width -= changeIncrement;
                                        panelRight.Left += changeIncrement;
                                    }
                                    break;
                                }
                            case BounceDirection.Left: {
                                    // Turns back once the left panel is narrower than one step, so
                                    // its width never goes negative.
                                    if (panelLeft.Right - changeIncrement < panelLeft.Left) {
                                        bounceDirection = BounceDirection.Right;
                                    }
                                    else {
                                        this.panelLeft.Width -= changeIncrement;
                                        panelRight.Left -= changeIncrement;
                                        this.panelRight.Width += changeIncrement;
                                    }

                                    break;
                                }
                        }
                        break;
                    }
            }
            this.progressBar1.ResumeLayout();
        }

        public void Start() {
            this.timerBouncingSpeed.Enabled = true;
        }

        public void Stop() {
            this.timerBouncingSpeed.Enabled = false;
        }

        public bool Started {
            get { return this.timerBouncingSpeed.Enabled; }
        }

        public int BouncingInterval {
            get {
                return this.changeInterval;
            }
            set {
                // Clamped to at least 1 because a Windows Forms Timer rejects smaller intervals;
                // the new value applies at once to the running timer.
                if (value < 1) {
                    this.changeInterval = 1;
                }
                else {
                    this.changeInterval = value;
                }

                this.timerBouncingSpeed.Interval = this.changeInterval;
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panelLeft = new System.Windows.Forms.Panel();
            this.panelRight = new System.Windows.Forms.Panel();
            this.timerBouncingSpeed = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // progressBar1
            // 
            this.progressBar1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar1.Location = new System.Drawing.Point(0, 0);
            this.progressBar1.Margin = new System.Windows.Forms.Padding(0);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(150, 23);
            this.progressBar1.TabIndex = 0;
            this.progressBar1.Value = 100;
            // 
            // panelLeft
            // 
            this.panelLeft.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.panelLeft.BackColor = System.Drawing.Color.White;
            this.panelLeft.Location = new System.Drawing.Point(4, 3);
            this.panelLeft.Name = "panelLeft";
            this.panelLeft.Size = new System.Drawing.Size(10, 17);
            this.panelLeft.TabIndex = 1;
            // 
            // panelRight
            // 
            this.panelRight.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.panelRight.BackColor = System.Drawing.Color.White;
            this.panelRight.Location = new System.Drawing.Point(139, 3);
            this.panelRight.Name = "panelRight";
            this.panelRight.Size = new System.Drawing.Size(10, 17);
            this.panelRight.TabIndex = 2;
            // 
            // timerBouncingSpeed
            // 
            this.timerBouncingSpeed.Tick += new System.EventHandler(this.timerBouncingSpeed_Tick);
            // 
            // IndeterminateProgressBar
            // 
            this.Controls.Add(this.panelRight);
            this.Controls.Add(this.panelLeft);
            this.Controls.Add(this.progressBar1);
            this.DoubleBuffered = true;
            this.Name = "IndeterminateProgressBar";
            this.Size = new System.Drawing.Size(150, 23);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
