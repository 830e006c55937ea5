/*
 * Asks for the password of a recovery point image, shows the image's file name, and accepts the
 * password only after the image object verifies it. Clicking OK and pressing Enter in the password
 * box both go through IsPasswordValid. A wrong password disables OK, shows an error and reselects
 * the text. A correct one closes the dialog with OK. If verification throws
 * FileSystemNotSupportedException, the dialog closes with Ignore and then reports the mount
 * failure; callers read the entered password as a SecureString through GetPassword.
 */
using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;
using System;
using System.Windows.Forms;
using Debug = MIBELIX.MessageObjectProcessor.DebugController;

namespace MIBELIX.GranularRestore
{
    public class PasswordDlg : BaseDialogView
    {
        /// <summary>
        /// Set on every KeyDown and read by the KeyPress that follows, because KeyPressEventArgs
        /// carries a character rather than a key code.
        /// </summary>
        private bool iSEnterKeyPressed;
        private V2iFile recoveryPoint;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label promptLabel;
        private System.Windows.Forms.Label passwordLabel;
        private System.Windows.Forms.Label imageFileLabel;
        private System.Windows.Forms.Label imageFileLabelValue;
        private UI.Controls.SecureTextBox passwordTextBox;

        public PasswordDlg(V2iFile v2iImage)
        {
            InitializeComponent();
            this.recoveryPoint = v2iImage;
        }

        protected override void Localize()
        {
            this.okButton.Text = Properties.Resources.OKText;
            this.cancelButton.Text = Properties.Resources.CancelText;
        }

        public System.Security.SecureString GetPassword()
        {
            return this.passwordTextBox.SecureText;
        }

        protected override void HighContrast()
        {
            this.BackColor = System.Drawing.Color.Black;
            this.promptLabel.BackColor = System.Drawing.Color.Black;
            this.imageFileLabel.BackColor = System.Drawing.Color.Black;
            this.imageFileLabelValue.BackColor = System.Drawing.Color.Black;
            this.passwordLabel.BackColor = System.Drawing.Color.Black;

        }

        /// <summary>
        /// Shows a wait cursor while the image checks the password and restores the default cursor
        /// on both outcomes. A failure leaves OK disabled until OnPasswordTextChanged re-enables it
        /// on the next edit.
        /// </summary>
        private bool IsPasswordValid()
        {
            this.Cursor = Cursors.WaitCursor;
            if (!this.recoveryPoint.VerifyPassword(this.passwordTextBox.SecureText))
            {
                this.Cursor = Cursors.Default;
                this.okButton.Enabled = false;
                ErrBox.Show(Properties.Resources.InvalidPassword);
                this.passwordTextBox.Focus();
                this.passwordTextBox.SelectAll();
                return false;
            }
            this.Cursor = Cursors.Default;
            return true;
        }

        /// <summary>
        /// Re-enables OK after a failed attempt disabled it.
        /// </summary>
        private void OnPasswordTextChanged(object sender, EventArgs e)
        {
            try
            {
                this.okButton.Enabled = true;
            }
            catch (Exception exp)
            {
                ErrBox.Show(exp);
            }
        }

        private void OnPasswordTextBoxKeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                this.iSEnterKeyPressed = (e.KeyCode == Keys.Enter);
            }
            catch (Exception exp)
            {
                ErrBox.Show(exp);
            }
        }

        /// <summary>
        /// Acts only when the preceding KeyDown was Enter and the box holds text; pressing Enter on
        /// an empty box does nothing here. Marking the event handled stops the text box from
        /// processing the Enter character itself.
        /// </summary>
        private void OnPasswordTextBoxKeyPress(object sender, KeyPressEventArgs e)
        {
            try
            {

                if (this.iSEnterKeyPressed && !String.IsNullOrEmpty(this.passwordTextBox.Text))
                {
                    e.Handled = true;
                    if (IsPasswordValid())
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
            }
            catch (FileSystemNotSupportedException fsnsExp)
            {
                // Closes with Ignore before reporting, so the caller can tell this outcome apart
                // from OK and Cancel.
                Debug.OutputDebugInfo("FileSystemNotSupportedException exception occured while mounting the image.");
                this.DialogResult = DialogResult.Ignore;
                this.Close();

                UIControlUtil.ReportMountOperationsFailure(fsnsExp.MountErrorInfo);

            }
            catch (Exception exp)
            {
                ErrBox.Show(exp);
            }
        }
        /// <summary>
        /// Fills in the file name once the dialog is visible. GetFileName drops the directory part,
        /// so "D:\backups\drive.v2i" shows as "drive.v2i".
        /// </summary>
        private void OnPasswordDlgShown(object sender, EventArgs e)
        {
            try
            {
                this.imageFileLabelValue.Text = System.IO.Path.GetFileName(this.recoveryPoint.Name);
            }
            catch (Exception exp)
            {
                ErrBox.Show(exp);
            }
        }
        protected override void OnOkClick(object sender, EventArgs e)
        {
            try
            {
                // Empty input shows an error and returns with the dialog still open, without
                // calling the verification.
                if (Security.StringOperations.IsNullOrEmpty(this.passwordTextBox.SecureText))
                {
                    ErrBox.Show(Properties.Resources.EmptyPassword);
                    return;
                }
                if (IsPasswordValid())
                {
                    this.DialogResult = DialogResult.OK;
                    this.Close();
                }
            }
            catch (FileSystemNotSupportedException fsnsExp)
            {
                Debug.OutputDebugInfo("FileSystemNotSupportedException exception occured while mounting the image.");
                this.DialogResult = DialogResult.Ignore;
                this.Close();
                UIControlUtil.ReportMountOperationsFailure(fsnsExp.MountErrorInfo);
            }
            catch (Exception exp)
            {
                ErrBox.Show(exp);
            }
        }

        /// <summary>
        /// Designer components are released only on an explicit Dispose; the base dialog always
        /// gets to release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that makes OK the accept button and Cancel the cancel button, and wires
        /// the three password box events and the Shown handler.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PasswordDlg));
            this.promptLabel = new System.Windows.Forms.Label();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.imageFileLabel = new System.Windows.Forms.Label();
            this.imageFileLabelValue = new System.Windows.Forms.Label();
            this.passwordTextBox = new UI.Controls.SecureTextBox();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // okButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            resources.ApplyResources(this.okButton, "okButton");
            // 
            // BaseButtonBar
            // 
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.passwordTextBox);
            this.ContentArea.Controls.Add(this.promptLabel);
            this.ContentArea.Controls.Add(this.imageFileLabelValue);
            this.ContentArea.Controls.Add(this.imageFileLabel);
            this.ContentArea.Controls.Add(this.passwordLabel);
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // promptLabel
            // 
            resources.ApplyResources(this.promptLabel, "promptLabel");
            this.promptLabel.BackColor = System.Drawing.Color.White;
            this.promptLabel.Name = "promptLabel";
            // 
            // passwordLabel
            // 
            resources.ApplyResources(this.passwordLabel, "passwordLabel");
            this.passwordLabel.Name = "passwordLabel";
            // 
            // imageFileLabel
            // 
            resources.ApplyResources(this.imageFileLabel, "imageFileLabel");
            this.imageFileLabel.Name = "imageFileLabel";
            // 
            // imageFileLabelValue
            // 
            resources.ApplyResources(this.imageFileLabelValue, "imageFileLabelValue");
            this.imageFileLabelValue.Name = "imageFileLabelValue";
            // 
            // passwordTextBox
            // 
            resources.ApplyResources(this.passwordTextBox, "passwordTextBox");
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.TextChanged += new System.EventHandler(this.OnPasswordTextChanged);
            this.passwordTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnPasswordTextBoxKeyDown);
            this.passwordTextBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.OnPasswordTextBoxKeyPress);
            // 
            // PasswordDlg
            // 
            this.AcceptButton = this.okButton;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.CancelButton = this.cancelButton;
            this.Name = "PasswordDlg";
            this.Shown += new System.EventHandler(this.OnPasswordDlgShown);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
