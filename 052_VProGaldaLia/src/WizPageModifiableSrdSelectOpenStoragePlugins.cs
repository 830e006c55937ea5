/*
 * Lets the user build a list of OpenStorage plugin items for the modifiable recovery-disk wizard
 * and hands that list to the wizard settings. Activate binds the page to its parent wizard and
 * clears the settings' PluginsList. Add, Remove and Remove All edit only the list box. Next copies
 * the list box contents into PluginsList. Every edit ends in EnableRemoveButtons, which keeps the
 * remove buttons and the wizard's page buttons in step with the item count. Add reads
 * parentWizard, so it needs Activate to have run first.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using UI.Controls;
using UI.Forms;

namespace VPro.GaldaLia
{
    /// <summary>
    /// This is the Wizard page from where user will be able to
    /// add or remove OpenStorage plugins for the recovery disk
    /// </summary>
    public partial class WizPageModifiableSrdSelectOpenStoragePlugins : RandomAccessOrWizardBasePage
    {
        #region Member Varibales
        /// <summary>
        /// Set in Activate and null until then, which is why EnableRemoveButtons checks it before
        /// use.
        /// </summary>
        private WizardModifiableSrd parentWizard;
        #endregion

        #region Methods
        /// <summary>
        /// LocalizeText
        /// </summary>
        public override void LocalizeText()
        {

        }
        /// <summary>
        /// Replaces the designer's placeholder texts, the ones starting with "*", and the page
        /// header with localized strings.
        /// </summary>
        private void LoadStrings()
        {
            HeaderTitle = Resources.StringTable.GetString("UIM_TITLE_OPEN_STORAGE_PLUGINS");
            HeaderDescription = Resources.StringTable.GetString("LABEL_ADD_OR_REMOVE_OPENSTORAGE_PLUGINS_SUBTITLE");

            m_lblOpenStoragePlugins.Text = Resources.StringTable.GetString("UIM_LABEL_OPEN_STORAGE_PLUGINS");
            m_lblInfoOpenStoragePlugins.Text = Resources.StringTable.GetString("LBL_INFO_OPEN_STORAGE_PLUGINS");
            m_btnAdd.Text = Resources.StringTable.GetString("BTN_ADD");
            m_btnRemove.Text = Resources.StringTable.GetString("BTN_REMOVE");
            m_btnRemoveAll.Text = Resources.StringTable.GetString("BTN_REMOVE_ALL");
        }

        #endregion

        #region Constructor

        public WizPageModifiableSrdSelectOpenStoragePlugins()
        {
            // Must run before LoadStrings, because LoadStrings writes to controls that
            // InitializeComponent creates.
            InitializeComponent();
            LoadStrings();
        }

        #endregion

        #region Event Handlers
        //Called when this wizard page is loaded/activated.
        public override void Activate()
        {
            // Throws InvalidCastException if the hosting wizard is not a WizardModifiableSrd.
            parentWizard = (WizardModifiableSrd)WizParent;
            // The settings carry no list while the page is open, but the list box keeps its items
            // across re-activation, and Next rebuilds the list from them.
            parentWizard.m_wizardSettings.PluginsList = null;
            // On re-entry with items still listed, this re-enables the remove buttons.
            EnableRemoveButtons();
        }
        /// <summary>
        /// Next
        /// </summary>
        public override bool Next()
        {
            // Copies into a fresh list, so an empty list box yields an empty list, not null. Next
            // always returns true, so this page never blocks navigation.
            List<ModifiableSrdSettings.OpenStoragePluginItem> finalItemsList = new List<ModifiableSrdSettings.OpenStoragePluginItem>();
            foreach (ModifiableSrdSettings.OpenStoragePluginItem item in m_lbOpenStoragePlugins.Items)
            {
                finalItemsList.Add(item);
            }
            parentWizard.m_wizardSettings.PluginsList = finalItemsList;
            return true;
        }

        #endregion

        private void m_btnAdd_Click(object sender, EventArgs e)
        {
            // The dialog receives the current settings. Only an OK result appends SelectedPlugin,
            // and no duplicate check is made here.
            DlgAddOpenStoragePlugin addDlg = new DlgAddOpenStoragePlugin(parentWizard.m_wizardSettings);
            if (addDlg.ShowDialog() == DialogResult.OK)
            {
                m_lbOpenStoragePlugins.Items.Add(addDlg.SelectedPlugin);
            }
            EnableRemoveButtons();
        }

        private void m_btnRemove_Click(object sender, EventArgs e)
        {
            if (m_lbOpenStoragePlugins.SelectedItems.Count > 0)
            {
                if (System.Windows.Forms.DialogResult.Yes == AlertDialog.Show(Resources.StringTable.GetString("QUES_ARE_YOU_SURE_PLUGIN"), Resources.StringTable.GetString("TITLE_REMOVE_OPEN_STORAGE_PLUGIN"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Copies the selection first, because removing items while enumerating
                    // SelectedItems would change the collection being walked and throw
                    // InvalidOperationException.
                    List<ModifiableSrdSettings.OpenStoragePluginItem> selectedItems = new List<ModifiableSrdSettings.OpenStoragePluginItem>();
                    foreach (ModifiableSrdSettings.OpenStoragePluginItem item in m_lbOpenStoragePlugins.SelectedItems)
                    {
                        selectedItems.Add(item);
                    }

                    foreach (ModifiableSrdSettings.OpenStoragePluginItem item in selectedItems)
                    {
                        m_lbOpenStoragePlugins.Items.Remove(item);
                    }
                }
            }
            EnableRemoveButtons();
        }

        private void EnableRemoveButtons()
        {
            bool bEnable = false;

            bEnable = (m_lbOpenStoragePlugins.Items.Count > 0);
            m_btnRemove.Enabled = bEnable;
            m_btnRemoveAll.Enabled = bEnable;
            // Skipped before the first Activate, when no wizard is bound yet.
            if (parentWizard != null)
            {
                parentWizard.UpdatePageButtons();
            }
        }

        public void RemoveCallback()
        {
        }

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        private void m_btnRemoveAll_Click(object sender, EventArgs e)
        {
            if (m_lbOpenStoragePlugins.Items.Count > 0)
            {
                if (System.Windows.Forms.DialogResult.Yes == AlertDialog.Show(Resources.StringTable.GetString("QUES_ARE_YOU_SURE_PLUGIN"), Resources.StringTable.GetString("TITLE_REMOVE_OPEN_STORAGE_PLUGIN"), MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    // Snapshots every item before removing, for the same enumeration reason as in
                    // Remove. It reuses Remove's confirmation text.
                    List<ModifiableSrdSettings.OpenStoragePluginItem> selectedItems = new List<ModifiableSrdSettings.OpenStoragePluginItem>();
                    foreach (ModifiableSrdSettings.OpenStoragePluginItem item in m_lbOpenStoragePlugins.Items)
                    {
                        selectedItems.Add(item);
                    }

                    foreach (ModifiableSrdSettings.OpenStoragePluginItem item in selectedItems)
                    {
                        m_lbOpenStoragePlugins.Items.Remove(item);
                    }
                }
            }
            EnableRemoveButtons();
        }
    }
}
