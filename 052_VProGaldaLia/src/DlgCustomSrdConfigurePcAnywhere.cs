using System;
using System.Drawing;
using System.Windows.Forms;
using UI.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Remote-access (pcAnywhere) host settings of the recovery disk. OK writes them into the
    /// wizard's settings; SreApiWrapper.SaveSession sends them to the engine.
    /// </summary>
    public class DlgCustomSrdConfigurePcAnywhere : BaseDialog
    {
        /// <summary>Order of the encryption combo box; SavePcAnywhereSettings maps it to the engine's level.</summary>
        public enum PcAnywhereEncryptionLevels
        {
            /// <summary>
            /// The values must stay 0, 1, 2 in combo box order, because the dialog casts between
            /// SelectedIndex and this enum both ways.
            /// </summary>
            None,
            pcAnywhere,
            Symmetric
        }

        private ModifiableSrdSettings m_Settings;
        private TextBox m_tbUserName = new TextBox();
        private TextBox m_tbPassword = new TextBox();
        private TextBox m_tbHostName = new TextBox();
        private ComboBox m_comboEncryption = new ComboBox();
        private Button m_btnOk = new Button();
        private Button m_btnCancel = new Button();

        public DlgCustomSrdConfigurePcAnywhere(SreApiWrapper sreApiWrapper, ModifiableSrdSettings settings, string title)
        {
            m_Settings = settings;
            Text = title;
            ClientSize = new Size(360, 200);
            ContentArea.Size = new Size(360, 160);
            BaseButtonBar.Location = new Point(0, 160);
            BaseButtonBar.Size = new Size(360, 40);
            AddRow(0, "LABEL_USER_NAME", m_tbUserName);
            AddRow(1, "LABEL_PASSWORD", m_tbPassword);
            AddRow(2, "UIM_LABEL_PCANYWHERE_HOST_NAME", m_tbHostName);
            AddRow(3, "LABEL_FINISH_ENCRYPTION_LEVEL", m_comboEncryption);
            m_tbPassword.UseSystemPasswordChar = true;
            m_comboEncryption.DropDownStyle = ComboBoxStyle.DropDownList;
            // The items are added in enum order, matching the casts at load and at OK.
            m_comboEncryption.Items.Add(Resources.StringTable.GetString("CBX_PCANYWHERE_ENCRYPTION_LEVEL_NONE"));
            m_comboEncryption.Items.Add(Resources.StringTable.GetString("CBX_PCANYWHERE_ENCRYPTION_LEVEL_PCANYWHERE"));
            m_comboEncryption.Items.Add(Resources.StringTable.GetString("CBX_PCANYWHERE_ENCRYPTION_LEVEL_SYMMETRIC"));

            m_tbUserName.Text = settings.PcAnywhereOptions.UserName;
            m_tbPassword.Text = settings.PcAnywhereOptions.Password;
            m_tbHostName.Text = settings.PcAnywhereOptions.HostName;
            // SelectedIndex throws for an index outside 0..2, so a stored level must be one of the
            // three values. The default None selects the first entry.
            m_comboEncryption.SelectedIndex = (int)settings.PcAnywhereOptions.EncryptionLevel;

            m_btnOk.Text = Resources.StringTable.GetString("BUTTON_OK");
            m_btnOk.Location = new Point(190, 8);
            // The OK button closes the dialog after its Click handler has copied the fields.
            // Cancel copies nothing, so the settings stay as they were.
            m_btnOk.DialogResult = DialogResult.OK;
            m_btnOk.Click += new EventHandler(m_btnOk_Click);
            m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
            m_btnCancel.Location = new Point(272, 8);
            m_btnCancel.DialogResult = DialogResult.Cancel;
            BaseButtonBar.Controls.Add(m_btnOk);
            BaseButtonBar.Controls.Add(m_btnCancel);
            AcceptButton = m_btnOk;
            CancelButton = m_btnCancel;
        }

        /// <summary>
        /// Rows are 34 pixels apart, with the label 3 pixels lower than its input so their text
        /// lines up. Example: row 3 puts the label at y 117 and the input at y 114.
        /// </summary>
        private void AddRow(int row, string labelKey, Control input)
        {
            Label label = new Label();
            label.Text = Resources.StringTable.GetString(labelKey);
            label.Location = new Point(12, 15 + row * 34);
            label.Size = new Size(130, 20);
            input.Location = new Point(150, 12 + row * 34);
            input.Size = new Size(195, 21);
            ContentArea.Controls.Add(label);
            ContentArea.Controls.Add(input);
        }

        /// <summary>
        /// Writes straight into the settings object passed in, which the wizard goes on using. With
        /// DropDownList and an index set at load, SelectedIndex is 0..2 here.
        /// </summary>
        private void m_btnOk_Click(object sender, EventArgs e)
        {
            m_Settings.PcAnywhereOptions.UserName = m_tbUserName.Text;
            m_Settings.PcAnywhereOptions.Password = m_tbPassword.Text;
            m_Settings.PcAnywhereOptions.HostName = m_tbHostName.Text;
            m_Settings.PcAnywhereOptions.EncryptionLevel = (PcAnywhereEncryptionLevels)m_comboEncryption.SelectedIndex;
        }
    }
}
