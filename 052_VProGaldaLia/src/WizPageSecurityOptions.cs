/*
 * Lets the user turn password protection on or off for an image job, enter and confirm a password,
 * and choose one of three encryption strengths, then writes the choice back into the job when the
 * wizard moves on. The Load handler sets newJob from the parent wizard's type. Activate fills the
 * controls once, either with defaults or from the job's stored encryption and encrypted password.
 * The key and text handlers track whether a new password was typed. Next validates the page and
 * commits the changes, or clears encryption when protection is off. Turning protection off first
 * asks the user to confirm, and leaving without a password can warn when the backed-up volumes use
 * encrypted file systems.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using UI.Forms;
using VPro.GaldaLia.Resources;


namespace VPro.GaldaLia
{
    public partial class WizPageSecurityOptions : global::UI.Wizards.ClassicWizardPage
    {
        /// <summary>
        /// Minimum password lengths indexed by the combo selection: 8 characters for standard, 16
        /// for medium and 32 for high.
        /// </summary>
        private int[] A_ENC_PWD_LENGTHS = { 0x8, 0x10, 0x20 };
        private const int INDEX_NOSELECTION = -1;
        private const int INDEX_STANDARD_ENCRYPTION = 0;

        private VProConnection vproConnection; // passed into the constructor
        private VProObj.ImageJob imageJob;    // passed into the constructor

        private bool newJob;            // set true if this is a new job that has not yet been passed to vpro
        private bool newPassword;       // set true if the user has typed in a new password
        private bool initialized;       // true after the Activate method has been called for the first time

        public WizPageSecurityOptions(VProConnection vproConnection, VProObj.ImageJob imageJob)
        {
            // Must run before LoadStrings, which writes into the controls created here.
            InitializeComponent();

            this.vproConnection = vproConnection;
            this.imageJob = imageJob;
            LoadStrings();
        }

        /// <summary>
        /// Any exception from the string lookup is swallowed, so labels keep whatever text the
        /// designer resources gave them.
        /// </summary>
        public void LoadStrings()
        {
            try
            {
                // update labels for current language
                this.HeaderTitle = StringTable.GetString("UIM_SECURITY_OPTIONS_TITLE");
                this.HeaderDescription = StringTable.GetString("LABEL_SECURITY_OPTIONS_SUBTITLE");
                ckbxUsePassword.Text = StringTable.GetString("CB_ADVANCEDOPTIONS_USEPASSWORD");
                lblPassword.Text = StringTable.GetString("LABEL_PASSWORD");
                lblConfirmPassword.Text = StringTable.GetString("LABEL_ADVANCEDOPTIONS_CONFIRMPASSWORD");
                lblAESEncryption.Text = StringTable.GetString("LABEL_AES_ENCRYPTION");
                // The order of these three items sets the index mapping used across the page: 0
                // standard, 1 medium, 2 high. It matches A_ENC_PWD_LENGTHS and the encryption
                // values assigned in Next.
                cbxEncryptionType.Items.Add(StringTable.GetString("IMAGE_ENCRYPTION_STANDARD"));
                cbxEncryptionType.Items.Add(StringTable.GetString("IMAGE_ENCRYPTION_MEDIUM"));
                cbxEncryptionType.Items.Add(StringTable.GetString("IMAGE_ENCRYPTION_HIGH"));
            }
            catch (Exception)
            {
            }
        }

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Returning false keeps the wizard on this page.
        /// </summary>
        public override bool Next()
        {
            if (ckbxUsePassword.Checked)
            {
                if (!ValidatePage())
                {
                    return false;
                }

                // change password if necessary
                if (newPassword)
                {
                    // When nothing was typed, the text boxes only hold the job's stored encrypted
                    // password, so the job keeps its existing password.
                    imageJob.Password = tbPassword.Text;
                }

                // Change encryption type if any of the following conditions are true:
                // has changed from another encryption type
                // has changed from no encryption with a new password
                // has changed from no encryption with an old password that has not been retrieved

                VProObj.eIMAGE_ENCRYPTION enc = imageJob.Encryption;

                // Uses the same rule ValidatePage uses to decide on the length check, so the
                // encryption type is only rewritten when the length was also enforced.
                bool doChange = newPassword;
                if (enc == VProObj.eIMAGE_ENCRYPTION.IE_NONE ||
                    enc == VProObj.eIMAGE_ENCRYPTION.IE_NEWPASSWORD)
                {
                    doChange = true;
                }
                else
                {
                    // The offset from IE_AES is compared with the combo index, the same mapping
                    // Activate uses to preselect. For example, a job at IE_AES+1 with index 1 and
                    // no new password leaves doChange false; choosing index 2 sets it true.
                    if ((int)(enc - VProObj.eIMAGE_ENCRYPTION.IE_AES) != cbxEncryptionType.SelectedIndex)
                    {
                        doChange = true;
                    }
                }

                if (doChange)
                {
                    // Index 1 maps to IE_AES256 and index 2 to IE_AES512; any other index,
                    // including 0, falls through to IE_AES.
                    if (cbxEncryptionType.SelectedIndex == 1)
                    {
                        imageJob.Encryption = VProObj.eIMAGE_ENCRYPTION.IE_AES256;
                    }
                    else if (cbxEncryptionType.SelectedIndex == 2)
                    {
                        imageJob.Encryption = VProObj.eIMAGE_ENCRYPTION.IE_AES512;
                    }
                    else
                    {
                        imageJob.Encryption = VProObj.eIMAGE_ENCRYPTION.IE_AES;
                    }
                }
            }
            else
            {
                // Jobs whose backup location is a dedupe location skip the encrypted-volume
                // warning entirely.
                if (!VProUtils.IsDedupeLocation(ProtectorUtils.GetBackupLocationObject(imageJob)))
                {
                    // get encryption status for all volumes we'll be backing up
                    // warn if some file systems are encrypted and encryption is being turned off
                    try
                    {
                        bool isfsEncypted = false;
                        object[] volumes = (object[])(object)imageJob.Volumes;
                        if (volumes != null)
                        {
                            // A non-string entry makes the cast throw, and the empty catch below
                            // then skips the warning.
                            foreach (string volumeName in volumes)
                            {
                                VProObj.IVolume3 volume = (VProObj.IVolume3)vproConnection.GetVolume(volumeName);
                                if (volume != null && volume.FileSystemEncrypted)
                                {
                                    isfsEncypted = true;
                                    break;
                                }
                            }
                        }

                        // Only warns when the job currently has no encryption; answering Yes stays
                        // on the page so the user can enable a password.
                        if (isfsEncypted && imageJob.Encryption == VProObj.eIMAGE_ENCRYPTION.IE_NONE)
                        {
                            string message = StringTable.GetString("QUES_SUGGEST_ENCRYPTION");
                            DialogResult dialogResult = AlertDialog.Show(this, message, this.ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation);
                            if (dialogResult == DialogResult.Yes)
                            {
                                return false;
                            }
                        }
                    }
                    catch { }
                }

                // Reached after a No answer, after no warning, or after any exception in the
                // check.
                imageJob.Encryption = VProObj.eIMAGE_ENCRYPTION.IE_NONE;
                imageJob.Password = null;
            }

            return true;
        }

        public override void Activate()
        {
            // Runs its setup once, so returning to this page keeps the user's edits.
            if (initialized)
            {
                return;
            }

            initialized = true;

            if (newJob)
            {
                // New jobs default to protection on, empty passwords and standard encryption.
                ckbxUsePassword.Checked = true;
                tbPassword.Text = tbConfirmPassword.Text = string.Empty;
                cbxEncryptionType.SelectedIndex = INDEX_STANDARD_ENCRYPTION;
            }
            else
            {
                // Existing jobs count as protected when encryption is IE_NEWPASSWORD or a
                // non-empty encrypted password is stored. Both boxes are filled with that stored
                // value, and the reveal icons are hidden.
                ckbxUsePassword.Checked = (imageJob.Encryption == VProObj.eIMAGE_ENCRYPTION.IE_NEWPASSWORD) ||
                                            ((imageJob.EncryptedPassword != null) && (imageJob.EncryptedPassword.Length != 0));
                tbPassword.Text = tbConfirmPassword.Text = imageJob.EncryptedPassword;
                pictureBox5.Visible = false;
                pictureBox1.Visible = false;
                // IE_NONE and IE_NEWPASSWORD have no strength of their own, so they show standard;
                // AES values map by their offset from IE_AES.
                cbxEncryptionType.SelectedIndex =
                    (imageJob.Encryption == VProObj.eIMAGE_ENCRYPTION.IE_NONE || imageJob.Encryption == VProObj.eIMAGE_ENCRYPTION.IE_NEWPASSWORD) ?
                    INDEX_STANDARD_ENCRYPTION : (int)(imageJob.Encryption - VProObj.eIMAGE_ENCRYPTION.IE_AES);
            }

            // The Text assignments above raise TextChanged, which sets newPassword, so it is reset
            // here after filling.
            newPassword = false;

            // set the enabled status of the form controls
            EnableDisableControls();
        }

        /// <summary>
        /// Activate branches on newJob, which is set here.
        /// </summary>
        private void WizPageSecurityOptions_Load(object sender, EventArgs e)
        {
            WizardAddProtection wizard = WizParent as WizardAddProtection;
            if (wizard != null)
            {
                newJob = wizard.CreateNew;
            }

            if (WizParent is WizardCreateImage)
            {
                newJob = true;
            }
            

            newPassword = false;
        }

        private void ckbxUsePassword_CheckedChanged(object sender, EventArgs e)
        {
            EnableDisableControls();
        }

        private void tbPassword_Enter(object sender, EventArgs e)
        {
            TextBox tb = sender as TextBox;
            if (tb != null)
            {
                tb.SelectAll();
            }
        }

        /// <summary>
        /// The first keystroke in either box after Activate empties both boxes, so typing replaces
        /// the stored encrypted password rather than appending to it.
        /// </summary>
        private void tbPassword_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (!newPassword)
            {
                tbPassword.Text = tbConfirmPassword.Text = string.Empty;
            }
        }

        private void tbPassword_TextChanged(object sender, EventArgs e)
        {
            newPassword = true;
            // Next is enabled only while the first box has text; EnableDisableControls enables it
            // separately when protection is turned off.
            EnableButtonNext = tbPassword.Text.Length > 0;
            WizParent.UpdatePageButtons();
        }

        private void pictureBox5_Click(object sender, EventArgs e)
        {
            if (tbPassword.UseSystemPasswordChar)
            {
                tbPassword.UseSystemPasswordChar = false;
            }
            else
            {
                tbPassword.UseSystemPasswordChar = true;
            }
        }
        private void pictureBox1_Click(object sender, EventArgs e)
        {
            if (tbConfirmPassword.UseSystemPasswordChar)
            {
                tbConfirmPassword.UseSystemPasswordChar = false;
            }
            else
            {
                tbConfirmPassword.UseSystemPasswordChar = true;
            }
        }

        /// <summary>
        /// Widens the drop-down to fit the widest item plus the vertical scrollbar width plus one
        /// "0" as padding. For example, a 120px item with a 17px scrollbar and a 7px "0" gives 144.
        /// </summary>
        private void cbxEncryptionType_DropDown(object sender, EventArgs e)
        {

            Graphics g = CreateGraphics();
            int maxWidth = 0;
            int vw = SystemInformation.VerticalScrollBarWidth;
            int width = 0;
            foreach (object obj in cbxEncryptionType.Items)
            {
                width = (int)g.MeasureString(obj.ToString(), cbxEncryptionType.Font).Width + vw;
                maxWidth = (width > maxWidth) ? width : maxWidth;
            }
            maxWidth += (int)g.MeasureString(@"0", cbxEncryptionType.Font).Width;
            cbxEncryptionType.DropDownWidth = maxWidth;
            g.Dispose();
        }

        #region helper methods

        /// <summary>
        /// Enables or disables every password control to match the checkbox. When the box has just
        /// been unchecked, it asks for confirmation.
        /// </summary>
        private void EnableDisableControls()
        {
            bool isEnabled = ckbxUsePassword.Checked;
            lblPassword.Enabled = isEnabled;
            lblConfirmPassword.Enabled = isEnabled;
            tbPassword.Enabled = isEnabled;
            tbConfirmPassword.Enabled = isEnabled;
            lblAESEncryption.Enabled = isEnabled;
            cbxEncryptionType.Enabled = isEnabled;
            pictureBox5.Enabled = isEnabled;
            pictureBox1.Enabled = isEnabled;


            if (ckbxUsePassword.Checked)
            {
                tbPassword.Focus();
            }

            if (isEnabled == false)
            {
                // Yes keeps protection off and enables Next, since no password is needed.
                if (DialogResult.Yes == AlertDialog.Show(StringTable.GetString("WARN_ADVANCEDOPTIONS_USEPASSWORD_MESSAGE"), this.ParentForm.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation))
                {
                    EnableButtonNext = true;
                    WizParent.UpdatePageButtons();
                    return;
                }
                else
                {
                    isEnabled = true;
                    // Answering No re-checks the box, which raises CheckedChanged and re-enters
                    // this method with the box checked.
                    ckbxUsePassword.Checked = isEnabled;

                    lblPassword.Enabled = isEnabled;
                    lblConfirmPassword.Enabled = isEnabled;
                    tbPassword.Enabled = isEnabled;
                    tbConfirmPassword.Enabled = isEnabled;
                    lblAESEncryption.Enabled = isEnabled;
                    cbxEncryptionType.Enabled = isEnabled;
                    pictureBox5.Enabled = isEnabled;
                    pictureBox1.Enabled = isEnabled;
                }
            }
        }


        /// <summary>
        /// Checks run in order: empty password, mismatch, no encryption selected, then minimum
        /// length. Each failure focuses the relevant control and shows one error.
        /// </summary>
        private bool ValidatePage()
        {
            if (tbPassword.Text.Length == 0)
            {
                tbPassword.Focus();
                AlertDialog.ShowError(wizardParent.Text, StringTable.GetString("ERR_PASSWORD_REQUIRED"), this);
                return false;
            }

            // A mismatch is only possible after typing, since Activate fills both boxes with the
            // same stored value.
            if (newPassword && newPassword && tbPassword.Text != tbConfirmPassword.Text)
            {
                tbPassword.Focus();
                AlertDialog.ShowError(wizardParent.Text, StringTable.GetString("ERR_PASSWORD_MISMATCH"), this);
                return false;
            }

            // ensure an encyrption has been selected
            if (cbxEncryptionType.SelectedIndex == INDEX_NOSELECTION)
            {
                AlertDialog.ShowError(wizardParent.Text, StringTable.GetString("ERR_ENCRYPTION_NOT_SELECTED"), this);
                cbxEncryptionType.Focus();
                return false;
            }

            // Check to see if the password is long enough (based on its type) if any of the following conditions are true:
            //  * has changed from another encryption type
            //  * has changed from no encryption with a new password
            //  * has changed from no encryption with an old password that has not been retrieved
            VProObj.eIMAGE_ENCRYPTION enc = imageJob.Encryption;

            // The length is enforced only when the password was retyped, the job had no real
            // encryption, or the strength changed. An unchanged existing job is not checked
            // against its stored value.
            bool doCheck = newPassword;
            if (enc == VProObj.eIMAGE_ENCRYPTION.IE_NONE ||
                enc == VProObj.eIMAGE_ENCRYPTION.IE_NEWPASSWORD)
            {
                doCheck = true;
            }
            else
            {
                if ((int)(enc - VProObj.eIMAGE_ENCRYPTION.IE_AES) != cbxEncryptionType.SelectedIndex)
                {
                    doCheck = true;
                }
            }

            // SelectedIndex is 0 to 2 here because -1 was rejected above. For example, medium
            // (index 1) with an 8-character password fails, and the message reports 16.
            if (doCheck && tbPassword.Text.Length < A_ENC_PWD_LENGTHS[cbxEncryptionType.SelectedIndex])
            {
                tbPassword.Focus();
                AlertDialog.ShowError(wizardParent.Text,
                    StringTable.Format("ERR_PASSWORD_TOOSHORT", A_ENC_PWD_LENGTHS[cbxEncryptionType.SelectedIndex]), this);
                return false;
            }

            return true;
        }

        #endregion
    }
}
