/*
 * Prompts for the password of a protected image and returns it as a SecureString. A caller may set
 * ImageName and, after a failed attempt, InvalidPassword. Both decide the directions text, which
 * names the image file when one is set. LocalizeText fills the title, buttons and labels from the
 * string table, and picks one of four direction messages from these two values.
 */
using System;
using UI.Controls;
using UI.Forms;
using System.ComponentModel;
using WinFormsUi = System.Windows.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Password Dialog
    /// </summary>
    public class DlgImgPassword : BaseDialog
    {
        /// <summary>
        /// When true, the directions use the invalid-password wording instead of the
        /// protected-image wording.
        /// </summary>
        private bool bInvalidPassword;

        #region Data Members

        private WinFormsUi.Label lblDirections;
        private WinFormsUi.Label lblPassword;
        private SymButton btnOk;
        private SymButton btnCancel;
        private SecureTextBox tbPassword;

        private System.ComponentModel.IContainer components; 

        #endregion

        public bool InvalidPassword
        {
            get
            {
                return bInvalidPassword;
            }

            set
            {
                bInvalidPassword = value;
                // Setting true rewrites the directions at once. Setting false leaves the label
                // unchanged until LocalizeText runs again.
                if (bInvalidPassword)
                {
                    if (!String.IsNullOrEmpty(sImageName))
                    {
                        lblDirections.Text = Resources.StringTable.Format("CB_RESTORE_LOCATION_FILE_PASSWORD_INVALID", sImageName);
                    }
                    else
                    {
                        lblDirections.Text = Resources.StringTable.GetString("CB_RESTORE_LOCATION_PASSWORD_INVALID");
                    }
                }
            }
        }

        /// <summary>
        /// The image name
        /// </summary>
        public string ImageName
        {
            get
            {
                return sImageName;
            }

            set
            {
                // Only the file name is kept; for example "D:\imgs\c_drive.img" becomes
                // "c_drive.img".
                sImageName = System.IO.Path.GetFileName(value);
            }
        }
        /// <summary>
        /// Empty by default, so without an ImageName the generic messages without a file name are
        /// shown.
        /// </summary>
        private System.String sImageName = System.String.Empty; 

        #region Constructors

        /// <summary>
        /// Constructor
        /// </summary>
        public DlgImgPassword()
        {
            InitializeComponent();
        }

        #endregion Constructors

        public override void LocalizeText()
        {
            Text = Resources.StringTable.GetString("UIM_TITLE_RESTORE_PASSWORD");
            btnOk.Text = Resources.StringTable.GetString("BUTTON_OK");
            btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");

            // The two flags choose the message: invalid or protected, with or without the image
            // file name.
            if (bInvalidPassword)
            {
                lblDirections.Text = !String.IsNullOrEmpty(sImageName) ?
                    Resources.StringTable.Format("CB_RESTORE_LOCATION_FILE_PASSWORD_INVALID", sImageName) :
                    Resources.StringTable.Format("CB_RESTORE_LOCATION_PASSWORD_INVALID");
            }
            else
            {
                lblDirections.Text = !String.IsNullOrEmpty(sImageName) ? 
                    Resources.StringTable.Format("CB_RESTORE_LOCATION_FILE_PASSWORD_PROTECTED", sImageName) :
                    Resources.StringTable.GetString("CB_RESTORE_LOCATION_PASSWORD_PROTECTED");
            }

            lblPassword.Text = Resources.StringTable.GetString("LABEL_PASSWORD");
        }

        #region Properties

        /// <summary>
        /// The entered password
        /// </summary>
        public System.Security.SecureString Password
        {
            // Read straight from the secure text box, so the value reflects its contents at the
            // time of the call.
            get { return tbPassword.SecureText; }
        }        

        #endregion

        #region Clean up Code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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
        /// Designer required method.  Always use the designer editor
        /// when touching this method.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DlgImgPassword));
            this.lblDirections = new WinFormsUi.Label();
            this.lblPassword = new WinFormsUi.Label();
            this.btnOk = new UI.Controls.SymButton();
            this.btnCancel = new UI.Controls.SymButton();
            this.tbPassword = new UI.Controls.SecureTextBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.btnCancel);
            this.BaseButtonBar.Controls.Add(this.btnOk);
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.tbPassword);
            this.ContentArea.Controls.Add(this.lblPassword);
            this.ContentArea.Controls.Add(this.lblDirections);
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // lblDirections
            // 
            resources.ApplyResources(this.lblDirections, "lblDirections");
            this.lblDirections.FlatStyle = WinFormsUi.FlatStyle.System;
            this.lblDirections.Name = "lblDirections";
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.FlatStyle = WinFormsUi.FlatStyle.System;
            this.lblPassword.Name = "lblPassword";
            // 
            // btnOk
            // 
            resources.ApplyResources(this.btnOk, "btnOk");
            this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
            this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOk.Name = "btnOk";
            this.btnOk.UseVisualStyleBackColor = false;
            // 
            // btnCancel
            // 
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.UseVisualStyleBackColor = false;
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.Name = "tbPassword";
            // 
            // DlgImgPassword
            // 
            this.AcceptButton = this.btnOk;
            this.AutoScaleMode = WinFormsUi.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            resources.ApplyResources(this, "$this");
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DlgImgPassword";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
