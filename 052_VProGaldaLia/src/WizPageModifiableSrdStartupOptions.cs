/*
 * Collects the default time zone, display language and keyboard layout and, when a LightsOut
 * configuration is being made, a boot menu label and a boot menu display time, then stores them in
 * the parent wizard's settings. The constructor builds the controls, loads localized text, empties
 * the combo boxes and records the starting seconds value. Each Activate resets the matching
 * settings and shows or hides the boot options group. On its first run it fills the combos from
 * GetSrdInfo, then picks a default for every combo that has no selection yet, based on the current
 * machine and culture. Next checks and normalizes the input and copies it into the settings.
 * PairedItem wraps a key/value pair so a combo box can show either half.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using UI.Forms;

namespace VPro.GaldaLia
{
    public class WizPageModifiableSrdStartupOptions : UI.Forms.RandomAccessOrWizardBasePage
    {
        #region DATA
        /// <summary>
        /// Set in Activate from WizParent; Next and EnablePage use it, so Next relies on Activate
        /// having run at least once.
        /// </summary>
        private WizardModifiableSrd parentWizard;

        /// <summary>
        /// These three lists are filled together by GetSrdInfo; once none is null, the combos are
        /// already populated and later activations skip the fill, so no items are added twice.
        /// </summary>
        private System.Collections.ArrayList m_timezones = null;
        private System.Collections.Generic.SortedList<string, string> m_languages = null;
        private System.Collections.Generic.SortedList<string, string> m_keyboards = null;

        /// <summary>
        /// Holds the designer's starting value (10), captured in the constructor; blank or too-low
        /// seconds input is reset to it.
        /// </summary>
        private int m_initialSecondsValue = 0;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TextBox m_tbBootMenuText;
        private System.Windows.Forms.Label m_lblEnterBootMenuText;
        private System.Windows.Forms.NumericUpDown m_nudSeconds;
        private System.Windows.Forms.Label m_lblSeconds;
        private System.Windows.Forms.Label m_lblTimeToDisplayBootMenu;
        private System.Windows.Forms.Label m_lblDefaultKeyboardLayout;
        private System.Windows.Forms.ComboBox m_comboDefaultKeyboardLayout;
        private System.Windows.Forms.Label m_lblDefaultDisplayLanguage;
        private System.Windows.Forms.ComboBox m_comboDefaultDisplayLanguage;
        private System.Windows.Forms.GroupBox m_gbBootOptions;
        private System.Windows.Forms.Label m_lblDefaultTimeZone;
        private System.Windows.Forms.ComboBox m_comboDefaultTimeZone;

        #endregion

        #region UI methods

        public override void LocalizeText()
        {
        }

        /// <summary>
        /// Replaces the designer's placeholder texts with resource strings, including the default
        /// boot menu label that Next requires to be non-empty.
        /// </summary>
        void LoadStrings()
        {
            HeaderTitle = Resources.StringTable.GetString("UIM_TITLE_STARTUP_OPTIONS");
            HeaderDescription = Resources.StringTable.GetString("LABEL_STARTUP_OPTIONS_SUBTITLE");

            m_lblDefaultKeyboardLayout.Text = Resources.StringTable.GetString("UIM_LABEL_KEYBOARD_LAYOUT_MENU_TEXT");
            m_lblDefaultDisplayLanguage.Text = Resources.StringTable.GetString("UIM_LABEL_DISPLAY_LANGUAGE_MENU_TEXT");
            m_lblDefaultTimeZone.Text = Resources.StringTable.GetString("UIM_LABEL_TIMEZONE");


            m_gbBootOptions.Text = Resources.StringTable.GetString("UIM_LABEL_BOOT_OPTIONS");
            m_lblTimeToDisplayBootMenu.Text = Resources.StringTable.GetString("UIM_LABEL_TIME_TO_DISPLAY_BOOT_MENU");
            m_lblSeconds.Text = Resources.StringTable.GetString("LABEL_UNIT_SECONDS");
            m_lblEnterBootMenuText.Text = Resources.StringTable.GetString("UIM_LABEL_ENTER_BOOT_MENU_TEXT");
            m_tbBootMenuText.Text = Resources.StringTable.GetString("UIM_BOOT_MENU_TEXT");

        }
        #endregion

        #region CTOR
        public WizPageModifiableSrdStartupOptions()
        {
            // InitializeComponent must run first so that LoadStrings, ClearSettings and the
            // seconds read below find the controls already created.
            InitializeComponent();
            LoadStrings();
            ClearSettings();

            m_initialSecondsValue = (int)m_nudSeconds.Value;
        }
        #endregion

        #region overridden methods
        public override void Activate()
        {
            // Throws an InvalidCastException if the hosting wizard is of another type.
            parentWizard = (WizardModifiableSrd)this.WizParent;

            // These settings are cleared on every visit and written again only by Next, so a value
            // from an earlier pass never outlives a Back step.
            parentWizard.m_wizardSettings.BootMenuOptions.SecondsToDisplayBootMenu = 0;
            parentWizard.m_wizardSettings.BootMenuOptions.BootMenuText = null;
            parentWizard.m_wizardSettings.DefaultOptions.DefaultKeyboardLayout = null;
            parentWizard.m_wizardSettings.DefaultOptions.DefaultDisplayLanguage = null;
            // The boot options group is shown only for a LightsOut configuration.
            ShowBootOptions(parentWizard.m_wizardSettings.IsConfiguringLightsOut);

            if ((m_timezones == null) || (m_languages == null) || (m_keyboards == null))
            {
                parentWizard.m_SreApiWrapper.GetSrdInfo(out m_timezones, out m_languages, out m_keyboards);

                foreach (KeyValuePair<string, string> item in m_timezones)
                {
                    // showValue is false, so the combo shows each Key; the default pickers below
                    // match on Value instead.
                    m_comboDefaultTimeZone.Items.Add(new PairedItem(item, false));
                }

                foreach (KeyValuePair<string, string> item in m_languages)
                {
                    m_comboDefaultDisplayLanguage.Items.Add(new PairedItem(item, false));
                }

                foreach (KeyValuePair<string, string> item in m_keyboards)
                {
                    m_comboDefaultKeyboardLayout.Items.Add(new PairedItem(item, false));
                }
            }

            // Set default selections
            if (m_comboDefaultTimeZone.SelectedIndex < 0)
            {
                SetDefaultTimeZone();
            }
            if (m_comboDefaultDisplayLanguage.SelectedIndex < 0)
            {
                SetDefaultLanguage();
            }
            if (m_comboDefaultKeyboardLayout.SelectedIndex < 0)
            {
                SetDefaultKeyboardLayout();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
        #region helper methods

        private void ClearSettings()
        {
            m_comboDefaultTimeZone.Items.Clear();
            m_comboDefaultDisplayLanguage.Items.Clear();
            m_comboDefaultKeyboardLayout.Items.Clear();
        }

        /// <summary>
        /// Works in three passes: find the current zone in the registry, match its subkey name
        /// against item Values, then match the start of its display name against item Keys. If both
        /// matches fail, the first item is taken.
        /// </summary>
        private void SetDefaultTimeZone()
        {
            string currentStandardTimeZone = TimeZone.CurrentTimeZone.StandardName;
            int ctr = 0;
            string displayName = String.Empty;
            string keyName = string.Empty;

            Microsoft.Win32.RegistryKey regKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Windows NT\CurrentVersion\Time Zones");

            foreach (string subKey in regKey.GetSubKeyNames())
            {
                Microsoft.Win32.RegistryKey curKey = regKey.OpenSubKey(subKey);
                // A subkey matches when its Std value equals the standard name of the current
                // zone; its Display text and subkey name are kept for the two matching passes.
                if (curKey.GetValue("Std").ToString().Equals(currentStandardTimeZone))
                {
                    displayName = curKey.GetValue("Display").ToString();
                    keyName = subKey;

                    break;
                }
            }

            foreach (PairedItem item in m_comboDefaultTimeZone.Items)
            {
                KeyValuePair<string, string> timezone = item.Item;
                if (String.Equals(timezone.Value, keyName))
                {
                    m_comboDefaultTimeZone.SelectedIndex = ctr;
                    break;
                }
                ctr++;
            }

            // Example: a display name of "(A) B" splits on ')' into "(A" and " B", so the first
            // item whose Key starts with "(A" is selected. If no subkey matched, displayName stays
            // empty and every Key starts with "", so the first item is chosen.
            if (m_comboDefaultTimeZone.SelectedIndex < 0)
            {
                ctr = 0;

                string[] splitBits = displayName.Split(new char[] { ')' });

                foreach (PairedItem item in m_comboDefaultTimeZone.Items)
                {
                    KeyValuePair<string, string> timezone = item.Item;
                    if (timezone.Key.StartsWith(splitBits[0]))
                    {
                        m_comboDefaultTimeZone.SelectedIndex = ctr;
                        break;
                    }
                    ctr++;
                }
            }

            if (m_comboDefaultTimeZone.SelectedIndex < 0)
            {
                // Throws if the combo is empty, because index 0 is then out of range.
                m_comboDefaultTimeZone.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The loop never breaks, so when several items match, the last one wins. Simplified and
        /// traditional Chinese are matched through the culture's three-letter Windows name, because
        /// their Values are region codes rather than two-letter names. The index of "en" is kept as
        /// a fallback, and after that index 0.
        /// </summary>
        private void SetDefaultLanguage()
        {
            string langIso2 = System.Threading.Thread.CurrentThread.CurrentCulture.TwoLetterISOLanguageName;
            int ctr = 0;
            int engUS = -1;

            foreach (PairedItem item in m_comboDefaultDisplayLanguage.Items)
            {
                if (String.Equals(item.Item.Value, langIso2))
                {
                    m_comboDefaultDisplayLanguage.SelectedIndex = ctr;
                }
                if ((item.Item.Value == "zh_CN") && (System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName == "CHS"))
                {
                    m_comboDefaultDisplayLanguage.SelectedIndex = ctr;
                }
                if ((item.Item.Value == "zh_TW") && (System.Threading.Thread.CurrentThread.CurrentCulture.ThreeLetterWindowsLanguageName == "CHT"))
                {
                    m_comboDefaultDisplayLanguage.SelectedIndex = ctr;
                }
                if (item.Item.Value == "en")
                {
                    engUS = ctr;
                }
                ctr++;
            }

            if (m_comboDefaultDisplayLanguage.SelectedIndex < 0)
            {
                if (engUS != -1)
                {
                    m_comboDefaultDisplayLanguage.SelectedIndex = engUS;
                }
                else
                {
                    m_comboDefaultDisplayLanguage.SelectedIndex = 0;
                }
            }
        }

        private void SetDefaultKeyboardLayout()
        {
            // Each item Value is read as a hex layout id followed by ':' and other details. For
            // example, "409:..." parses to 0x409 (1033), which is then compared with the culture's
            // KeyboardLayoutId.
            int currentLocalId = System.Threading.Thread.CurrentThread.CurrentCulture.KeyboardLayoutId;
            int ctr = 0;
            int engUS = -1;

            foreach (PairedItem item in m_comboDefaultKeyboardLayout.Items)
            {
                string[] keyboardDetails = item.Item.Value.Split(new char[] { ':' });
                int layoutId = -1;
                // An id that fails to parse becomes -1, so that item can match neither the current
                // layout nor the 0x409 fallback.
                if (!Int32.TryParse(keyboardDetails[0], System.Globalization.NumberStyles.HexNumber, null, out layoutId))
                {
                    layoutId = -1;
                }

                if (currentLocalId == layoutId)
                {
                    m_comboDefaultKeyboardLayout.SelectedIndex = ctr;
                }
                if (layoutId == 0x409)
                {
                    engUS = ctr;
                }
                ctr++;
            }

            // As with language, the last matching item wins. Otherwise the item with layout 0x409
            // is used, and failing that the first item.
            if (m_comboDefaultKeyboardLayout.SelectedIndex < 0)
            {
                if (engUS != -1)
                {
                    m_comboDefaultKeyboardLayout.SelectedIndex = engUS;
                }
                else
                {
                    m_comboDefaultKeyboardLayout.SelectedIndex = 0;
                }
            }
        }

        /// <summary>
        /// Locks or unlocks the combos and both navigation buttons together. It asks the wizard to
        /// refresh its buttons only after Activate has set parentWizard.
        /// </summary>
        private void EnablePage(bool bEnabled)
        {
            m_comboDefaultDisplayLanguage.Enabled = bEnabled;
            m_comboDefaultKeyboardLayout.Enabled = bEnabled;
            m_comboDefaultTimeZone.Enabled = bEnabled;
            this.EnableButtonNext = bEnabled;
            this.EnableButtonBack = bEnabled;

            if (this.parentWizard != null)
                this.parentWizard.UpdatePageButtons();
        }

        private void ShowBootOptions(bool showOptions)
        {
            if (showOptions)
            {
                m_gbBootOptions.Enabled = true;
                m_gbBootOptions.Visible = true;
            }
            else
            {
                m_gbBootOptions.Enabled = false;
                m_gbBootOptions.Visible = false;
            }
        }

        #endregion

        #region event handlers

        // Return true to allow, false to disallow going to the next page.
        public override bool Next()
        {
            // The label is required even when the boot options group is hidden. The default text
            // from LoadStrings normally satisfies this check.
            if (String.IsNullOrEmpty(m_tbBootMenuText.Text.Trim()))
            {
                m_tbBootMenuText.Focus();
                AlertDialog.Show(Resources.StringTable.GetString("ERR_NAME_REQUIRED"));
                return false;
            }

            // Blank input falls back to the starting value. Any input longer than two characters
            // is clamped to Maximum, so "123" becomes "60".
            if (String.IsNullOrEmpty(m_nudSeconds.Text.Trim()))
            {
                m_nudSeconds.Text = m_initialSecondsValue.ToString();
            }
            if (m_nudSeconds.Text.Trim().Length > 2)
            {
                m_nudSeconds.Text = m_nudSeconds.Maximum.ToString();
            }

            // The PairedItem objects themselves are stored, so the settings keep both the Key and
            // the Value of each choice.
            parentWizard.m_wizardSettings.DefaultOptions.DefaultKeyboardLayout = (PairedItem)m_comboDefaultKeyboardLayout.SelectedItem;
            parentWizard.m_wizardSettings.DefaultOptions.DefaultDisplayLanguage = (PairedItem)m_comboDefaultDisplayLanguage.SelectedItem;
            parentWizard.m_wizardSettings.DefaultOptions.DefaultTimeZone = (PairedItem)m_comboDefaultTimeZone.SelectedItem;
            // The seconds are read from Text rather than Value, so the adjustments made just above
            // are the value that gets stored.
            parentWizard.m_wizardSettings.BootMenuOptions.SecondsToDisplayBootMenu = UInt32.Parse(this.m_nudSeconds.Text.Trim());
            parentWizard.m_wizardSettings.BootMenuOptions.BootMenuText = m_tbBootMenuText.Text;

            return true;
        }

        /// <summary>
        /// Wired to both ValueChanged and Leave on the seconds control. Blank input, or a number
        /// below Minimum, is reset to the starting value.
        /// </summary>
        private void ValidateSeconds(object sender, EventArgs e)
        {
            if (String.IsNullOrEmpty(m_nudSeconds.Text.Trim()) || ((decimal)int.Parse(m_nudSeconds.Text) < m_nudSeconds.Minimum))
            {
                m_nudSeconds.Text = m_initialSecondsValue.ToString();
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Sets the seconds range to a maximum of 60 with a starting value of 10, and wires
        /// ValidateSeconds to the seconds control. The label texts here are placeholders that
        /// LoadStrings overwrites.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tbBootMenuText = new System.Windows.Forms.TextBox();
            this.m_lblEnterBootMenuText = new System.Windows.Forms.Label();
            this.m_nudSeconds = new System.Windows.Forms.NumericUpDown();
            this.m_lblSeconds = new System.Windows.Forms.Label();
            this.m_lblTimeToDisplayBootMenu = new System.Windows.Forms.Label();
            this.m_lblDefaultKeyboardLayout = new System.Windows.Forms.Label();
            this.m_comboDefaultKeyboardLayout = new System.Windows.Forms.ComboBox();
            this.m_lblDefaultDisplayLanguage = new System.Windows.Forms.Label();
            this.m_comboDefaultDisplayLanguage = new System.Windows.Forms.ComboBox();
            this.m_gbBootOptions = new System.Windows.Forms.GroupBox();
            this.m_lblDefaultTimeZone = new System.Windows.Forms.Label();
            this.m_comboDefaultTimeZone = new System.Windows.Forms.ComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudSeconds)).BeginInit();
            this.m_gbBootOptions.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbBootMenuText
            // 
            this.m_tbBootMenuText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbBootMenuText.Location = new System.Drawing.Point(6, 40);
            this.m_tbBootMenuText.Name = "m_tbBootMenuText";
            this.m_tbBootMenuText.Size = new System.Drawing.Size(387, 20);
            this.m_tbBootMenuText.TabIndex = 1;
            this.m_tbBootMenuText.Text = "*Start Jalnelor LightsOut Recovery";
            // 
            // m_lblEnterBootMenuText
            // 
            this.m_lblEnterBootMenuText.AutoSize = true;
            this.m_lblEnterBootMenuText.Location = new System.Drawing.Point(6, 23);
            this.m_lblEnterBootMenuText.Name = "m_lblEnterBootMenuText";
            this.m_lblEnterBootMenuText.Size = new System.Drawing.Size(90, 13);
            this.m_lblEnterBootMenuText.TabIndex = 0;
            this.m_lblEnterBootMenuText.Text = "*&Boot menu label:";
            // 
            // m_nudSeconds
            // 
            this.m_nudSeconds.Location = new System.Drawing.Point(6, 91);
            this.m_nudSeconds.Maximum = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.m_nudSeconds.Name = "m_nudSeconds";
            this.m_nudSeconds.Size = new System.Drawing.Size(39, 20);
            this.m_nudSeconds.TabIndex = 3;
            this.m_nudSeconds.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_nudSeconds.ValueChanged += new System.EventHandler(this.ValidateSeconds);
            this.m_nudSeconds.Leave += new System.EventHandler(this.ValidateSeconds);
            // 
            // m_lblSeconds
            // 
            this.m_lblSeconds.AutoSize = true;
            this.m_lblSeconds.Location = new System.Drawing.Point(51, 93);
            this.m_lblSeconds.Name = "m_lblSeconds";
            this.m_lblSeconds.Size = new System.Drawing.Size(51, 13);
            this.m_lblSeconds.TabIndex = 4;
            this.m_lblSeconds.Text = "*seconds";
            // 
            // m_lblTimeToDisplayBootMenu
            // 
            this.m_lblTimeToDisplayBootMenu.AutoSize = true;
            this.m_lblTimeToDisplayBootMenu.Location = new System.Drawing.Point(6, 74);
            this.m_lblTimeToDisplayBootMenu.Name = "m_lblTimeToDisplayBootMenu";
            this.m_lblTimeToDisplayBootMenu.Size = new System.Drawing.Size(134, 13);
            this.m_lblTimeToDisplayBootMenu.TabIndex = 2;
            this.m_lblTimeToDisplayBootMenu.Text = "*&Time to display boot menu";
            // 
            // m_lblDefaultKeyboardLayout
            // 
            this.m_lblDefaultKeyboardLayout.AutoSize = true;
            this.m_lblDefaultKeyboardLayout.Location = new System.Drawing.Point(23, 132);
            this.m_lblDefaultKeyboardLayout.Name = "m_lblDefaultKeyboardLayout";
            this.m_lblDefaultKeyboardLayout.Size = new System.Drawing.Size(90, 13);
            this.m_lblDefaultKeyboardLayout.TabIndex = 4;
            this.m_lblDefaultKeyboardLayout.Text = "*Keyboard layout:";
            // 
            // m_comboDefaultKeyboardLayout
            // 
            this.m_comboDefaultKeyboardLayout.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboDefaultKeyboardLayout.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboDefaultKeyboardLayout.FormattingEnabled = true;
            this.m_comboDefaultKeyboardLayout.Location = new System.Drawing.Point(23, 149);
            this.m_comboDefaultKeyboardLayout.Name = "m_comboDefaultKeyboardLayout";
            this.m_comboDefaultKeyboardLayout.Size = new System.Drawing.Size(402, 21);
            this.m_comboDefaultKeyboardLayout.TabIndex = 5;
            // 
            // m_lblDefaultDisplayLanguage
            // 
            this.m_lblDefaultDisplayLanguage.AutoSize = true;
            this.m_lblDefaultDisplayLanguage.Location = new System.Drawing.Point(23, 82);
            this.m_lblDefaultDisplayLanguage.Name = "m_lblDefaultDisplayLanguage";
            this.m_lblDefaultDisplayLanguage.Size = new System.Drawing.Size(95, 13);
            this.m_lblDefaultDisplayLanguage.TabIndex = 2;
            this.m_lblDefaultDisplayLanguage.Text = "*Display language:";
            // 
            // m_comboDefaultDisplayLanguage
            // 
            this.m_comboDefaultDisplayLanguage.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboDefaultDisplayLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboDefaultDisplayLanguage.FormattingEnabled = true;
            this.m_comboDefaultDisplayLanguage.Location = new System.Drawing.Point(23, 99);
            this.m_comboDefaultDisplayLanguage.Name = "m_comboDefaultDisplayLanguage";
            this.m_comboDefaultDisplayLanguage.Size = new System.Drawing.Size(402, 21);
            this.m_comboDefaultDisplayLanguage.TabIndex = 3;
            // 
            // m_gbBootOptions
            // 
            this.m_gbBootOptions.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbBootOptions.Controls.Add(this.m_lblTimeToDisplayBootMenu);
            this.m_gbBootOptions.Controls.Add(this.m_nudSeconds);
            this.m_gbBootOptions.Controls.Add(this.m_lblSeconds);
            this.m_gbBootOptions.Controls.Add(this.m_lblEnterBootMenuText);
            this.m_gbBootOptions.Controls.Add(this.m_tbBootMenuText);
            this.m_gbBootOptions.Location = new System.Drawing.Point(23, 197);
            this.m_gbBootOptions.Name = "m_gbBootOptions";
            this.m_gbBootOptions.Size = new System.Drawing.Size(402, 133);
            this.m_gbBootOptions.TabIndex = 6;
            this.m_gbBootOptions.TabStop = false;
            this.m_gbBootOptions.Text = "*LightsOut Restore boot menu options";
            // 
            // m_lblDefaultTimeZone
            // 
            this.m_lblDefaultTimeZone.AutoSize = true;
            this.m_lblDefaultTimeZone.Location = new System.Drawing.Point(23, 31);
            this.m_lblDefaultTimeZone.Name = "m_lblDefaultTimeZone";
            this.m_lblDefaultTimeZone.Size = new System.Drawing.Size(63, 13);
            this.m_lblDefaultTimeZone.TabIndex = 0;
            this.m_lblDefaultTimeZone.Text = "*Time zone:";
            // 
            // m_comboDefaultTimeZone
            // 
            this.m_comboDefaultTimeZone.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.m_comboDefaultTimeZone.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_comboDefaultTimeZone.FormattingEnabled = true;
            this.m_comboDefaultTimeZone.Location = new System.Drawing.Point(23, 48);
            this.m_comboDefaultTimeZone.Name = "m_comboDefaultTimeZone";
            this.m_comboDefaultTimeZone.Size = new System.Drawing.Size(402, 21);
            this.m_comboDefaultTimeZone.TabIndex = 1;
            // 
            // WizPageModifiableSrdStartupOptions
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_comboDefaultTimeZone);
            this.Controls.Add(this.m_lblDefaultTimeZone);
            this.Controls.Add(this.m_gbBootOptions);
            this.Controls.Add(this.m_comboDefaultDisplayLanguage);
            this.Controls.Add(this.m_lblDefaultDisplayLanguage);
            this.Controls.Add(this.m_comboDefaultKeyboardLayout);
            this.Controls.Add(this.m_lblDefaultKeyboardLayout);
            this.Name = "WizPageModifiableSrdStartupOptions";
            this.Size = new System.Drawing.Size(436, 333);
            ((System.ComponentModel.ISupportInitialize)(this.m_nudSeconds)).EndInit();
            this.m_gbBootOptions.ResumeLayout(false);
            this.m_gbBootOptions.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }

    /// <summary>
    /// Marked serializable so it can be stored as part of the wizard settings. Its ToString decides
    /// which half of the pair a combo box displays.
    /// </summary>
    [Serializable]
    public class PairedItem
    {
        #region Members

        private bool m_showValue;
        private KeyValuePair<string, string> m_Item;

        #endregion

        #region Properties

        public bool ShowValue
        {
            get { return m_showValue; }
            set { m_showValue = value; }
        }

        public KeyValuePair<string, string> Item
        {
            get { return m_Item; }
            set { m_Item = value; }
        }

        #endregion

        //Default Constructor
        public PairedItem()
        {

        }

        //Constructor
        public PairedItem(KeyValuePair<string, string> item)
        {
            this.Item = item;
            // The one-argument constructor shows the Value by default. This page uses the
            // two-argument form to show the Key instead.
            this.ShowValue = true;
        }


        //Constructor
        public PairedItem(KeyValuePair<string, string> item, bool showValue)
        {
            this.Item = item;
            this.ShowValue = showValue;
        }

        /// <summary>
        /// Combo boxes call this to get their display text: the Value when ShowValue is true,
        /// otherwise the Key.
        /// </summary>
        public override string ToString()
        {
            if (ShowValue)
                return m_Item.Value.ToString();
            else
                return m_Item.Key.ToString();
        }
    }
}
