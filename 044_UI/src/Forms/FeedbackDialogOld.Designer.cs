using System;
using System.Drawing;
using System.IO;
using System.Management;
using System.Runtime.Remoting;
using System.Text;
using System.Windows.Forms;
using System.Web;
using UI.Controls;

namespace UI.Forms {
    public class FeedbackDialogOld : BaseDialog {

        #region Constructors

        /// <summary>
        /// FeedbackDialog constructor.
        /// The score system defined by Net Promoter is 0 to 10.
        /// </summary>
        public FeedbackDialogOld()
            : base() {

            InitializeComponent();

            // Wire up the event handlers for the trackbars to update the smiley graphic
            this.smiley.ValueChanged += new EventHandler(Smiley_ValueChanged);
            this.mainEvaluator.ValueChanged += new EventHandler(Evaluator_ValueChanged);

            // Initialize the user choice to the default
            this.mainEvaluator.Value = 10;
            smiley.Value = 10;

            // don't localize these controls under any circumstances
            this.ExcludeControlFromLocalization(this.moreDetailsLink);
            this.ExcludeControlFromLocalization(this.btnOK);
            this.ExcludeControlFromLocalization(this.btnCancel);

            string userTempPath = Path.GetTempPath();
            TEST_FILE = userTempPath + "feedbacktest.txt";
            TEST_SEQUENCE_FILE = userTempPath + "sequencetest.txt";
            TEST_TALLIES_FILE = userTempPath + "talliestest.txt";
        }

        /// <summary>
        /// Optionally hides the smiley graphic and moves the trackbar and labels into its place.
        /// </summary>
        /// <param name="hideGraphic">true to hide the smiley graphic</param>
        public FeedbackDialogOld(bool hideGraphic)
            : this() {

            if (hideGraphic) {
                // Hide the smiley
                this.smiley.Visible = false;

                // Move the trackbar, label and headers
                this.mainEvaluator.Location = new Point(44, 63);
                this.extremelyLikelyLabel.Location = new Point(95, 70);
                extremelyLikelyLabel.AutoSize = true;
                this.neutralLabel.Location = new Point(95, 129);
                neutralLabel.AutoSize = true;
                this.notLikelyLabel.Location = new Point(95, 187);
                notLikelyLabel.AutoSize = true;
            }
        }

        #endregion Constructors

        #region Properties

        public Controls.NetPromoter NetPromoter {

            get { return new Controls.NetPromoter(this.mainEvaluator.Value); }
            set { this.mainEvaluator.Value = Controls.NetPromoter.ConstrainValue(value.Value); }
        }

        #endregion Properties

        #region Methods

        protected override void OnLoad(EventArgs args) {

            base.OnLoad(args);

            // Make the OK button the default focus button
            this.btnOK.Focus();
            this.btnOK.Select();
        }

        protected override void LocalizeStaticText() {

            base.LocalizeStaticText();

            moreDetailsLink.Text = Resources.StringTable.GetString("FEEDBACK_PROVIDE_MORE_DETAILS_LINK");
            btnOK.Text = Resources.StringTable.GetString("BUTTON_SUBMIT");
            btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");

            Controls.ButtonAligner aligner = new Controls.ButtonAligner();
            aligner.AddControl(btnOK);
            aligner.AddControl(btnCancel);
            aligner.Layout();
        }

        #endregion

        #region Handlers

        #region Evaluator value event handlers

        private void Evaluator_ValueChanged(object sender, EventArgs e) {

            // Update the graphic accordingly
            smiley.Value = mainEvaluator.Value;
            CheckForLowScore(mainEvaluator.Value);
        }

        private void Smiley_ValueChanged(object sender, EventArgs args) {

            // Update the trackbar value accordingly
            this.mainEvaluator.Value = smiley.Value;
            CheckForLowScore(smiley.Value);
        }

        private void CheckForLowScore(int value) {

            if (value < LOW_SCORE) {
                this.moreDetailsLink.Text = Resources.StringTable.GetString("FEEDBACK_LOW_SCORE_PROVIDE_MORE_DETAILS_LINK");
            }
            else {
                this.moreDetailsLink.Text = Resources.StringTable.GetString("FEEDBACK_PROVIDE_MORE_DETAILS_LINK");
            }
        }

        #endregion

        #region Form button event handlers

        private void sendFeaturesLink_Click(object sender, EventArgs e) {
            this.Cursor = Cursors.WaitCursor;

            try {
                // Make sure hds catches the last bit of activity
                UI.UsageAnalysis.Analyzer.Instance.Save();

                // Open the collected data, HDS should have saved it just prior to this
                System.Diagnostics.Process p = new System.Diagnostics.Process();
                System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("Notepad.exe", UI.UsageAnalysis.ActionSequence.FilePath);
                startInfo.UseShellExecute = true;
                p.StartInfo = startInfo;
                p.Start();

                // Open the collected data, HDS should have saved it just prior to this
                System.Diagnostics.Process p2 = new System.Diagnostics.Process();
                startInfo = new System.Diagnostics.ProcessStartInfo("Notepad.exe", UI.UsageAnalysis.Tallies.FilePath);
                startInfo.UseShellExecute = true;
                p2.StartInfo = startInfo;
                p2.Start();
            }
            catch (Exception) {
            }
            finally {
                this.Cursor = Cursors.Default;
            }
        }

        private void mPrivacyStatementLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {

            Forms.FeedbackPrivacyStatement privacyStatement = new UI.Forms.FeedbackPrivacyStatement();
            privacyStatement.ShowDialog(this);
        }

        private void btnOK_Click(object sender, EventArgs args) {

            string httpURL = "https://feedback-server.example/feedback/smiley/commit.asp";

            this.Cursor = Cursors.WaitCursor;

            string productName = "";
            string productVersion = null;

            try {
                productName = Application.ProductName;
                productVersion = Application.ProductVersion;

                StringBuilder s = new StringBuilder();

                s.Append("<FORM ID=\"smiley_test\" name=\"smiley_test\" METHOD=POST ACTION=\"commit.asp\">");
                s.Append("form_comment=form_comment");
                s.Append("&Category=General");
                s.Append("&button_submit=button_submit");

                s.Append("&reaction=" + this.mainEvaluator.Value.ToString());
                s.Append("&select_sendscreenshot=False");
                s.Append("&cid=0");

                s.Append("&hidden_productname=");
                s.Append(HttpUtility.UrlEncode(productName));
                s.Append("&hidden_productversion=");
                s.Append(HttpUtility.UrlEncode(productVersion));

                // If the user has only operated the ratings control and not brought up the "more details" dialog,
                // there is no information for the other more detailed fields.  
                // In this case we will create a set of defaults.
                if (this.feedbackData == null) {

                    FeedbackMoreDetails moreDetailsDlg = new FeedbackMoreDetails(this.mainEvaluator.Value);
                    this.feedbackData = moreDetailsDlg.FeedbackData;
                }

                s.Append("&comment=");
                s.Append(HttpUtility.UrlEncode(feedbackData.Comments));
                s.Append("&company=");
                s.Append(HttpUtility.UrlEncode(feedbackData.Company));

                string firstName = "";
                string lastName = "";
                if (feedbackData.CustomerName != null) {

                    string fullName = feedbackData.CustomerName.Trim();
                    int spaceIndex = fullName.LastIndexOf(' ');

                    if (spaceIndex != -1) {

                        firstName = fullName.Substring(0, spaceIndex);
                        lastName = fullName.Substring(spaceIndex + 1);
                    }
                }

                s.Append("&fname=");
                s.Append(HttpUtility.UrlEncode(firstName));

                s.Append("&lname=");
                s.Append(HttpUtility.UrlEncode(lastName));

                s.Append("&email=");
                s.Append(HttpUtility.UrlEncode(feedbackData.Email));

                s.Append("&phone=");
                s.Append(HttpUtility.UrlEncode(feedbackData.Phone));

                s.Append("&easeOfUse=" + feedbackData.EaseOfUse.ToString());
                s.Append("&performance=" + feedbackData.Performance.ToString());
                s.Append("&scalability=" + feedbackData.Scalability.ToString());
                s.Append("&security=" + feedbackData.Security.ToString());
                s.Append("&robustness=" + feedbackData.Robustness.ToString());
                s.Append("&install=" + feedbackData.Install.ToString());

                s.Append("&id=" + HttpUtility.UrlEncode(UsageAnalysis.Context.ActiveContext.Hash1));

                if (this.sendFeaturesCheckbox.Checked) {
                    UI.UsageAnalysis.Analyzer.Instance.Save();

                    string strMaterialPath = "https://feedback-server.example/";

                    if (strMaterialPath != null && strMaterialPath.Length > 0) {

                        s.Append("&hidden_uploadpath=" + strMaterialPath);
                        FileInfo f = new FileInfo(UsageAnalysis.ActionSequence.FilePath);
                        if (f.Exists) {
                            s.Append("&hidden_sequencefile=" + HttpUtility.UrlEncode(f.Name));
                            if (!SendFile(strMaterialPath, UsageAnalysis.ActionSequence.FilePath, TEST_SEQUENCE_FILE)) {
                                this.DialogResult = DialogResult.None;
                                return;
                            }

                        }

                        FileInfo f2 = new FileInfo(UsageAnalysis.Tallies.FilePath);
                        if (f2.Exists) {
                            s.Append("&hidden_talliesfile=" + HttpUtility.UrlEncode(f2.Name));
                            if (!SendFile(strMaterialPath, UsageAnalysis.Tallies.FilePath, TEST_TALLIES_FILE)) {
                                this.DialogResult = DialogResult.None;
                                return;
                            }
                        }
                    }
                }

                byte[] bytes = Encoding.ASCII.GetBytes(s.ToString());

                if (httpURL.Length > 0) {

                    // Create a web request to the feedback server
                    System.Net.HttpWebRequest Response = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(httpURL));

                    // Set the Method to post to the server
                    Response.Method = "POST";

                    // Set the Type to accommodate the Name/Value pairs that we are going to post
                    Response.ContentType = "application/x-www-form-urlencoded";

                    // Send the form data to the feedback server
                    Response.ContentLength = bytes.Length;

                    Stream stream = Response.GetRequestStream();
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();
                    Response.GetResponse().Close();

                    this.Cursor = Cursors.Default;
                }
                else {

                    // Without a server URL, write the form data to a local test file
                    System.Net.WebRequest responseFile = System.Net.WebRequest.Create(new Uri("file:///" + TEST_FILE));
                    responseFile.Method = "POST";
                    responseFile.ContentType = "application/x-www-form-urlencoded";
                    responseFile.ContentLength = bytes.Length;

                    Stream stream = responseFile.GetRequestStream();
                    stream.Write(bytes, 0, bytes.Length);
                    stream.Close();

                    this.Cursor = Cursors.Default;

                    // Now open what we've "sent" in notepad so they can see the capture
                    System.Diagnostics.Process p = new System.Diagnostics.Process();
                    System.Diagnostics.ProcessStartInfo startInfo = new System.Diagnostics.ProcessStartInfo("Notepad.exe", TEST_FILE);
                    startInfo.UseShellExecute = true;
                    p.StartInfo = startInfo;
                    p.Start();
                }
            }
            catch (System.Security.SecurityException e) {

                string strError = Resources.StringTable.GetString("FEEDBACK_ERROR_SECURITY_EXCEPTION");

                this.Cursor = Cursors.Default;
                AlertDialog.ShowError(this.Text, strError, e);
                this.DialogResult = DialogResult.None; //ignore dialog button (inside the sequence of try-catch-finally it was overwritting to cancel)
                return;
            }
            catch (System.Net.WebException e) {
                string strError = Resources.StringTable.GetString("FEEDBACK_ERROR_WEB_EXCEPTION");

                this.Cursor = Cursors.Default;
                AlertDialog.ShowError(this.Text, strError, e);
                this.DialogResult = DialogResult.None; //ignore dialog button (inside the sequence of try-catch-finally it was overwritting to cancel)
                return;

            }
            catch (Exception e) {
                string strError = Resources.StringTable.GetString("FEEDBACK_ERROR");

                this.Cursor = Cursors.Default;
                AlertDialog.ShowError(this.Text, strError, e);
                this.DialogResult = DialogResult.None; //ignore dialog button (inside the sequence of try-catch-finally it was overwritting to cancel)
                return;
            }
            finally {
                this.Cursor = Cursors.Default;
            }

            AlertDialog.ShowSuccess(this.Text, Resources.StringTable.GetString("FEEDBACK_SENT"));
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private bool SendFile(String fileURL, String filename, String testFile) {

            FileStream f = null;
            Stream stream = null;

            try {

                f = new FileStream(filename, FileMode.Open);

                // The file goes as one form-data part between boundary lines, so the server can
                // take it out of the multipart body.
                string boundary = "----------" + DateTime.Now.Ticks.ToString("x");
                byte[] partHeader = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"file\"; filename=\"" + Path.GetFileName(filename) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                byte[] partEnd = Encoding.ASCII.GetBytes("\r\n--" + boundary + "--\r\n");

                System.Net.HttpWebRequest responseFile = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(fileURL));
                responseFile.Method = "POST";
                responseFile.ContentType = "multipart/form-data; boundary=" + boundary;
                responseFile.ContentLength = partHeader.Length + f.Length + partEnd.Length;

                byte[] fileBytes = new byte[f.Length];
                f.Read(fileBytes, 0, (int)f.Length);

                stream = responseFile.GetRequestStream();
                stream.Write(partHeader, 0, partHeader.Length);
                stream.Write(fileBytes, 0, fileBytes.Length);
                stream.Write(partEnd, 0, partEnd.Length);
                stream.Close();
                responseFile.GetResponse().Close();
            }
            catch (Exception e) {
                AlertDialog.ShowError(this.Text, Resources.StringTable.GetString("FEEDBACK_ERROR_SENDING_FILE"), e);
                return false;
            }
            finally {
                if (f != null) {
                    f.Close();
                }

                if (stream != null) {
                    stream.Close();
                }
            }
            return true;
        }

        private void btnCancel_Click(object sender, EventArgs e) {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        #endregion

        #region Other Handlers

        private void moreDetailsLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e) {

            FeedbackMoreDetails moreDetailsDlg = null;

            // If the user has already been into "more details" once,
            // Keep those settings and display
            if (this.feedbackData != null) {
                moreDetailsDlg = new FeedbackMoreDetails(this.feedbackData);
            }
            else {
                moreDetailsDlg = new FeedbackMoreDetails(this.mainEvaluator.Value);
            }

            if (moreDetailsDlg.ShowDialog(this) == DialogResult.OK) {
                this.feedbackData = moreDetailsDlg.FeedbackData;
            }
        }

        #endregion

        #region Dispose

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #endregion Methods

        #region Form Designer generated code

        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        private void InitializeComponent() {

            this.questionLabel = new System.Windows.Forms.Label();
            this.smiley = new UI.Controls.Smiley();
            this.extremelyLikelyLabel = new System.Windows.Forms.Label();
            this.neutralLabel = new System.Windows.Forms.Label();
            this.notLikelyLabel = new System.Windows.Forms.Label();
            this.btnCancel = new UI.Controls.SymButton();
            this.btnOK = new UI.Controls.SymButton();
            this.sendFeaturesCheckbox = new System.Windows.Forms.CheckBox();
            this.sendFeaturesLink = new System.Windows.Forms.LinkLabel();
            this.moreDetailsLink = new System.Windows.Forms.LinkLabel();
            this.mPrivacyStatementLink = new System.Windows.Forms.LinkLabel();
            this.mainEvaluator = new System.Windows.Forms.TrackBar();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainEvaluator)).BeginInit();
            this.SuspendLayout();
            // 
            // ButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnOK);
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 341);
            this.BaseButtonBar.Size = new System.Drawing.Size(366, 27);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.mainEvaluator);
            this.ContentArea.Controls.Add(this.mPrivacyStatementLink);
            this.ContentArea.Controls.Add(this.moreDetailsLink);
            this.ContentArea.Controls.Add(this.sendFeaturesLink);
            this.ContentArea.Controls.Add(this.sendFeaturesCheckbox);
            this.ContentArea.Controls.Add(this.notLikelyLabel);
            this.ContentArea.Controls.Add(this.neutralLabel);
            this.ContentArea.Controls.Add(this.extremelyLikelyLabel);
            this.ContentArea.Controls.Add(this.smiley);
            this.ContentArea.Controls.Add(this.questionLabel);
            this.ContentArea.Size = new System.Drawing.Size(366, 341);
            // 
            // questionLabel
            // 
            this.questionLabel.Location = new System.Drawing.Point(12, 12);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new System.Drawing.Size(336, 49);
            this.questionLabel.TabIndex = 1;
            this.questionLabel.Text = "FEEDBACK_PRODUCT_HOW_LIKELY";
            // 
            // smiley
            // 
            this.smiley.Location = new System.Drawing.Point(15, 64);
            this.smiley.Name = "smiley";
            this.smiley.Size = new System.Drawing.Size(144, 144);
            this.smiley.TabIndex = 2;
            this.smiley.Value = 7;
            // 
            // extremelyLikelyLabel
            // 
            this.extremelyLikelyLabel.Location = new System.Drawing.Point(232, 71);
            this.extremelyLikelyLabel.Name = "extremelyLikelyLabel";
            this.extremelyLikelyLabel.Size = new System.Drawing.Size(113, 33);
            this.extremelyLikelyLabel.TabIndex = 4;
            this.extremelyLikelyLabel.Text = "FEEDBACK_EXTREMELY_LIKELY";
            // 
            // neutralLabel
            // 
            this.neutralLabel.Location = new System.Drawing.Point(232, 129);
            this.neutralLabel.Name = "neutralLabel";
            this.neutralLabel.Size = new System.Drawing.Size(117, 33);
            this.neutralLabel.TabIndex = 5;
            this.neutralLabel.Text = "FEEDBACK_NEUTRAL";
            // 
            // notLikelyLabel
            // 
            this.notLikelyLabel.Location = new System.Drawing.Point(232, 188);
            this.notLikelyLabel.Name = "notLikelyLabel";
            this.notLikelyLabel.Size = new System.Drawing.Size(117, 33);
            this.notLikelyLabel.TabIndex = 6;
            this.notLikelyLabel.Text = "FEEDBACK_NOT_LIKELY";
            // 
            // btnCancel
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.AutoSize = true;
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.Location = new System.Drawing.Point(279, 2);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 24);
            this.btnCancel.TabIndex = 11;
            this.btnCancel.Text = "*Cancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnOK
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.btnOK, true);
            this.btnOK.AutoSize = true;
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnOK.Location = new System.Drawing.Point(198, 2);
            this.btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 24);
            this.btnOK.TabIndex = 10;
            this.btnOK.Text = "*Submit";
            this.btnOK.UseVisualStyleBackColor = false;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // sendFeaturesCheckbox
            // 
            this.sendFeaturesCheckbox.CheckAlign = System.Drawing.ContentAlignment.TopLeft;
            this.sendFeaturesCheckbox.Checked = true;
            this.sendFeaturesCheckbox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.sendFeaturesCheckbox.Location = new System.Drawing.Point(15, 234);
            this.sendFeaturesCheckbox.Name = "sendFeaturesCheckbox";
            this.sendFeaturesCheckbox.Size = new System.Drawing.Size(235, 33);
            this.sendFeaturesCheckbox.TabIndex = 7;
            this.sendFeaturesCheckbox.Text = "FEEDBACK_SEND_FEATURES";
            this.sendFeaturesCheckbox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.sendFeaturesCheckbox.UseVisualStyleBackColor = true;
            // 
            // sendFeaturesLink
            // 
            this.sendFeaturesLink.Location = new System.Drawing.Point(256, 234);
            this.sendFeaturesLink.Name = "sendFeaturesLink";
            this.sendFeaturesLink.Size = new System.Drawing.Size(92, 33);
            this.sendFeaturesLink.TabIndex = 8;
            this.sendFeaturesLink.TabStop = true;
            this.sendFeaturesLink.Text = "FEEDBACK_SHOW_ME";
            this.sendFeaturesLink.Click += new System.EventHandler(this.sendFeaturesLink_Click);
            // 
            // moreDetailsLink
            // 
            this.moreDetailsLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.moreDetailsLink.Font = new System.Drawing.Font("Arial", 9F);
            this.moreDetailsLink.Location = new System.Drawing.Point(12, 269);
            this.moreDetailsLink.Name = "moreDetailsLink";
            this.moreDetailsLink.Size = new System.Drawing.Size(342, 42);
            this.moreDetailsLink.TabIndex = 31;
            this.moreDetailsLink.TabStop = true;
            this.moreDetailsLink.Text = "FEEDBACK_PROVIDE_MORE_DETAILS_LINK";
            this.moreDetailsLink.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.moreDetailsLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.moreDetailsLink_LinkClicked);
            // 
            // mPrivacyStatementLink
            // 
            this.mPrivacyStatementLink.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.mPrivacyStatementLink.Font = new System.Drawing.Font("Arial", 9F);
            this.mPrivacyStatementLink.Location = new System.Drawing.Point(2, 311);
            this.mPrivacyStatementLink.Name = "mPrivacyStatementLink";
            this.mPrivacyStatementLink.Size = new System.Drawing.Size(358, 16);
            this.mPrivacyStatementLink.TabIndex = 32;
            this.mPrivacyStatementLink.TabStop = true;
            this.mPrivacyStatementLink.Text = "FEEDBACK_PRIVACY_STATEMENT_LINK";
            this.mPrivacyStatementLink.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.mPrivacyStatementLink_LinkClicked);
            // 
            // mainEvaluator
            // 
            this.mainEvaluator.Cursor = Cursors.Hand;
            this.mainEvaluator.Location = new System.Drawing.Point(181, 64);
            this.mainEvaluator.Name = "mainEvaluator";
            this.mainEvaluator.Orientation = System.Windows.Forms.Orientation.Vertical;
            this.mainEvaluator.Size = new System.Drawing.Size(45, 144);
            this.mainEvaluator.TabIndex = 0;
            this.mainEvaluator.Value = 10;           
            // 
            // FeedbackDialog
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(366, 368);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(685, 400);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(361, 400);
            this.Name = "FeedbackDialog";
            this.Text = "FEEDBACK_TITLE";
            this.BaseButtonBar.ResumeLayout(false);
            this.BaseButtonBar.PerformLayout();
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mainEvaluator)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        #region Fields

        private const int LOW_SCORE = 5;

        string TEST_FILE;
        string TEST_SEQUENCE_FILE;
        string TEST_TALLIES_FILE;

        // Keeps track of the user information entered in the "more details" dialog
        private FeedbackData feedbackData;

        // Required designer variable.
        private System.ComponentModel.IContainer components = null;

        private Controls.Smiley smiley;
        private System.Windows.Forms.Label questionLabel;
        private SymButton btnCancel;
        private System.Windows.Forms.Label notLikelyLabel;
        private System.Windows.Forms.Label neutralLabel;
        private System.Windows.Forms.Label extremelyLikelyLabel;
        private SymButton btnOK;
        private System.Windows.Forms.CheckBox sendFeaturesCheckbox;
        private System.Windows.Forms.LinkLabel sendFeaturesLink;
        private System.Windows.Forms.LinkLabel moreDetailsLink;
        private System.Windows.Forms.LinkLabel mPrivacyStatementLink;
        private System.Windows.Forms.TrackBar mainEvaluator;

        #endregion
    }
}
