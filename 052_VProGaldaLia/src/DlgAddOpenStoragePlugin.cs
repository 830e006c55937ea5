/*
 * Collects a name, a folder and an optional description for a new OpenStorage plugin entry, and
 * returns the result through SelectedPlugin. The OK button is enabled only while both the name box
 * and the read-only path box are non-empty; one shared TextChanged handler rechecks this on every
 * edit and on each activation. Browse fills the path from a folder picker, and OK runs
 * VerifySelectedPlugin, which copies the fields into the item and lists the folder's files. After
 * the dialog closes, SelectedPlugin holds the item after a successful OK, and null after Cancel or
 * after a folder with no files.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
    public partial class DlgAddOpenStoragePlugin : UI.Forms.BaseDialog
    {
        ModifiableSrdSettings m_Settings;

        /// <summary>
        /// Starts non-null, so SelectedPlugin returns an empty item if it is read before OK. Cancel
        /// and a failed verification set it to null.
        /// </summary>
        private ModifiableSrdSettings.OpenStoragePluginItem m_SelectOpenStoragePlugin = new VPro.GaldaLia.ModifiableSrdSettings.OpenStoragePluginItem();

        public DlgAddOpenStoragePlugin(ModifiableSrdSettings settings)
            : base()
        {
            InitializeComponent();
            m_Settings = settings;
        }

        public override void LocalizeText()
        {
            this.Text = VPro.GaldaLia.Resources.StringTable.GetString("TITLE_ADD_OPENSTORAGE_PLUGIN");
                                                   
            m_lblOpenStoragePluginName.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_PLUGIN_NAME");
            m_lblOpenStoragePluginPath.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_PLUGIN_PATH");
            m_lblOpenStoragedescription.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_PLUGIN_DESCRIPTION");
            m_gbInfoOpenStoragePlugin.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_PLUGIN_INFO");
            m_gbOptionalParameters.Text = VPro.GaldaLia.Resources.StringTable.GetString("UIM_LABEL_PLUGIN_INFO_ADDITIONAL_PARAM");
      
            m_btnOk.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_OK");
            m_btnCancel.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_CANCEL");
            m_btnBrowse.Text = VPro.GaldaLia.Resources.StringTable.GetString("BUTTON_BROWSE");
     
            m_ttextDlgOpenStoragePlugin.SetToolTip(m_lblOpenStoragePluginName, VPro.GaldaLia.Resources.StringTable.GetString("UIM_TOOLTIP_INGO_PLUGIN_NAME"));
            m_ttextDlgOpenStoragePlugin.SetToolTip(m_lblOpenStoragePluginPath, VPro.GaldaLia.Resources.StringTable.GetString("UIM_TOOLTIP_INFO_PLUGIN_PATH"));

        }

        /// <summary>
        /// Returns null after Cancel, or after OK on a folder with no files, so callers must check
        /// it before use.
        /// </summary>
        public ModifiableSrdSettings.OpenStoragePluginItem SelectedPlugin
        {
            get
            {
                return m_SelectOpenStoragePlugin;
            }
        }

        /// <summary>
        /// The path box is read-only, so this picker is the only way to set the path. Leaving the
        /// picker with anything but OK keeps the previous path.
        /// </summary>
        private void m_btnBrowse_Click(object sender, EventArgs e)
        {
            m_folderBrowserDialog = new FolderBrowserDialog();
            m_folderBrowserDialog.ShowNewFolderButton = false;
            m_folderBrowserDialog.Description = VPro.GaldaLia.Resources.StringTable.GetString("UIM_BROWSE_FOLDER_LOCATION");

            // Show the FolderBrowserDialog.
            DialogResult result = m_folderBrowserDialog.ShowDialog();

            if (result != DialogResult.OK)
            {
                return;
            }

            // Setting the text raises TextChanged, which decides again whether OK is enabled.
            m_tbOpenStoragePluginPath.Text = m_folderBrowserDialog.SelectedPath;
        }

        private void m_btnOk_Click(object sender, EventArgs e)
        {
            try
            {
                if ((m_tbOpenStoragePluginName.Text.Length > 0)
                 && (m_tbOpenStoragePluginPath.Text.Length > 0))
                {
                    // An exception from listing the folder, such as DirectoryNotFoundException for
                    // a folder removed after it was picked, reaches the catch below. It is shown
                    // as text and the dialog stays open.
                    if (VerifySelectedPlugin())
                    {
                        this.DialogResult = DialogResult.OK;
                        this.Close();
                    }
                }
                else
                {
                    // Required fields are not set
                    UI.Forms.AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("UIM_ERR_ERROR_ADDING_PLUGIN"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            
            }

            catch (Exception exception)
            {
                UI.Forms.AlertDialog.Show(exception.ToString());
            }
        }

        private bool VerifySelectedPlugin()
        {
            bool isPluginValid = false;

            // Initialize m_SelectOpenStoragePlugin
            if (m_SelectOpenStoragePlugin == null)
            {
                // A failed verification sets the field to null, so the next OK starts from a fresh
                // item.
                m_SelectOpenStoragePlugin = new ModifiableSrdSettings.OpenStoragePluginItem();
            }

            m_SelectOpenStoragePlugin.PluginName = m_tbOpenStoragePluginName.Text;
            // The version is fixed at "1.0" whatever the folder holds.
            m_SelectOpenStoragePlugin.PluginVersion = "1.0";
            m_SelectOpenStoragePlugin.PluginDescription = m_tbDescription.Text;
            m_SelectOpenStoragePlugin.PluginPath = m_tbOpenStoragePluginPath.Text;

            // Set m_SelectOpenStoragePlugin.FileList
           if (m_SelectOpenStoragePlugin.FileList == null)
           {
               m_SelectOpenStoragePlugin.FileList = new System.Collections.Generic.List<string>();
           }

            // Read for files in a directory 
           string[] foundFiles =System.IO.Directory.GetFiles(m_tbOpenStoragePluginPath.Text);

            foreach (var item in foundFiles)
            {
                m_SelectOpenStoragePlugin.FileList.Add(item);
            }

            if (m_SelectOpenStoragePlugin.FileList.Count == 0)
            {
                // With the item dropped, SelectedPlugin returns null while the dialog stays open
                // for another try.
                m_SelectOpenStoragePlugin = null;
                // Open Storage plugin path has not any any files [0 files found]
                UI.Forms.AlertDialog.Show(this, VPro.GaldaLia.Resources.StringTable.GetString("UIM_ERR_MUST_SELECT_FOLDER_WITH_FILES"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                isPluginValid = false;
			}
			else
			{
                 isPluginValid = true;
			}           

		   return isPluginValid;
        }

        private void m_btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                this.DialogResult = DialogResult.Cancel;
                // Clears the item, so a caller reading SelectedPlugin after Cancel gets null
                // rather than a partly filled entry.
                m_SelectOpenStoragePlugin = null;
                this.Close();
            }
            catch (Exception exception)
            {
                UI.Forms.AlertDialog.Show(exception.ToString());
            }
        }

        /// <summary>
        /// Wired to both the name box and the path box, so a change to either rechecks the OK
        /// button.
        /// </summary>
        private void m_tbOpenStoragePluginName_TextChanged(object sender, EventArgs e)
        {
            bool bEnable = false;

            // Enable Ok button if control Open Storage plugin name and Open Storage plugin path are set
            if ((m_tbOpenStoragePluginName.Text.Length > 0) && (m_tbOpenStoragePluginPath.Text.Length > 0))
            {
                bEnable = true;
            }
            m_btnOk.Enabled = bEnable;
        }

        private void DlgAddOpenStoragePlugin_Activated(object sender, EventArgs e)
        {
            // Runs the enabling check when the dialog activates, so OK starts disabled while the
            // fields are empty.
            m_tbOpenStoragePluginName_TextChanged(sender, e);
        }
    }
}
