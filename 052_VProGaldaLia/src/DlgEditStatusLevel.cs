/*
 * Lets the user choose one of three status reporting levels for the volume ID it is given, shows
 * the level now in effect, and writes the chosen level back through the connection. The
 * constructor stores the connection and volume ID and builds the controls, then fills every text
 * from the string table. The Load handler reads the current level and checks the matching radio
 * button. OK maps the checked button to a policy list type, writes it, asks the connection to
 * refresh policy and update volumes, stores the type for PolicyType, and closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using VPro.GaldaLia.Resources;




namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for DlgEditStatusLevel.
	/// </summary>
    public partial class DlgEditStatusLevel : UI.Forms.BaseDialog
    {
        /// <summary>
        /// Used to look up the volume name, for the access check, and to read and write the
        /// volume's include state.
        /// </summary>
        private VProConnection m_Connection;
        private String m_sVolID;
        VProObj.ePOLICYLIST_TYPE policyType;

        ///////////////////////////////////////////////////////////////////////////////

        public DlgEditStatusLevel(VProConnection conn, String sVolID)
        {
            //
            // Required for Windows Form Designer support
            //
            m_Connection = conn;
            // LoadStrings reads both fields, so they are assigned before it runs.
            m_sVolID = sVolID;
            InitializeComponent();

            // Runs after InitializeComponent, so the localized texts replace the designer's
            // placeholder texts.
            LoadStrings();
        }


        public override void LocalizeText()
        {
        }


        //////////////////////////////////////////////////////////////////
        private void LoadStrings()
        {
            this.Text = StringTable.GetString("TITLE_SELECT_MONITORING_LEVEL");

            // The file-folder ID gets its own message and skips the volume lookup.
            if (m_sVolID == VProUtils.VOL_ID_FILE_FOLDER)
            {
                m_lblDesc.Text = StringTable.GetString("MSG_SELECT_MONITORING_LEVEL_FF");
            }
            else // normal volume
            {
                // If the lookup or display text fails, the exception message goes where the volume
                // name would be, so the dialog still opens.
                try
                {
                    VProObj.Volume vol = m_Connection.GetVolume(m_sVolID);
                    m_lblDesc.Text = StringTable.Format("MSG_SELECT_MONITORING_LEVEL", VProUtils.GetVolumeDisplayText(vol));
                }
                catch (Exception e)
                {
                    m_lblDesc.Text = StringTable.Format("MSG_SELECT_MONITORING_LEVEL", e.Message);
                }
            }

            m_rbDefault.Text = StringTable.GetString("RADIO_MONITORING_LEVEL_DEFAULT");
            m_lblDefault.Text = StringTable.GetString("MSG_MONITORING_LEVEL_DEFAULT");
            m_rbErrorsOnly.Text = StringTable.GetString("RADIO_MONITORING_LEVEL_ERRORS_ONLY");
            m_lblErrorsOnly.Text = StringTable.GetString("MSG_MONITORING_LEVEL_ERRORS_ONLY");
            m_rbIgnore.Text = StringTable.GetString("RADIO_MONITORING_LEVEL_IGNORE");
            m_lblIgnore.Text = StringTable.GetString("MSG_MONITORING_LEVEL_IGNORE");

            m_btnOK.Text = StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

            // Built after the button texts are set, so it lays out the buttons with their final
            // localized texts.
            UI.Controls.ButtonAligner aligner = new UI.Controls.ButtonAligner();
            aligner.AddControl(m_btnOK);
            aligner.AddControl(m_btnCancel);
            aligner.Layout();
        }


        //////////////////////////////////////////////////////////////////

        private void OK_Click(object sender, EventArgs e)
        {
            // When the access check fails, the handler returns before any setting is written.
            if (!UIMainUtils.CheckControlAccess(m_Connection, this)) return;

            try
            {
                // Starts at the default level. If no radio button is checked, for example because
                // Load failed, OK writes the default level.
                VProObj.ePOLICYLIST_TYPE plType = VProObj.ePOLICYLIST_TYPE.ePLT_DEFAULT;

                if (m_rbDefault.Checked)
                {
                    plType = VProObj.ePOLICYLIST_TYPE.ePLT_DEFAULT;
                }
                else if (m_rbErrorsOnly.Checked)
                {
                    plType = VProObj.ePOLICYLIST_TYPE.ePLT_ERRORSONLY;
                }
                else if (m_rbIgnore.Checked)
                {
                    plType = VProObj.ePOLICYLIST_TYPE.ePLT_IGNOREALL;
                }

                VProUtils.SetIncludeStateForVolume(m_Connection, m_sVolID, plType);

                //now apply those changes!
                m_Connection.ComputerPolicyRefresh();

                m_Connection.UpdateVolumesChange();

                // Stored only after the write, refresh and update all succeed. An exception leaves
                // PolicyType unchanged.
                policyType = plType;
                Close();
            }
            catch (Exception ex)
            {
                Result r = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(Handle, Text, r, ex.ToString(), VProUtils.MessageFlags.Error);
                // The OK button's DialogResult is OK, which would close the modal dialog.
                // Resetting it to None keeps the dialog open after the error, so the user can
                // retry or cancel.
                DialogResult = DialogResult.None;
                return;
            }
        }
        //////////////////////////////////////////////////////////////////
        private void Cancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void DlgEditStatusLevel_Load(object sender, EventArgs e)
        {
            try
            {
                // A failed read is swallowed, and so is any value outside the three cases. Either
                // way no radio button is checked.
                switch (VProUtils.GetIncludeStateForVolume(m_Connection, m_sVolID))
                {
                    case VProObj.ePOLICYLIST_TYPE.ePLT_DEFAULT:
                        m_rbDefault.Checked = true;
                        break;

                    case VProObj.ePOLICYLIST_TYPE.ePLT_ERRORSONLY:
                        m_rbErrorsOnly.Checked = true;
                        break;

                    case VProObj.ePOLICYLIST_TYPE.ePLT_IGNOREALL:
                        m_rbIgnore.Checked = true;
                        break;
                }
            }
            catch { }
        }

        /// <summary>
        /// Holds the level written by the last successful OK. Until then it is the enum's default
        /// value.
        /// </summary>
        public VProObj.ePOLICYLIST_TYPE PolicyType
        {
            get { return policyType; }
        }

    }
}
