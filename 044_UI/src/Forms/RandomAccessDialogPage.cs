/*
 * Defines a page for the random-access dialog that reuses the shared page base but switches off
 * its classic-wizard behaviour. The constructor clears every wizard button flag and the wizard
 * parent after the designer setup. It then applies the theme's page colour and magnified data
 * font. The wizard button properties and WizParent are declared again only to add
 * Browsable(false), which hides them from the property grid while they still read and write the
 * base fields. The activate, apply, validate and cancel hooks are overridden to do nothing and
 * report success.
 */
using System.ComponentModel;
using System.Drawing;

namespace UI.Forms
{
    public class RandomAccessDialogPage : UI.Forms.RandomAccessOrWizardBasePage
    {
        private System.ComponentModel.IContainer components;

        public RandomAccessDialogPage() {
          this.InitializeComponent();

          // This runs after the base constructor has set its defaults (Back enabled, Next shown
          // and enabled, Cancel shown), and turns off all five wizard button flags for this page
          // type.
          this.enableButtonBack = false;
          this.showButtonNext = false;
          this.showButtonFinish = false;
          this.showButtonCancel = false;
          this.enableButtonNext = false;
          // Clears the wizard back-reference. The dialog reference is held separately in
          // dialogParent and set through DlgParent.
          this.wizardParent = null;

          this.BackColor = Themes.Enterprise.RandomAccessDialogPage.BackColor;
          this.Font = Themes.Enterprise.GetMagnifiedFont(Themes.Enterprise.FontFamily,
              Themes.Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
        }

        #region Overridden Category("Dialog Page: Classic Wizard") Properties
        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to enable the Back button when this page is active."),
        Browsable(false)
        ]
        public override bool EnableButtonBack {
            get {
                return base.EnableButtonBack;
            }
            set {
                base.EnableButtonBack = value;
            }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to show the Next button when this page is active."),
        Browsable(false)
        ]
        public override bool ShowButtonNext {
            get {
                return base.ShowButtonNext;
            }
            set {
                base.ShowButtonNext = value;
            }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to enable the Next button when this page is active."),
        Browsable(false)
        ]
        public override bool EnableButtonNext {
            get {
                return base.EnableButtonNext;
            }
            set {
                base.EnableButtonNext = value;
            }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to the Finish button when this page is active."),
        Browsable(false)
        ]
        public override bool ShowButtonFinish {
            get {
                return base.ShowButtonFinish;
            }
            set {
                base.ShowButtonFinish = value;
            }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to show the Cancel button when this page is active."),
        Browsable(false)
        ]
        public override bool ShowButtonCancel {
            get {
                return base.ShowButtonCancel;
            }
            set {
                base.ShowButtonCancel = value;
            }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("ClassicWizard which contains this ClassicWizardPage"),
        Browsable(false)
        ]
        public new UI.Wizards.ClassicWizard WizParent {
            get {
                return base.WizParent;

            }
            set {
                base.WizParent = value;
            }
        }
        #endregion

        #region Overridden Functions
        /// <summary>
        /// These overrides keep the base behaviour: activation does nothing, and apply, validate
        /// and cancel each return true, so this page never reports failure unless a subclass
        /// overrides them again.
        /// </summary>
        public override void Activate() {
        }

        public override bool Apply() {
            return true;
        }

        public override bool ValidatePage() {
            return true;
        }

        public override bool Cancel() {
            return true;
        }
        #endregion

        #region Wizard Page Designer code
        /// <summary>
        /// Releases the designer container, if there is one, only on the disposing path, then lets
        /// the base control dispose itself.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The designer sets a Window background and a 294x258 size, but the constructor replaces
        /// BackColor with the theme colour afterwards. AutoScroll with a 10-pixel margin lets
        /// content larger than the page scroll.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // RandomAccessDialogPage
            // 
            this.AutoScroll = true;
            this.AutoScrollMargin = new System.Drawing.Size(10, 10);
            this.BackColor = System.Drawing.SystemColors.Window;
            this.Name = "RandomAccessDialogPage";
            this.Size = new System.Drawing.Size(294, 258);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
