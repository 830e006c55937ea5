/*
 * Shows a borderless splash window whose opacity a Windows Forms timer steps up or down. Callers
 * set text, logo, label positions and fade settings through properties. Each timer tick copies
 * these values into the labels and picture box, applies any pending label location once, and then
 * moves the fade one step. FadeIn raises opacity to 0.99 and starts the minimum-display clock.
 * FadeOut waits for that time to pass, unless ImmediateShutDown is set, then lowers opacity to
 * zero and closes the form. When clicks are allowed, a click on the panel or its child controls
 * forces an immediate fade-out.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Windows.Forms;
using System.ComponentModel;

namespace UI.Forms
{
    /// <summary>
    /// Summary description for SSFrm.
    /// </summary>
    public sealed class SSFrm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Fade-in stops at 0.99 rather than 1.0, and OnTimerTick detects the end of the fade-in by
        /// comparing opacity with this exact value.
        /// </summary>
        private const double OPACITY_MAX            = 0.99;
        private const double OPACITY_MIN            = 0.0;
        /// <summary>
        /// Per-tick opacity steps. With 0.0125, fading from 0 to 0.99 takes 80 ticks: 79 steps
        /// reach 0.9875 and the 80th clamps to 0.99. With 0.98 it takes two ticks: 0.98, then
        /// clamped to 0.99.
        /// </summary>
        private const double OPACITY_INCREMENT_FADE = 0.0125;
        private const double OPACITY_INCREMENT_NOFADE = 0.98;

        /// <summary>
        /// Timer interval in milliseconds. The tick handler of this Windows Forms timer runs on the
        /// form's own thread.
        /// </summary>
        private const int TIMER_INTERVAL            = 1;
        private const int TEXT_PADDING              = 12;
        /// <summary>
        /// Added to each image dimension in the constructor to cover the one-pixel border on both
        /// sides.
        /// </summary>
        private const int BOTH_BORDER_WIDTHS        = 2;
        private const int BORDER_WIDTH              = 1;
        public const bool DEF_FADEMODE              = false;
        /// <summary>
        /// Also the lowest value the MinDisplayTime setter accepts.
        /// </summary>
        public const int DEF_MIN_DISPLAY_TIME       = 1000;
        public const int DEF_FORM_WIDTH             = 500;
        public const int DEF_FORM_HEIGHT            = 350;

        public enum FadePhase { FadeIn, FadeOut, FadeIdle  };
        
        #region DataMembers
        private Image  ssUIBackgroundImage    = null;
        private Image  ssUILogoImage          = null;
        private string ssUIAppName            = "";
        private string ssUIDetailLine         = "";
        private string ssUICopyrightInfo      = "";
        /// <summary>
        /// Pending label positions, where (0,0) means nothing is pending. OnTimerTick resets each
        /// one to (0,0) after applying it.
        /// </summary>
        private Point  ssAppNameLocation      = new Point(0, 0);
        private Point  ssDetailLocation       = new Point(0, 0);
        private Point  ssCopyrightInfoLocation= new Point(0, 0);
        /// <summary>
        /// Carries the background image from SplashScreen.CreateForm to the constructor, because
        /// the thread start method ShowForm takes no arguments.
        /// </summary>
        public  static Image initBackgroundImage = null;
        private int    ssMinDisplayTime       = DEF_MIN_DISPLAY_TIME;
        /// <summary>
        /// Starts idle, so the form stays invisible at opacity 0 until FadeIn is called.
        /// </summary>
        private FadePhase ssFadePhase         = FadePhase.FadeIdle;
        private double ssOpacityIncValue      = OPACITY_INCREMENT_FADE;
        private bool   ssImmediateShutDown    = false;
        private bool   allowCloseOnClick      = true;
        /// <summary>
        /// Set only when fade-in reaches OPACITY_MAX. IsMinDisplayTimePassed measures elapsed time
        /// from here.
        /// </summary>
        private DateTime ssStartTime;
        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlMain;
        private System.Windows.Forms.Label lblProductName;
        private System.Windows.Forms.Label lblDetailString;
        private System.Windows.Forms.PictureBox pbLogo;
        private System.Windows.Forms.Timer timer;
        private System.Windows.Forms.Label lblCopyrightInfo;

        /// <summary>
        /// InitializeMembers starts the timer before the caller sets any properties, so the first
        /// ticks show empty strings until values are assigned. The form is sized to the image plus
        /// the border: a 500 x 350 image gives a 502 x 352 form. With no image, the designer's 492
        /// x 316 size stays.
        /// </summary>
        public SSFrm(Image backgroundImage)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            InitializeMembers();
            Initialize508();
            // Must run after InitializeComponent, which adds the child controls that receive the
            // handlers.
            InitializeClickEvents();
            pnlMain.BackgroundImage = backgroundImage;
            if(pnlMain.BackgroundImage != null)
            {
                this.Size = new System.Drawing.Size(pnlMain.BackgroundImage.Width + BOTH_BORDER_WIDTHS,
                                                    pnlMain.BackgroundImage.Height + BOTH_BORDER_WIDTHS);
            }
        }

        #region Initialization Code
        private void InitializeMembers()
        {
            this.Icon             = UI.Themes.Enterprise.TitleBarIcon;
            // Starting at zero keeps the window invisible until a fade-in begins.
            this.Opacity          = OPACITY_MIN;
            lblProductName.Text   = "";
            lblDetailString.Text  = "";
            lblCopyrightInfo.Text = "";
            timer.Interval        = TIMER_INTERVAL;
            timer.Start();
        }

        private void Initialize508()
        {
            // scale labels to 508 required sizes
            if (System.Windows.Forms.SystemInformation.HighContrast)
            {
                lblProductName.Font   = UI.Themes.Enterprise.SplashScreen.TextFont;
                lblProductName.Size   = UI.Themes.Enterprise.SplashScreen.LabelSize;
                lblDetailString.Font  = UI.Themes.Enterprise.SplashScreen.TextFont;
                lblDetailString.Size  = UI.Themes.Enterprise.SplashScreen.LabelSize;
                lblCopyrightInfo.Font = Themes.Enterprise.GetMagnifiedFont(
                    Themes.Enterprise.FontFamily,
                    Themes.Enterprise.DEFAULT_CAPTION_FONT_POINT_SIZE-1,
                    FontStyle.Regular);
                lblCopyrightInfo.Size = new Size(
                    Themes.Enterprise.SplashScreen.LabelSize.Width,
                    Themes.Enterprise.SplashScreen.LabelSize.Height * 3);

                // reposition subtitle, which comes out large in 508 view
                Point subtitleLocation = new Point(
                    lblDetailString.Location.X,
                    lblProductName.Location.Y + lblProductName.Height + (lblProductName.Height/2));    // Move subtitle down to 1.5 * the height of the main title
                lblDetailString.Location = subtitleLocation;
            }
        }

        private void InitializeClickEvents()
        {
            this.pnlMain.Click           += new EventHandler(OnClick);
            this.pnlMain.DoubleClick     += new EventHandler(OnClick);
            
            // Only direct children of the panel get handlers, which here are the three labels and
            // the logo box.
            foreach(Control ctrl in pnlMain.Controls)
            {
                ctrl.Click       += new EventHandler(OnClick);
                ctrl.DoubleClick += new EventHandler(OnClick);
            }
        }
        #endregion Initialization Code

        #region Operations
        public void FadeIn()
        {
            ssFadePhase = FadePhase.FadeIn;
        }

        public void FadeOut()
        {
            ssFadePhase  = FadePhase.FadeOut;
        }

        public bool IsFadingIn
        {
            get { return ssFadePhase == FadePhase.FadeIn; }
        }

        public bool IsFadingOut
        {
            get { return ssFadePhase == FadePhase.FadeOut; }
        }

        /// <summary>
        /// Compares the wall-clock time since fade-in finished with the minimum. For example, a
        /// 1000 ms minimum with 400 ms elapsed gives false.
        /// </summary>
        private bool IsMinDisplayTimePassed()
        {
            return (DateTime.Now - ssStartTime).TotalMilliseconds >= ssMinDisplayTime;
        }

        private void OnTimerTick(object sender, System.EventArgs e)
        {
            try
            {
                // Stopping the timer during the handler keeps ticks from piling up. The finally
                // block restarts it even when Close runs or something throws.
                this.timer.Enabled          = false;
                // Text and logo are copied on every tick, so property changes made through
                // SplashScreen appear within one tick.
                this.Text                   = ssUIAppName;
                this.lblProductName.Text    = ssUIAppName;
                this.lblDetailString.Text   = ssUIDetailLine;
                this.lblCopyrightInfo.Text  = ssUICopyrightInfo;
                this.pbLogo.BackgroundImage = ssUILogoImage;

                // A pending location with either coordinate zero is not applied.
                if(ssAppNameLocation.X != 0 && ssAppNameLocation.Y != 0)
                {
                    lblProductName.Location = ssAppNameLocation;
                    // Shrinks the label so its right edge stays 12 pixels inside the form.
                    // Example: form width 502, X 60, width 448 gives 60+448+12 = 520 >= 502, so
                    // the width becomes 502-60-12 = 430.
                    if (lblProductName.Location.X + lblProductName.Width + TEXT_PADDING >= this.Width)
                    {
                        lblProductName.Width = this.Width - lblProductName.Location.X - TEXT_PADDING;

                    }

                    // Clearing the pending value applies each location only once, so later ticks
                    // do not undo layout changes made since.
                    ssAppNameLocation = new Point(0, 0);
                }

                if(ssDetailLocation.X != 0 && ssDetailLocation.Y != 0)
                {
                    lblDetailString.Location = ssDetailLocation;
                    if (lblDetailString.Location.X + lblDetailString.Width + TEXT_PADDING >= this.Width)
                    {
                        lblDetailString.Width = this.Width - lblDetailString.Location.X - TEXT_PADDING;
                    }

                    ssDetailLocation = new Point(0, 0);
                }

                if(ssCopyrightInfoLocation.X != 0 && ssCopyrightInfoLocation.Y != 0)
                {
                    lblCopyrightInfo.Location = ssCopyrightInfoLocation;
                    if (lblCopyrightInfo.Location.X + lblCopyrightInfo.Width + TEXT_PADDING >= this.Width)
                    {
                        lblCopyrightInfo.Width = this.Width - lblCopyrightInfo.Location.X - TEXT_PADDING;
                    }

                    ssCopyrightInfoLocation = new Point(0, 0);
                }

                switch(ssFadePhase)
                {
                    case FadePhase.FadeIn:
                    {
                        // Each tick adds the step and clamps at OPACITY_MAX. Reaching that value
                        // exactly ends the fade-in and starts the display clock.
                        if(this.Opacity < OPACITY_MAX)
                        {
                            this.Opacity = (this.Opacity + ssOpacityIncValue) > OPACITY_MAX ? 
                                            OPACITY_MAX : (this.Opacity + ssOpacityIncValue);
                            if(this.Opacity == OPACITY_MAX)
                            {
                                this.ssStartTime        = System.DateTime.Now;
                                this.ssFadePhase		= FadePhase.FadeIdle;
                            }
                        }
                        break;
                    }
                    case FadePhase.FadeOut:
                    {
                        // Fade-out does not begin until the minimum display time has passed,
                        // unless a click or a caller has set ImmediateShutDown.
                        if(this.IsMinDisplayTimePassed() || this.ImmediateShutDown == true)
                        {
                            // Lowers opacity, clamped at zero. Only the tick after it reaches zero
                            // sets the phase to idle and closes the form. With the 0.98 step the
                            // sequence is 0.99, then about 0.01, then 0, then close.
                            if(this.Opacity > OPACITY_MIN)
                            {
                                this.Opacity = (this.Opacity - ssOpacityIncValue) < OPACITY_MIN ? 
                                                OPACITY_MIN : (this.Opacity - ssOpacityIncValue);
                            }
                            else
                            {
                                // Going idle before Close lets the wait loop in
                                // SplashScreen.ShutDown see IsFadingOut as false.
                                this.ssFadePhase     = FadePhase.FadeIdle;
                                this.Close();
                            }
                        }
                        break;
                    }
                }            
            }
            finally
            {
                this.timer.Enabled = true;
            }
        }

        private void OnClick(object sender, System.EventArgs e)
        {
            // Click-to-close skips the minimum display time through ImmediateShutDown. It replaces
            // the current phase with fade-out, even in the middle of a fade-in.
            if (allowCloseOnClick)
            {
                this.ImmediateShutDown = true;
                this.ssFadePhase = FadePhase.FadeOut;
            }
        }
        #endregion Operations
        #region Properties
        /// <summary>
        /// Gets or sets the UIAppName
        /// </summary>
        public string UIAppName
        {
            get { return ssUIAppName; }
            set { ssUIAppName = value; }
        }

        /// <summary>
        /// Gets or sets the UIDetailLine
        /// </summary>
        public string UIDetailLine
        {
            get { return ssUIDetailLine; }
            set { ssUIDetailLine = value; }
        }

        /// <summary>
        /// Gets or sets the UICopyrightInfo
        /// </summary>
        public string UICopyrightInfo
        {
            get { return ssUICopyrightInfo; }
            set { ssUICopyrightInfo = value; }
        }

        /// <summary>
        /// Gets or sets the UIBackgroundImage
        /// </summary>
        public System.Drawing.Image UIBackgroundImage
        {
            get { return ssUIBackgroundImage; }
            set { ssUIBackgroundImage = value; }
        }

        /// <summary>
        /// Gets or sets the UILogoImage
        /// </summary>
        public System.Drawing.Image UILogoImage
        {
            get { return ssUILogoImage; }
            set { ssUILogoImage = value; }
        }

        /// <summary>
        /// Gets or sets the FadeMode
        /// </summary>
        public bool FadeMode
        {
            // True only while the step equals the fade constant. Any other value set through
            // OpactityIncrement reads as false.
            get { return ssOpacityIncValue == OPACITY_INCREMENT_FADE; }
            set { this.OpactityIncrement = (value == true ? OPACITY_INCREMENT_FADE : OPACITY_INCREMENT_NOFADE); }
        }

        /// <summary>
        /// Gets or sets the MinDisplayTime
        /// </summary>
        public int MinDisplayTime
        {
            get { return ssMinDisplayTime; }
            set 
            { 
                // Values below the default are raised to it: 500 becomes 1000, while 3000 stays
                // 3000.
                ssMinDisplayTime = value >= DEF_MIN_DISPLAY_TIME ? 
                                   value : DEF_MIN_DISPLAY_TIME; 
            }
        }

        /// <summary>
        /// Gets or sets the immediate shut down flag
        /// </summary>
        public bool ImmediateShutDown
        {
            get { return ssImmediateShutDown; }
            set { ssImmediateShutDown = value; }
        }

        /// <summary>
        /// Gets or sets the OpactityIncrement
        /// </summary>
        public double OpactityIncrement
        {
            get { return ssOpacityIncValue; }
            set { ssOpacityIncValue = value; }
        }
        
        public bool AllowCloseOnClick
        {
            get { return allowCloseOnClick; }
            set { allowCloseOnClick = value; }
        }

        /// <summary>
        /// The getter reports the label's current position, but the setter only queues a position
        /// for the next timer tick to apply. Reading right after setting therefore returns the old
        /// value.
        /// </summary>
        public Point ProductNameLocation
        {
            get { return lblProductName.Location; }
            set { ssAppNameLocation = value; }
        }

        public Point DetailLocation
        {
            get { return lblDetailString.Location; }
            set { ssDetailLocation = value; }

        }

        public Point CopyrightInfoLocation
        {
            get { return lblCopyrightInfo.Location; }
            set { ssCopyrightInfoLocation = value; }
        }
        #endregion

        #region Dispose
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null) 
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.lblCopyrightInfo = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblDetailString = new System.Windows.Forms.Label();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.timer = new System.Windows.Forms.Timer(this.components);
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlMain
            // 
            this.pnlMain.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.lblCopyrightInfo);
            this.pnlMain.Controls.Add(this.lblProductName);
            this.pnlMain.Controls.Add(this.lblDetailString);
            this.pnlMain.Controls.Add(this.pbLogo);
            this.pnlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(492, 316);
            this.pnlMain.TabIndex = 3;
            // 
            // lblCopyrightInfo
            // 
            this.lblCopyrightInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblCopyrightInfo.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCopyrightInfo.Location = new System.Drawing.Point(11, 219);
            this.lblCopyrightInfo.Name = "lblCopyrightInfo";
            this.lblCopyrightInfo.Size = new System.Drawing.Size(468, 87);
            this.lblCopyrightInfo.TabIndex = 4;
            this.lblCopyrightInfo.Text = "lblCopyrightInfo";
            // 
            // lblProductName
            // 
            this.lblProductName.BackColor = System.Drawing.Color.Transparent;
            this.lblProductName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProductName.Location = new System.Drawing.Point(31, 74);
            this.lblProductName.Margin = new System.Windows.Forms.Padding(3, 3, 3, 1);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(448, 20);
            this.lblProductName.TabIndex = 3;
            this.lblProductName.Text = "lblProductName";
            // 
            // lblDetailString
            // 
            this.lblDetailString.BackColor = System.Drawing.Color.Transparent;
            this.lblDetailString.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetailString.Location = new System.Drawing.Point(50, 95);
            this.lblDetailString.Margin = new System.Windows.Forms.Padding(3, 0, 3, 3);
            this.lblDetailString.Name = "lblDetailString";
            this.lblDetailString.Size = new System.Drawing.Size(429, 15);
            this.lblDetailString.TabIndex = 2;
            this.lblDetailString.Text = "lblInfoString";
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.Transparent;
            this.pbLogo.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pbLogo.Location = new System.Drawing.Point(14, 9);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(170, 50);
            this.pbLogo.TabIndex = 1;
            this.pbLogo.TabStop = false;
            // 
            // timer
            // 
            this.timer.Tick += new System.EventHandler(this.OnTimerTick);
            // 
            // SSFrm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(492, 316);
            this.Controls.Add(this.pnlMain);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "SSFrm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.pnlMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
