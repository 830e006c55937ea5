/*
 * Provides the common base for pages hosted either by a random-access dialog or by a classic
 * wizard, holding the per-page state that both hosts read and write. Its properties are thin
 * accessors over protected fields. They fall into header settings, random-access list placement
 * (title, group, indexes, enabled state, dirty flag) and wizard button flags, so subclasses change
 * defaults by assigning the fields in their constructors. The lifecycle methods are virtual hooks
 * that do nothing or return true until overridden. A static constructor registers the header texts
 * with the localizer, and context help identifies each page by its concrete type name.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using UI.Localization;


namespace UI.Forms
{
    public class RandomAccessOrWizardBasePage : UI.Controls.SymUserControl, UI.IContextHelp
    {
        /// <summary>
        /// A static constructor runs once, before the first instance or static member of the type
        /// is used, so both header properties are registered with the localizer before any page
        /// exists.
        /// </summary>
        static RandomAccessOrWizardBasePage() {
            UI.Localization.ControlLocalizer.AddLocalizablePropertyName(typeof(RandomAccessOrWizardBasePage), "HeaderTitle");
            UI.Localization.ControlLocalizer.AddLocalizablePropertyName(typeof(RandomAccessOrWizardBasePage), "HeaderDescription");
        }

        private System.ComponentModel.IContainer components;

        // set from dialog/wizard who contains this object
        protected RandomAccessDialog dialogParent;
        /// <summary>
        /// Exposed through WizParent. It stays null until assigned, and RandomAccessDialogPage
        /// clears it explicitly in its constructor.
        /// </summary>
        protected Wizards.ClassicWizard wizardParent;
        #region Protected member variables

        /// <summary>
        /// Starts false. Nothing in this class changes it except the Dirty setter.
        /// </summary>
        protected bool isDirty = false;

        /// <summary>
        /// These start as empty strings rather than null, so reading the header and title texts
        /// yields a string even when they were never set.
        /// </summary>
        protected string headerTitle = "";
        protected string headerDescription = "";
        protected bool showHeader = true;
        protected bool showPage = true;

        /// <summary>
        /// -1 marks an index that has not been assigned. Both indexes are set only through the
        /// internal PageIndex and ListViewIndex properties, and nothing here keeps them equal.
        /// </summary>
        protected int pageIndex = -1;
        protected int listViewIndex = -1;

        protected bool enablePage = true;
        protected string pageTitle = "";
        protected string pageGroup = "";

        protected bool validateOnPageExit = true;

        /// <summary>
        /// Defaults for an ordinary wizard page: Back enabled, Next shown and enabled, Finish
        /// hidden, Cancel shown. Subclasses change them by assigning these fields, as
        /// RandomAccessDialogPage does.
        /// </summary>
        protected bool enableButtonBack = true;
        protected bool showButtonNext = true;
        protected bool showButtonFinish = false;
        protected bool showButtonCancel = true;
        protected bool enableButtonNext = true;
        #endregion

        /// <summary>
        /// InitializeComponent runs first, so the theme colour and magnified data font assigned
        /// afterwards replace the designer's White background.
        /// </summary>
        public RandomAccessOrWizardBasePage() {
            this.InitializeComponent();

            this.BackColor = Themes.Enterprise.RandomAccessDialogPage.BackColor;
            this.Font = Themes.Enterprise.GetMagnifiedFont(Themes.Enterprise.FontFamily,
                Themes.Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);
        }

        #region Dialog Page: Base Page Category Properties
        /// <summary>
        /// Most accessors are virtual, which lets a subclass re-declare them with different
        /// attributes or logic, as RandomAccessDialogPage does for the wizard button flags.
        /// </summary>
        [Category("Dialog Page: Base Page"),
        Description("Whether to show the header when this page is active.")]
        public virtual bool ShowHeader {
            get { return this.showHeader; }
            set { this.showHeader = value; }
        }

        [Category("Dialog Page: Base Page"),
        Description("Whether to show this page or skip it.")]
        public virtual bool ShowPage {
            get { return this.showPage; }
            set { this.showPage = value; }
        }

        [Category("Dialog Page: Base Page"),
        Description("If the header is visible, this text is displayed in the header as a page title.")]
        public virtual string HeaderTitle {
            get { return this.headerTitle; }
            set { this.headerTitle = value; }
        }

        [Category("Dialog Page: Base Page"),
        Description("If the header is visible, this text is displayed in the header.")]
        public virtual string HeaderDescription {
            get { return this.headerDescription; }
            set { this.headerDescription = value; }
        }
        #endregion

        #region Dialog Page: Random Access Dialog Category Properties
        [Category("Dialog Page: Random Access Dialog"),
        Description("Whether to enable this page for user input.")]
        public virtual bool PageEnabled {
            get { return this.enablePage; }
            set { this.enablePage = value; }
        }

        [Category("Dialog Page: Random Access Dialog"),
        Description("This title is displayed in the page list at the left of the dialog.")]
        public virtual string PageTitle {
            get { return this.pageTitle; }
            set { this.pageTitle = value; }
        }

        /// <summary>
        /// DlgParent, PageGroup, Dirty and WizParent are not virtual, unlike the properties around
        /// them, so a subclass can only hide them with new, not override them.
        /// </summary>
        [Category("Dialog Page: Random Access Dialog"),
        Description("The RandomAccessDialog object which contains this RandomAccessOrWizardBasePage.")]
        public RandomAccessDialog DlgParent {
            get { return this.dialogParent; }
            set { this.dialogParent = value; }
        }

        /// <summary>
        /// Internal, so only code in this assembly can assign the page's position in the dialog's
        /// page collection.
        /// </summary>
        [Category("Dialog Page: Random Access Dialog"),
        Description("Index of this page in the dialog's page collection.  Intended for internal use only.")]
        internal int PageIndex {
            get { return this.pageIndex; }
            set { this.pageIndex = value; }
        }

        [Category("Dialog Page: Random Access Dialog"),
        Description("Index of this page in the dialog's listview.  Intended for internal use only.")]
        internal int ListViewIndex {
            get { return this.listViewIndex; }
            set { this.listViewIndex = value; }
        }

        [Category("Dialog Page: Random Access Dialog"),
        Description("Page Group. Dialog pages will be grouped by these values in the page listview of the parent RandomAccessDialog.")]
        public string PageGroup {
            get { return this.pageGroup; }
            set { this.pageGroup = value; }
        }

        [Category("Dialog Page: Random Access Dialog"),
        Description("Determines whether to call the page's Validate method before advancing to another dialog page.")]
        public virtual bool ValidateOnPageExit {
            get { return this.validateOnPageExit; }
            set { this.validateOnPageExit = value; }
        }

        [Category("Dialog Page: Random Access Dialog"),
        Description("Flag indicating whether the page contents have been modified.")]
        public bool Dirty {
            get { return this.isDirty; }
            set { this.isDirty = value; }
        }
        #endregion

        #region Dialog Page: Classic Wizard Category Properties
        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to enable the Back button when this page is active.")]
        public virtual bool EnableButtonBack {
            get { return this.enableButtonBack; }
            set { this.enableButtonBack = value; }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to show the Next button when this page is active.")]
        public virtual bool ShowButtonNext {
            get { return this.showButtonNext; }
            set { this.showButtonNext = value; }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to enable the Next button when this page is active.")]
        public virtual bool EnableButtonNext {
            get { return this.enableButtonNext; }
            set { this.enableButtonNext = value; }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to the Finish button when this page is active.")]
        public virtual bool ShowButtonFinish {
            get { return this.showButtonFinish; }
            set { this.showButtonFinish = value; }
        }

        [Category("Dialog Page: Classic Wizard"),
        Description("Whether to show the Cancel button when this page is active.")]
        public virtual bool ShowButtonCancel {
            get { return this.showButtonCancel; }
            set { this.showButtonCancel = value; }
        }

        /// <summary>
        /// Non-virtual. RandomAccessDialogPage hides it with new to add Browsable(false), and both
        /// versions share the wizardParent field.
        /// </summary>
        [Category("Dialog Page: Classic Wizard"),
        Description("ClassicWizard which contains this ClassicWizardPage")]
        public UI.Wizards.ClassicWizard WizParent {
            get { return this.wizardParent; }
            set { this.wizardParent = value; }
        }
        #endregion

        #region Overridden Functions
        /// <summary>
        /// Default lifecycle hooks: Activate does nothing and every other hook returns true, so a
        /// page that overrides none of them reports success for validate, apply, cancel, back, next
        /// and finish.
        /// </summary>
        public virtual void Activate() {
        }

        public virtual bool Apply() {
            return true;
        }

        public virtual bool ValidatePage() {
            return true;
        }

        public virtual bool Cancel() {
            return true;
        }

        public virtual bool Back() {
            return true;
        }

        public virtual bool Next() {
            return true;
        }

        public virtual bool Finish() {
            return true;
        }
        #endregion

        #region IContextHelp Members
        /// <summary>
        /// Uses the runtime type rather than this base type, so each subclass gets its own topic ID
        /// without overriding. For a RandomAccessDialogPage instance this yields
        /// "UI.Forms.RandomAccessDialogPage".
        /// </summary>
        public virtual string ContextHelpTopicID {
            get {
                return this.GetType().FullName;
            }
        }

        /// <summary>
        /// Always true here, so a page stops requiring help only by overriding this.
        /// </summary>
        public virtual bool IsHelpRequired {
            get {
                return true;
            }
        }
        #endregion

        #region Wizard Page Designer code
        /// <summary>
        /// Disposes the designer container when it exists, and only on the disposing path, before
        /// the base control releases its own resources.
        /// </summary>
        protected override void Dispose( bool disposing ) {
            if( disposing ) {
                components?.Dispose();
            }
            base.Dispose( disposing );
        }

        /// <summary>
        /// The White background and the AutoScaleMode of None set here are the designer defaults.
        /// The constructor then replaces BackColor with the theme colour.
        /// </summary>
        private void InitializeComponent() {
            this.SuspendLayout();
            // 
            // RandomAccessOrWizardBasePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.Name = "RandomAccessOrWizardBasePage";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
