using System;
using System.Drawing;
using System.Windows.Forms;
using MIBELIX.MIBELIXObjects;
using MIBELIX.UIControl.Properties;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// Common error message dialog..
    /// </summary>
    public class ErrorDlg : Form
    {
        #region Data Members
        private System.ComponentModel.IContainer components;
        private Panel panel1;
        private PictureBox errorPicture;
        private Label errorTextLabel;
        private Label errorNumberLabel;
        private RichTextBox msgDescriptionTextRTF;
        private UI.Controls.PelvetroButton okButton;
        #endregion

        #region Properties
        /// <summary>
        /// Sets the error text.
        /// </summary>
        /// <value>The error text.</value>
        public string ErrorText
        {
            // Only the last assignment is kept, unlike RecommendedAction, which appends.
            set { errorTextLabel.Text = value; }
        }

        /// <summary>
        /// Sets the error code.
        /// </summary>
        /// <value>The error code.</value>
        public int ErrorCode
        {
            set
            {
                // -1 is the "no code" value passed by the overloads that take no error code. Every
                // other value is shown, including 0.
                if (value != -1)
                {
                    // Some major error like -2147467259 is being sent to the GUI. This is a failure HRESULT which is an error
                    // in Exchange connector or the backend. Simply present the error code since localizing the error number
                    // makes no sense.
                    errorNumberLabel.Text = String.Format(Resources.ErrorCode, value);
                    errorNumberLabel.Visible = true;
                }
                else
                {
                    errorNumberLabel.Visible = false;
                }
            }
        }

        /// <summary>
        /// Adds the recommended action.
        /// </summary>
        /// <value>The recommended action.</value>
        public string RecommendedAction
        {
            set
            {
                // Each assignment appends one paragraph, so the order of assignments is the order
                // shown. For actions "A" then "B" the box holds "A\n\nB\n\n". An empty value still
                // adds the blank lines.
                msgDescriptionTextRTF.Text += value;
                msgDescriptionTextRTF.Text += "\n\n";
            }
        }
        #endregion
        #region Constructor, destructor, initialization, etc.

        /// <summary>
        /// Initializes a new instance of the <see cref="ErrorDlg"/> class.
        /// </summary>
        private ErrorDlg()
        {
            // InitializeComponent creates the controls, so it must run before Localize and before
            // any property setter touches them.
            InitializeComponent();
            Localize();
        }

        /// <summary>
        /// Localizes the controls.
        /// </summary>
        private void Localize()
        {
            okButton.Text = Resources.OKText;
        }

        /// <summary>
        /// Applies high contrast colors.
        /// </summary>
        private void HighContrast()
        {
            // This runs from Load, after the designer has set White and Gainsboro, so it overrides
            // them. Outside high-contrast mode the designer colours stay. The description box and
            // the button keep their designed colours in either mode.
            if (SystemInformation.HighContrast)
            {
                this.BackColor = Color.Black;
                this.panel1.BackColor = Color.Black;
                this.errorTextLabel.BackColor = Color.Black;
                errorTextLabel.ForeColor = Color.White;
                errorNumberLabel.ForeColor = Color.White;
            }
        }

        #endregion
        #region Show Dialog
        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        /// <param name="errorType">The error type.</param>
        public static void ShowErrorDlg(ErrorList errorType)
        {
            // Passes string.Empty for msg and details, and -1 so no error code is shown.
            ShowErrorDlg(errorType, string.Empty, string.Empty, -1);
        }

        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        /// <param name="errorType">The error type.</param>
        /// <param name="errorCode">The error code.</param>
        public static void ShowErrorDlg(ErrorList errorType, int errorCode)
        {
            ShowErrorDlg(errorType, string.Empty, string.Empty, errorCode);
        }

        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        /// <param name="errorType">The error type.</param>
        /// <param name="msg">The MSG.</param>
        public static void ShowErrorDlg(ErrorList errorType, string msg)
        {
            ShowErrorDlg(errorType, msg, string.Empty, -1);
        }

        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        /// <param name="errorType">The error type.</param>
        /// <param name="msg">The error msg.</param>
        /// <param name="errorCode">The error code.</param>
        public static void ShowErrorDlg(ErrorList errorType, string msg, int errorCode)
        {
            ShowErrorDlg(errorType, msg, string.Empty, errorCode);
        }

        /// <summary>
        /// Shows the error dialog.
        /// </summary>
        /// <param name="errorType">Type of the error.</param>
        /// <param name="msg">The message.</param>
        /// <param name="details">The details.</param>
        /// <param name="errorCode">The error code.</param>
        public static void ShowErrorDlg(ErrorList errorType, string msg, string details, int errorCode)
        {
            // The constructor is private, so every dialog comes from here. Each call builds a
            // fresh instance, so actions never carry over from an earlier error.
            ErrorDlg errorDlg = new ErrorDlg();
            errorDlg.FormBorderStyle = FormBorderStyle.FixedDialog;
            // There is no default branch. An ErrorList value without a case shows an empty heading
            // and no actions, plus the error code if one was passed.
            switch (errorType)
            {
                // Error with EIF file
                case ErrorList.Error_EifNotFound:
                    errorDlg.ErrorText = Resources.ErrEifNotFound;
                    errorDlg.RecommendedAction = Resources.EifAction1;
                    errorDlg.RecommendedAction = Resources.EifAction2;
                    break;

                // SPS info not found
                case ErrorList.Error_SPSInfoNotFound:
                    errorDlg.ErrorText = Resources.ErrSpsInfoNotFound;
                    errorDlg.RecommendedAction = Resources.SpsInfoAction1;
                    errorDlg.RecommendedAction = Resources.SpsInfoAction2;
                    break;

                // Failed to use the engine to complete its work
                case ErrorList.Error_FailedToStart:
                    errorDlg.ErrorText = Resources.FailedStartMsg;
                    errorDlg.RecommendedAction = Resources.FailedStartAction1;
                    break;

                // Trying to run on 32-bit system
                case ErrorList.Error_32bitSystem:
                    errorDlg.ErrorText = Resources.On32BitMsg;
                    errorDlg.RecommendedAction = Resources.On32BitAction1;
                    break;

                // Unable to start the engine server
                case ErrorList.Error_UnableToConnect:
                    errorDlg.ErrorText = Resources.UnableToConnectMsg;
                    errorDlg.RecommendedAction = Resources.UnableToConnectAction1;
                    errorDlg.RecommendedAction = Resources.UnableToConnectAction2;
                    break;

                // Error: Missing 64-bit Engine
                case ErrorList.Error_Missing64BitEngine:
                    errorDlg.ErrorText = Resources.NoEngineMsg;
                    errorDlg.RecommendedAction = Resources.NoEngineAction1;
                    errorDlg.RecommendedAction = Resources.NoEngineAction2;
                    break;

                // Error: Missing 32-bit Engine
                case ErrorList.Error_Missing32BitEngine:
                    // Uses the same heading and second action as the 64-bit case. Only the first
                    // action differs.
                    errorDlg.ErrorText = Resources.NoEngineMsg;
                    errorDlg.RecommendedAction = Resources.No32bitEngineAction1;
                    errorDlg.RecommendedAction = Resources.NoEngineAction2;
                    break;

                // Failed to prepare product for release: passed cached error string.
                case ErrorList.Error_PrepareProductFailed:
                    // msg becomes the whole heading. Callers that use an overload without msg get
                    // a blank heading.
                    errorDlg.ErrorText = msg;
                    errorDlg.RecommendedAction = Resources.PrepareFailedAction1;
                    errorDlg.RecommendedAction = Resources.PrepareFailedAction2;
                    break;

                // We have an image that cannot be processed.
                case ErrorList.Error_ImageProcessingFailed:
                    // As above, the heading comes only from msg.
                    errorDlg.ErrorText = msg;
                    errorDlg.RecommendedAction = Resources.CorruptImageAction1;
                    errorDlg.RecommendedAction = Resources.CorruptImageAction2;
                    errorDlg.RecommendedAction = Resources.CorruptImageAction3;
                    break;

                // Error: Missing Driver
                case ErrorList.Error_MissingDriver:
                    errorDlg.ErrorText = Resources.NoDriverMsg;
                    errorDlg.RecommendedAction = Resources.NoDriverAction1;
                    errorDlg.RecommendedAction = Resources.NoDriverAction2;
                    break;

                // Error: Not on network
                case ErrorList.Error_NotOnNetwork:
                    errorDlg.ErrorText = Resources.NoNetworkMsg;
                    errorDlg.RecommendedAction = Resources.NoNetworkAction1;
                    errorDlg.RecommendedAction = Resources.NoNetworkAction2;
                    break;

                // Error: Mount failed where the path to the volume cannot be determined.
                case ErrorList.Error_CannotDeterminePropertyPath:
                    // msg fills the placeholder in MountFailedMsg rather than replacing the
                    // heading.
                    errorDlg.ErrorText = String.Format(Resources.MountFailedMsg, msg);
                    // The "(i)" numbering is added here, not in the resources. The same
                    // VersionMountAction strings appear unnumbered for
                    // Error_CannotDetermineVersion and at other positions for
                    // Error_CannotMountFile.
                    errorDlg.RecommendedAction = string.Format("(i) {0}", Resources.VersionMountAction1);
                    errorDlg.RecommendedAction = string.Format("(ii) {0}", Resources.VersionMountAction2);
                    errorDlg.RecommendedAction = string.Format("(iii) {0}", Resources.VersionMountAction3);
                    break;

                // Error: Failed to complete a mount
                case ErrorList.Error_CannotMountFile:
                    errorDlg.ErrorText = Resources.VersionMountMsg;
                    // Action4 comes first here, so Action1 to Action3 are labelled (ii) to (iv),
                    // not (i) to (iii) as in the property-path case.
                    errorDlg.RecommendedAction = string.Format("(i) {0}", Resources.VersionMountAction4);
                    errorDlg.RecommendedAction = string.Format("(ii) {0}", Resources.VersionMountAction1);
                    errorDlg.RecommendedAction = string.Format("(iii) {0}", Resources.VersionMountAction2);
                    errorDlg.RecommendedAction = string.Format("(iv) {0}", Resources.VersionMountAction3);
                    break;

                // Error: Failure to do something that lead to version type not determined
                case ErrorList.Error_CannotDetermineVersion:
                    errorDlg.ErrorText = Resources.VersionMountMsg;
                    errorDlg.RecommendedAction = Resources.VersionMountAction1;
                    errorDlg.RecommendedAction = Resources.VersionMountAction2;
                    errorDlg.RecommendedAction = Resources.VersionMountAction3;
                    break;

                // Error: MAPI subsystem not installed for Outlook
                case ErrorList.Error_OutlookMissing:
                    errorDlg.ErrorText = Resources.OutlookMissingMsg;
                    errorDlg.RecommendedAction = Resources.OutlookMissingAction1;
                    break;

                // Error: Move to virtual drive failed since drives all in use
                case ErrorList.Error_OutOfDrives:
                    errorDlg.ErrorText = Resources.OutOfDrivesMsg;
                    errorDlg.RecommendedAction = Resources.OutOfDrivesAction1;
                    errorDlg.RecommendedAction = Resources.OutOfDrivesAction2;
                    errorDlg.RecommendedAction = Resources.OutOfDrivesAction3;
                    break;

                // Error: User has chosen My Computer is folder to try to move it to virtual drive
                case ErrorList.Error_NotFolder:
                    errorDlg.ErrorText = Resources.FailedToMapPathMsg;
                    // Here msg goes into the first action, not the heading.
                    errorDlg.RecommendedAction = string.Format(Resources.FailedToMapPathAction1, msg);
                    errorDlg.RecommendedAction = Resources.FailedToMapPathAction2;
                    break;

                // Error: No license or license expired.
                case ErrorList.ErrorNoLicense:
                    errorDlg.ErrorText = Resources.NoLicenseMsg;
                    errorDlg.RecommendedAction = Resources.NoLicenseAction1;
                    errorDlg.RecommendedAction = Resources.NoLicenseAction2;
                    break;

                // Error: General error (usually when internal error occurs)
                case ErrorList.Error_GeneralError:
                    // This case adds no actions, so the description box stays empty and only the
                    // heading carries msg.
                    errorDlg.ErrorText = String.Format(Resources.UnknownError, msg);
                    break;

                // Error: Missing VC SP1 x64
                case ErrorList.Error_MissingVCSP1x64:
                    errorDlg.ErrorText = Resources.MissingVCSP1x64;
                    errorDlg.RecommendedAction = Resources.MissingVCSP1x64Action1;
                    break;

                // Error: VC SP1 x64 install failed.
                case ErrorList.Error_MissingVCSP1x64InstallFailure:
                    errorDlg.ErrorText = Resources.MissingVCSP1x64InstallFailure;
                    errorDlg.RecommendedAction = Resources.MissingVCSP1x64Action1;
                    break;

                // Error: Exchange 2010 has the wrong O/S version (not Windows Server 2008 SP2 or Higher)
                case ErrorList.Error_Exchange2010IncorrectOS:
                    errorDlg.ErrorText = Resources.Ex2010IncorrectOS;
                    errorDlg.RecommendedAction = Resources.Ex2010IncorrectOSAction;
                    break;

                // Error: Exchange 2013 has the wrong O/S version (not Windows Server 2012 or Higher)
                case ErrorList.Error_Exchange2013IncorrectOS:
                    errorDlg.ErrorText = Resources.Ex2013IncorrectOS;
                    errorDlg.RecommendedAction = Resources.Ex2013IncorrectOSAction;
                    break;

                case ErrorList.Error_ExchangeMailboxServerRoleNotFound:
                    errorDlg.ErrorText = Resources.ExMailboxServerRoleNotFound;
                    errorDlg.RecommendedAction = Resources.MailboxNotFoundAction1;
                    errorDlg.RecommendedAction = Resources.MailboxNotFoundAction2;
                    break;

                case ErrorList.Error_Exchange2003NotSupported:
                    errorDlg.ErrorText = Resources.ErrEx2003NotSupported;
                    errorDlg.RecommendedAction = Resources.ErrEx2003NotSupportedAction;
                    break;
            }
            // Set after the switch so every error type handles the code the same way. -1 hides the
            // label.
            errorDlg.ErrorCode = errorCode;
            // okButton is both AcceptButton and CancelButton. Enter, Esc and a click all close the
            // dialog with DialogResult.OK, and the call blocks until then.
            errorDlg.ShowDialog(errorDlg.Owner);
        }
        #endregion
        #region Event Handlers
 
        /// <summary>
        /// Called when [error DLG load].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnErrorDlgLoad(object sender, EventArgs e)
        {
            try
            {
                // The title comes from resources at load time, not from the designer.
                Text = Resources.ProductNameError;
                // Colours are applied after the controls exist and after the designer colours are
                // set.
                HighContrast();
            }
            catch (Exception ex)
            {
                // A failure while setting the title or colours is reported through ErrBox.Show
                // instead of leaving the Load handler.
                ErrBox.Show(ex);
            }
        }
        #endregion
        #region  Destructor, Dispose, etc.

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is only disposed when disposing from managed code and when the designer
            // created it.
            if (disposing && (components != null))
            {
                components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ErrorDlg));
            this.panel1 = new System.Windows.Forms.Panel();
            this.okButton = new UI.Controls.PelvetroButton();
            this.errorNumberLabel = new System.Windows.Forms.Label();
            this.errorPicture = new System.Windows.Forms.PictureBox();
            this.errorTextLabel = new System.Windows.Forms.Label();
            this.msgDescriptionTextRTF = new System.Windows.Forms.RichTextBox();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPicture)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gainsboro;
            this.panel1.Controls.Add(this.okButton);
            this.panel1.Controls.Add(this.errorNumberLabel);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // errorNumberLabel
            // 
            resources.ApplyResources(this.errorNumberLabel, "errorNumberLabel");
            this.errorNumberLabel.Name = "errorNumberLabel";
            // 
            // errorPicture
            // 
            this.errorPicture.BackColor = System.Drawing.Color.Transparent;
            this.errorPicture.Image = global::MIBELIX.UIControl.Properties.Resources.Error48;
            resources.ApplyResources(this.errorPicture, "errorPicture");
            this.errorPicture.Name = "errorPicture";
            this.errorPicture.TabStop = false;
            // 
            // errorTextLabel
            // 
            resources.ApplyResources(this.errorTextLabel, "errorTextLabel");
            this.errorTextLabel.Name = "errorTextLabel";
            // 
            // msgDescriptionTextRTF
            // 
            resources.ApplyResources(this.msgDescriptionTextRTF, "msgDescriptionTextRTF");
            this.msgDescriptionTextRTF.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.msgDescriptionTextRTF.Name = "msgDescriptionTextRTF";
            this.msgDescriptionTextRTF.ReadOnly = true;
            // 
            // ErrorDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.okButton;
            this.Controls.Add(this.msgDescriptionTextRTF);
            this.Controls.Add(this.errorTextLabel);
            this.Controls.Add(this.errorPicture);
            this.Controls.Add(this.panel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ErrorDlg";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.OnErrorDlgLoad);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorPicture)).EndInit();
            this.ResumeLayout(false);

        } 
        #endregion

    }
}
