/*
 * Shows a modal dialog that collects six slider ratings, contact details and free-text comments,
 * and returns them as a FeedbackData snapshot. A caller builds it either with one starting score
 * for every slider or from an earlier FeedbackData, shows it, and on OK reads the FeedbackData
 * property. Pressing OK also saves the contact fields to user settings, and the integer
 * constructor reads them back to prefill the next dialog. Static text comes from the string table
 * through the LocalizeStaticText override.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UI.Controls;
using System.Globalization;
using System.Drawing;

namespace UI.Forms
{
    public class FeedbackMoreDetails : BaseDialog
    {
        /// <summary>
        /// Number of pixels OnLoad moves the dialog down from the position it has after the base
        /// load logic.
        /// </summary>
        private const int VERTICAL_OFFSET = 30;

        /// <summary>
        /// Owns the ToolTip created in InitializeComponent, so Dispose releases it with the form.
        /// </summary>
        private IContainer components;
        private PelvetroButton btnCancel;
        private PelvetroButton btnOK;
        private GroupBox grpComments;
        private TextBox commentsTextBox;
        private GroupBox grpFactors;
        private TrackBar installEvaluator;
        private Label installLabel;
        private TrackBar robustnessEvaluator;
        private TrackBar securityEvaluator;
        private TrackBar scalabilityEvaluator;
        private TrackBar performanceEvaluator;
        private TrackBar easeOfUseEvaluator;
        private Label robustnessLabel;
        private Label securityLabel;
        private Label scalabilityLabel;
        private Label performanceLabel;
        private Label easeOfUseLabel;
        private GroupBox grpContactInfo;
        private Label nameLabel;
        private TextBox phoneTextBox;
        private Label phoneLabel;
        private TextBox emailTextBox;
        private Label emailLabel;
        private TextBox nameTextBox;
        private TextBox companyTextBox;
        private Label companyLabel;
        private ToolTip toolTips;
        /// <summary>
        /// Fixed "+" and "-" marks above and below each vertical slider, numbered 1 to 6 from left
        /// to right.
        /// </summary>
        private Label minus1;
        private Label plus1;
        private Label minus6;
        private Label plus6;
        private Label minus5;
        private Label plus5;
        private Label minus4;
        private Label plus4;
        private Label minus3;
        private Label plus3;
        private Label minus2;
        private Label plus2;

        public FeedbackMoreDetails()
            : base()
        {
            InitializeComponent();

            // These controls are excluded because their text is either literal "+" or "-" marks or
            // is assigned explicitly in LocalizeStaticText.
            ExcludeControlFromLocalization(btnOK);
            ExcludeControlFromLocalization(btnCancel);

            ExcludeControlFromLocalization(plus1);
            ExcludeControlFromLocalization(minus1);

            ExcludeControlFromLocalization(plus2);
            ExcludeControlFromLocalization(minus2);

            ExcludeControlFromLocalization(plus3);
            ExcludeControlFromLocalization(minus3);

            ExcludeControlFromLocalization(plus4);
            ExcludeControlFromLocalization(minus4);

            ExcludeControlFromLocalization(plus5);
            ExcludeControlFromLocalization(minus5);

            ExcludeControlFromLocalization(plus6);
            ExcludeControlFromLocalization(minus6);

            ExcludeControlFromLocalization(installLabel);
            ExcludeControlFromLocalization(robustnessLabel);
            ExcludeControlFromLocalization(securityLabel);
            ExcludeControlFromLocalization(scalabilityLabel);
            ExcludeControlFromLocalization(performanceLabel);
            ExcludeControlFromLocalization(easeOfUseLabel);
        }

        public FeedbackMoreDetails(int value)
            : this()
        {
            // Only non-null saved values overwrite the boxes, so a null setting leaves the field
            // empty; comments are never restored from settings.
            if(Properties.Settings.Default.CustomerName != null)
            {
                nameTextBox.Text = Properties.Settings.Default.CustomerName;
            }
            if(Properties.Settings.Default.CustomerEmail != null)
            {
                emailTextBox.Text = Properties.Settings.Default.CustomerEmail;
            }
            if(Properties.Settings.Default.CustomerPhone != null)
            {
                phoneTextBox.Text = Properties.Settings.Default.CustomerPhone;
            }
            if(Properties.Settings.Default.CustomerCompany != null)
            {
                companyTextBox.Text = Properties.Settings.Default.CustomerCompany;
            }
            // Every slider gets the same score, and it must lie inside the TrackBar range. No
            // Minimum or Maximum is set here, so the defaults of 0 to 10 apply and a value such as
            // 11 throws.
            installEvaluator.Value = value;
            robustnessEvaluator.Value = value;
            securityEvaluator.Value = value;
            scalabilityEvaluator.Value = value;
            performanceEvaluator.Value = value;
            easeOfUseEvaluator.Value = value;
        }

        /// <summary>
        /// Restores a complete earlier entry, including comments, without the null checks the
        /// integer constructor makes; ratings must still fall within the slider range.
        /// </summary>
        public FeedbackMoreDetails(FeedbackData feedbackData)
            : this()
        {
            installEvaluator.Value = feedbackData.Install;
            robustnessEvaluator.Value = feedbackData.Robustness;
            securityEvaluator.Value = feedbackData.Security;
            scalabilityEvaluator.Value = feedbackData.Scalability;
            performanceEvaluator.Value = feedbackData.Performance;
            easeOfUseEvaluator.Value = feedbackData.EaseOfUse;
            nameTextBox.Text = feedbackData.CustomerName;
            emailTextBox.Text = feedbackData.Email;
            phoneTextBox.Text = feedbackData.Phone;
            companyTextBox.Text = feedbackData.Company;
            commentsTextBox.Text = feedbackData.Comments;
        }

        /// <summary>
        /// Calls the base first, then fills the factor labels, their tooltips and the button
        /// captions from the string table. Each slider gets the same tooltip as its label, so
        /// hovering either one shows the same help.
        /// </summary>
        protected override void LocalizeStaticText()
        {
            base.LocalizeStaticText();

            installLabel.Text =
                Resources.StringTable.GetString("FEEDBACK_INSTALL");
            robustnessLabel.Text =
                Resources.StringTable.GetString("FEEDBACK_ROBUSTNESS");
            securityLabel.Text =
                Resources.StringTable.GetString("FEEDBACK_SECURITY");
            scalabilityLabel.Text =
                Resources.StringTable.GetString("FEEDBACK_SCALABILITY");
            performanceLabel.Text =
                Resources.StringTable.GetString("FEEDBACK_PERFORMANCE");
            easeOfUseLabel.Text =
                Resources.StringTable.GetString("FEEDBACK_EASE_OF_USE");

            toolTips.SetToolTip(easeOfUseLabel, Resources.StringTable.GetString("FEEDBACK_EASE_OF_USE_TOOLTIP"));
            toolTips.SetToolTip(easeOfUseEvaluator, Resources.StringTable.GetString("FEEDBACK_EASE_OF_USE_TOOLTIP"));
            toolTips.SetToolTip(performanceLabel, Resources.StringTable.GetString("FEEDBACK_PERFORMANCE_TOOLTIP"));
            toolTips.SetToolTip(performanceEvaluator, Resources.StringTable.GetString("FEEDBACK_PERFORMANCE_TOOLTIP"));
            toolTips.SetToolTip(scalabilityLabel, Resources.StringTable.GetString("FEEDBACK_SCALABILITY_TOOLTIP"));
            toolTips.SetToolTip(scalabilityEvaluator, Resources.StringTable.GetString("FEEDBACK_SCALABILITY_TOOLTIP"));
            toolTips.SetToolTip(securityLabel, Resources.StringTable.GetString("FEEDBACK_SECURITY_TOOLTIP"));
            toolTips.SetToolTip(securityEvaluator, Resources.StringTable.GetString("FEEDBACK_SECURITY_TOOLTIP"));
            toolTips.SetToolTip(robustnessLabel, Resources.StringTable.GetString("FEEDBACK_ROBUSTNESS_TOOLTIP"));
            toolTips.SetToolTip(robustnessEvaluator, Resources.StringTable.GetString("FEEDBACK_ROBUSTNESS_TOOLTIP"));
            toolTips.SetToolTip(installLabel, Resources.StringTable.GetString("FEEDBACK_INSTALL_TOOLTIP"));
            toolTips.SetToolTip(installEvaluator, Resources.StringTable.GetString("FEEDBACK_INSTALL_TOOLTIP"));

            btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");
            btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");

            // Runs only after both button texts are assigned, so the aligner works from the
            // localized captions.
            ButtonAligner buttonAligner = new ButtonAligner();
            buttonAligner.AddControl(btnOK);
            buttonAligner.AddControl(btnCancel);
            buttonAligner.Layout();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);

            // Location is a struct, so it is copied, changed and assigned back. For example, a
            // dialog placed at Y = 200 ends up at Y = 230.
            Point p = this.Location;
            p.Y += VERTICAL_OFFSET;
            this.Location = p;

            // Puts the initial focus on OK, so Enter confirms without the user tabbing through the
            // sliders first.
            btnOK.Focus();
            btnOK.Select();
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Saves the contact fields, but not the comments or ratings, so the next dialog built
            // with the integer constructor starts with these values.
            Properties.Settings.Default.CustomerName = nameTextBox.Text;
            Properties.Settings.Default.CustomerEmail = emailTextBox.Text;
            Properties.Settings.Default.CustomerPhone = phoneTextBox.Text;
            Properties.Settings.Default.CustomerCompany = companyTextBox.Text;
            Properties.Settings.Default.Save();
            // The designer sets no DialogResult on btnOK, so this line is what makes ShowDialog
            // return OK.
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Builds a new FeedbackData from the live control values on each read, so it reflects
        /// whatever the controls held at the moment of access, whether or not OK was pressed.
        /// </summary>
        public FeedbackData FeedbackData
        {
            get
            {
                FeedbackData feedbackData = new FeedbackData();
                feedbackData.Comments = commentsTextBox.Text;
                feedbackData.EaseOfUse = easeOfUseEvaluator.Value;
                feedbackData.Performance = performanceEvaluator.Value;
                feedbackData.Scalability = scalabilityEvaluator.Value;
                feedbackData.Security = securityEvaluator.Value;
                feedbackData.Robustness = robustnessEvaluator.Value;
                feedbackData.Install = installEvaluator.Value;

                feedbackData.CustomerName = nameTextBox.Text;
                feedbackData.Email = emailTextBox.Text;
                feedbackData.Phone = phoneTextBox.Text;
                feedbackData.Company = companyTextBox.Text;

                return feedbackData;
            }
        }

        /// <summary>
        /// Matches on the language part of the current culture only, in lower case. For example,
        /// en-GB gives "en" and returns true, while fr-FR gives "fr" and returns false.
        /// </summary>
        private bool IsEnglishCulture()
        {
            string currentCulture = CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            if(currentCulture != null)
            {
                if(currentCulture.ToLower().CompareTo("en") == 0)
                {
                    return true;
                }
                return false;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// For non-English cultures, hides the comments group and clears its text so that
        /// FeedbackData reports empty comments. It then shrinks the form by the group's height, for
        /// example by 106 pixels at the designer size, so no blank band is left.
        /// </summary>
        private void CheckHideComments()
        {
            if(!IsEnglishCulture())
            {
                grpComments.Visible = false;
                commentsTextBox.Text = string.Empty;
                Height = Height - grpComments.Height;
            }
        }

        /// <summary>
        /// Disposes the component container, which holds the tooltips, before the base releases the
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if(disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three groups inside ContentArea from top to bottom: factors, contact info and
        /// comments. The six vertical sliders sit 99 pixels apart starting at x = 35, in this
        /// order: ease of use, performance, scalability, security, robustness and install. All
        /// start at 7, with "+" above each slider, where the maximum lies, and "-" below it.
        /// btnCancel carries DialogResult.Cancel and is also the form's CancelButton, so Escape
        /// cancels, while btnOK is the AcceptButton.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.btnCancel = new PelvetroButton();
            this.btnOK = new PelvetroButton();
            this.grpComments = new GroupBox();
            this.commentsTextBox = new TextBox();
            this.grpFactors = new GroupBox();
            this.minus6 = new Label();
            this.plus6 = new Label();
            this.minus5 = new Label();
            this.plus5 = new Label();
            this.minus4 = new Label();
            this.plus4 = new Label();
            this.minus3 = new Label();
            this.plus3 = new Label();
            this.minus2 = new Label();
            this.plus2 = new Label();
            this.minus1 = new Label();
            this.plus1 = new Label();
            this.installEvaluator = new TrackBar();
            this.installLabel = new Label();
            this.robustnessEvaluator = new TrackBar();
            this.securityEvaluator = new TrackBar();
            this.scalabilityEvaluator = new TrackBar();
            this.performanceEvaluator = new TrackBar();
            this.easeOfUseEvaluator = new TrackBar();
            this.robustnessLabel = new Label();
            this.securityLabel = new Label();
            this.scalabilityLabel = new Label();
            this.performanceLabel = new Label();
            this.easeOfUseLabel = new Label();
            this.grpContactInfo = new GroupBox();
            this.companyTextBox = new TextBox();
            this.companyLabel = new Label();
            this.phoneTextBox = new TextBox();
            this.phoneLabel = new Label();
            this.emailTextBox = new TextBox();
            this.emailLabel = new Label();
            this.nameTextBox = new TextBox();
            this.nameLabel = new Label();
            this.toolTips = new ToolTip(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.grpComments.SuspendLayout();
            this.grpFactors.SuspendLayout();
            ((ISupportInitialize)(this.installEvaluator)).BeginInit();
            ((ISupportInitialize)(this.robustnessEvaluator)).BeginInit();
            ((ISupportInitialize)(this.securityEvaluator)).BeginInit();
            ((ISupportInitialize)(this.scalabilityEvaluator)).BeginInit();
            ((ISupportInitialize)(this.performanceEvaluator)).BeginInit();
            ((ISupportInitialize)(this.easeOfUseEvaluator)).BeginInit();
            this.grpContactInfo.SuspendLayout();
            this.SuspendLayout();
            //
            // BaseButtonBar
            //
            this.BaseButtonBar.Controls.Add(this.btnOK);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Location = new Point(0, 411);
            this.BaseButtonBar.Size = new Size(632, 40);
            this.BaseButtonBar.TabIndex = 0;
            //
            // ContentArea
            //
            this.ContentArea.Controls.Add(this.grpContactInfo);
            this.ContentArea.Controls.Add(this.grpComments);
            this.ContentArea.Controls.Add(this.grpFactors);
            this.ContentArea.Size = new Size(632, 411);
            //
            // btnCancel
            //
            this.btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.btnCancel.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.Location = new Point(552, 8);
            this.btnCancel.Margin = new Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(75, 24);
            this.btnCancel.TabIndex = 1;
            this.btnCancel.Text = "*Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.cancelButton_Click);
            //
            // btnOK
            //
            this.btnOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.btnOK, true);
            this.btnOK.AutoSize = true;
            this.btnOK.Font = new Font("Microsoft Sans Serif", 8.25F);
            this.btnOK.Location = new Point(471, 8);
            this.btnOK.Margin = new Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new Size(75, 24);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "*OK";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new EventHandler(this.okButton_Click);
            //
            // grpComments
            //
            this.grpComments.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.grpComments.Controls.Add(this.commentsTextBox);
            this.grpComments.Location = new Point(12, 294);
            this.grpComments.MinimumSize = new Size(298, 100);
            this.grpComments.Name = "grpComments";
            this.grpComments.Size = new Size(603, 106);
            this.grpComments.TabIndex = 2;
            this.grpComments.TabStop = false;
            this.grpComments.Text = "FEEDBACK_COMMENTS";
            //
            // commentsTextBox
            //
            this.commentsTextBox.AcceptsReturn = true;
            this.commentsTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.commentsTextBox.Location = new Point(17, 24);
            this.commentsTextBox.Multiline = true;
            this.commentsTextBox.Name = "commentsTextBox";
            this.commentsTextBox.ScrollBars = ScrollBars.Vertical;
            this.commentsTextBox.Size = new Size(566, 67);
            this.commentsTextBox.TabIndex = 0;
            //
            // grpFactors
            //
            this.grpFactors.Controls.Add(this.minus6);
            this.grpFactors.Controls.Add(this.plus6);
            this.grpFactors.Controls.Add(this.minus5);
            this.grpFactors.Controls.Add(this.plus5);
            this.grpFactors.Controls.Add(this.minus4);
            this.grpFactors.Controls.Add(this.plus4);
            this.grpFactors.Controls.Add(this.minus3);
            this.grpFactors.Controls.Add(this.plus3);
            this.grpFactors.Controls.Add(this.minus2);
            this.grpFactors.Controls.Add(this.plus2);
            this.grpFactors.Controls.Add(this.minus1);
            this.grpFactors.Controls.Add(this.plus1);
            this.grpFactors.Controls.Add(this.installEvaluator);
            this.grpFactors.Controls.Add(this.installLabel);
            this.grpFactors.Controls.Add(this.robustnessEvaluator);
            this.grpFactors.Controls.Add(this.securityEvaluator);
            this.grpFactors.Controls.Add(this.scalabilityEvaluator);
            this.grpFactors.Controls.Add(this.performanceEvaluator);
            this.grpFactors.Controls.Add(this.easeOfUseEvaluator);
            this.grpFactors.Controls.Add(this.robustnessLabel);
            this.grpFactors.Controls.Add(this.securityLabel);
            this.grpFactors.Controls.Add(this.scalabilityLabel);
            this.grpFactors.Controls.Add(this.performanceLabel);
            this.grpFactors.Controls.Add(this.easeOfUseLabel);
            this.grpFactors.Location = new Point(12, 12);
            this.grpFactors.MinimumSize = new Size(301, 151);
            this.grpFactors.Name = "grpFactors";
            this.grpFactors.Size = new Size(603, 161);
            this.grpFactors.TabIndex = 0;
            this.grpFactors.TabStop = false;
            this.grpFactors.Text = "FEEDBACK_STRENGTH_WEAKNESSES";
            //
            // minus6
            //
            this.minus6.AutoSize = true;
            this.minus6.Location = new Point(562, 132);
            this.minus6.Name = "minus6";
            this.minus6.Size = new Size(10, 13);
            this.minus6.TabIndex = 23;
            this.minus6.Text = "-";
            //
            // plus6
            //
            this.plus6.AutoSize = true;
            this.plus6.Location = new Point(562, 48);
            this.plus6.Name = "plus6";
            this.plus6.Size = new Size(13, 13);
            this.plus6.TabIndex = 22;
            this.plus6.Text = "+";
            //
            // minus5
            //
            this.minus5.AutoSize = true;
            this.minus5.Location = new Point(463, 132);
            this.minus5.Name = "minus5";
            this.minus5.Size = new Size(10, 13);
            this.minus5.TabIndex = 19;
            this.minus5.Text = "-";
            //
            // plus5
            //
            this.plus5.AutoSize = true;
            this.plus5.Location = new Point(463, 48);
            this.plus5.Name = "plus5";
            this.plus5.Size = new Size(13, 13);
            this.plus5.TabIndex = 18;
            this.plus5.Text = "+";
            //
            // minus4
            //
            this.minus4.AutoSize = true;
            this.minus4.Location = new Point(364, 132);
            this.minus4.Name = "minus4";
            this.minus4.Size = new Size(10, 13);
            this.minus4.TabIndex = 15;
            this.minus4.Text = "-";
            //
            // plus4
            //
            this.plus4.AutoSize = true;
            this.plus4.Location = new Point(364, 48);
            this.plus4.Name = "plus4";
            this.plus4.Size = new Size(13, 13);
            this.plus4.TabIndex = 14;
            this.plus4.Text = "+";
            //
            // minus3
            //
            this.minus3.AutoSize = true;
            this.minus3.Location = new Point(265, 132);
            this.minus3.Name = "minus3";
            this.minus3.Size = new Size(10, 13);
            this.minus3.TabIndex = 11;
            this.minus3.Text = "-";
            //
            // plus3
            //
            this.plus3.AutoSize = true;
            this.plus3.Location = new Point(265, 48);
            this.plus3.Name = "plus3";
            this.plus3.Size = new Size(13, 13);
            this.plus3.TabIndex = 10;
            this.plus3.Text = "+";
            //
            // minus2
            //
            this.minus2.AutoSize = true;
            this.minus2.Location = new Point(166, 132);
            this.minus2.Name = "minus2";
            this.minus2.Size = new Size(10, 13);
            this.minus2.TabIndex = 7;
            this.minus2.Text = "-";
            //
            // plus2
            //
            this.plus2.AutoSize = true;
            this.plus2.Location = new Point(166, 48);
            this.plus2.Name = "plus2";
            this.plus2.Size = new Size(13, 13);
            this.plus2.TabIndex = 6;
            this.plus2.Text = "+";
            //
            // minus1
            //
            this.minus1.AutoSize = true;
            this.minus1.Location = new Point(67, 132);
            this.minus1.Name = "minus1";
            this.minus1.Size = new Size(10, 13);
            this.minus1.TabIndex = 3;
            this.minus1.Text = "-";
            //
            // plus1
            //
            this.plus1.AutoSize = true;
            this.plus1.Location = new Point(67, 48);
            this.plus1.Name = "plus1";
            this.plus1.Size = new Size(13, 13);
            this.plus1.TabIndex = 2;
            this.plus1.Text = "+";
            //
            // installEvaluator
            //
            this.installEvaluator.Cursor = Cursors.Hand;
            this.installEvaluator.Location = new Point(530, 42);
            this.installEvaluator.Name = "installEvaluator";
            this.installEvaluator.Orientation = Orientation.Vertical;
            this.installEvaluator.Size = new Size(45, 112);
            this.installEvaluator.TabIndex = 21;
            this.installEvaluator.Value = 7;
            //
            // installLabel
            //
            this.installLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.installLabel.AutoSize = true;
            this.installLabel.Location = new Point(521, 26);
            this.installLabel.Name = "installLabel";
            this.installLabel.Size = new Size(38, 13);
            this.installLabel.TabIndex = 20;
            this.installLabel.Text = "*Install";
            //
            // robustnessEvaluator
            //
            this.robustnessEvaluator.Cursor = Cursors.Hand;
            this.robustnessEvaluator.Location = new Point(431, 42);
            this.robustnessEvaluator.Name = "robustnessEvaluator";
            this.robustnessEvaluator.Orientation = Orientation.Vertical;
            this.robustnessEvaluator.Size = new Size(45, 112);
            this.robustnessEvaluator.TabIndex = 17;
            this.robustnessEvaluator.Value = 7;
            //
            // securityEvaluator
            //
            this.securityEvaluator.Cursor = Cursors.Hand;
            this.securityEvaluator.Location = new Point(332, 42);
            this.securityEvaluator.Name = "securityEvaluator";
            this.securityEvaluator.Orientation = Orientation.Vertical;
            this.securityEvaluator.Size = new Size(45, 112);
            this.securityEvaluator.TabIndex = 13;
            this.securityEvaluator.Value = 7;
            //
            // scalabilityEvaluator
            //
            this.scalabilityEvaluator.Cursor = Cursors.Hand;
            this.scalabilityEvaluator.Location = new Point(233, 42);
            this.scalabilityEvaluator.Name = "scalabilityEvaluator";
            this.scalabilityEvaluator.Orientation = Orientation.Vertical;
            this.scalabilityEvaluator.Size = new Size(45, 112);
            this.scalabilityEvaluator.TabIndex = 9;
            this.scalabilityEvaluator.Value = 7;
            //
            // performanceEvaluator
            //
            this.performanceEvaluator.Cursor = Cursors.Hand;
            this.performanceEvaluator.Location = new Point(134, 42);
            this.performanceEvaluator.Name = "performanceEvaluator";
            this.performanceEvaluator.Orientation = Orientation.Vertical;
            this.performanceEvaluator.Size = new Size(45, 112);
            this.performanceEvaluator.TabIndex = 5;
            this.performanceEvaluator.Value = 7;
            //
            // easeOfUseEvaluator
            //
            this.easeOfUseEvaluator.Cursor = Cursors.Hand;
            this.easeOfUseEvaluator.Location = new Point(35, 42);
            this.easeOfUseEvaluator.Name = "easeOfUseEvaluator";
            this.easeOfUseEvaluator.Orientation = Orientation.Vertical;
            this.easeOfUseEvaluator.Size = new Size(45, 112);
            this.easeOfUseEvaluator.TabIndex = 1;
            this.easeOfUseEvaluator.Value = 7;
            //
            // robustnessLabel
            //
            this.robustnessLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.robustnessLabel.AutoSize = true;
            this.robustnessLabel.Location = new Point(422, 26);
            this.robustnessLabel.Name = "robustnessLabel";
            this.robustnessLabel.Size = new Size(67, 13);
            this.robustnessLabel.TabIndex = 16;
            this.robustnessLabel.Text = "*Robustness";
            //
            // securityLabel
            //
            this.securityLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.securityLabel.AutoSize = true;
            this.securityLabel.Location = new Point(323, 26);
            this.securityLabel.Name = "securityLabel";
            this.securityLabel.Size = new Size(49, 13);
            this.securityLabel.TabIndex = 12;
            this.securityLabel.Text = "*Security";
            //
            // scalabilityLabel
            //
            this.scalabilityLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.scalabilityLabel.AutoSize = true;
            this.scalabilityLabel.Location = new Point(224, 26);
            this.scalabilityLabel.Name = "scalabilityLabel";
            this.scalabilityLabel.Size = new Size(58, 13);
            this.scalabilityLabel.TabIndex = 8;
            this.scalabilityLabel.Text = "*Scalability";
            //
            // performanceLabel
            //
            this.performanceLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.performanceLabel.AutoSize = true;
            this.performanceLabel.Location = new Point(125, 26);
            this.performanceLabel.Name = "performanceLabel";
            this.performanceLabel.Size = new Size(71, 13);
            this.performanceLabel.TabIndex = 4;
            this.performanceLabel.Text = "*Performance";
            //
            // easeOfUseLabel
            //
            this.easeOfUseLabel.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.easeOfUseLabel.AutoSize = true;
            this.easeOfUseLabel.Location = new Point(26, 26);
            this.easeOfUseLabel.Name = "easeOfUseLabel";
            this.easeOfUseLabel.Size = new Size(67, 13);
            this.easeOfUseLabel.TabIndex = 0;
            this.easeOfUseLabel.Text = "*Ease of use";
            //
            // grpContactInfo
            //
            this.grpContactInfo.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.grpContactInfo.Controls.Add(this.companyTextBox);
            this.grpContactInfo.Controls.Add(this.companyLabel);
            this.grpContactInfo.Controls.Add(this.phoneTextBox);
            this.grpContactInfo.Controls.Add(this.phoneLabel);
            this.grpContactInfo.Controls.Add(this.emailTextBox);
            this.grpContactInfo.Controls.Add(this.emailLabel);
            this.grpContactInfo.Controls.Add(this.nameTextBox);
            this.grpContactInfo.Controls.Add(this.nameLabel);
            this.grpContactInfo.Location = new Point(12, 179);
            this.grpContactInfo.Name = "grpContactInfo";
            this.grpContactInfo.Size = new Size(603, 109);
            this.grpContactInfo.TabIndex = 1;
            this.grpContactInfo.TabStop = false;
            this.grpContactInfo.Text = "FEEDBACK_CONTACT_INFO";
            //
            // companyTextBox
            //
            this.companyTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.companyTextBox.Location = new Point(308, 33);
            this.companyTextBox.Name = "companyTextBox";
            this.companyTextBox.Size = new Size(275, 20);
            this.companyTextBox.TabIndex = 5;
            //
            // companyLabel
            //
            this.companyLabel.AutoSize = true;
            this.companyLabel.Location = new Point(305, 16);
            this.companyLabel.Name = "companyLabel";
            this.companyLabel.Size = new Size(122, 13);
            this.companyLabel.TabIndex = 4;
            this.companyLabel.Text = "FEEDBACK_COMPANY";
            //
            // phoneTextBox
            //
            this.phoneTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.phoneTextBox.Location = new Point(308, 73);
            this.phoneTextBox.Name = "phoneTextBox";
            this.phoneTextBox.Size = new Size(275, 20);
            this.phoneTextBox.TabIndex = 7;
            //
            // phoneLabel
            //
            this.phoneLabel.AutoSize = true;
            this.phoneLabel.Location = new Point(305, 56);
            this.phoneLabel.Name = "phoneLabel";
            this.phoneLabel.Size = new Size(107, 13);
            this.phoneLabel.TabIndex = 6;
            this.phoneLabel.Text = "FEEDBACK_PHONE";
            //
            // emailTextBox
            //
            this.emailTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.emailTextBox.Location = new Point(17, 73);
            this.emailTextBox.Name = "emailTextBox";
            this.emailTextBox.Size = new Size(275, 20);
            this.emailTextBox.TabIndex = 3;
            //
            // emailLabel
            //
            this.emailLabel.AutoSize = true;
            this.emailLabel.Location = new Point(13, 56);
            this.emailLabel.Name = "emailLabel";
            this.emailLabel.Size = new Size(101, 13);
            this.emailLabel.TabIndex = 2;
            this.emailLabel.Text = "FEEDBACK_EMAIL";
            //
            // nameTextBox
            //
            this.nameTextBox.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.nameTextBox.Location = new Point(17, 33);
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new Size(275, 20);
            this.nameTextBox.TabIndex = 1;
            //
            // nameLabel
            //
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new Point(14, 16);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(100, 13);
            this.nameLabel.TabIndex = 0;
            this.nameLabel.Text = "FEEDBACK_NAME";
            //
            // FeedbackMoreDetails
            //
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new Size(632, 451);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FeedbackMoreDetails";
            this.Text = "FEEDBACK_PROVIDE_MORE_DETAILS_TITLE";
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.grpComments.ResumeLayout(false);
            this.grpComments.PerformLayout();
            this.grpFactors.ResumeLayout(false);
            this.grpFactors.PerformLayout();
            ((ISupportInitialize)(this.installEvaluator)).EndInit();
            ((ISupportInitialize)(this.robustnessEvaluator)).EndInit();
            ((ISupportInitialize)(this.securityEvaluator)).EndInit();
            ((ISupportInitialize)(this.scalabilityEvaluator)).EndInit();
            ((ISupportInitialize)(this.performanceEvaluator)).EndInit();
            ((ISupportInitialize)(this.easeOfUseEvaluator)).EndInit();
            this.grpContactInfo.ResumeLayout(false);
            this.grpContactInfo.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
