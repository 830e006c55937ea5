/*
 * Turns the console's feature switches into boolean properties. UIConfiguration builds a table of
 * RuntimeConfigItem entries, each holding a key, a default text and a validator type. LoadRTC
 * first defines every entry on one ComConfig instance. It then loads an rtc file and the
 * GaldaLia.exe command line into that instance and reads each key back with GetValueBoolean into
 * its property. Configuration hands out that same instance, so callers reach the values LoadRTC
 * loaded.
 */
using System;
using System.IO;
using Framework.Types;

namespace UI.Common
{
    /// <summary>
    /// One setting as handed to DefineItem: the key used in the rtc file and on the command line,
    /// the default text, and the validator type; nothing changes after construction.
    /// </summary>
    public class RuntimeConfigItem
    {
        string _sKey;
        string _sDefaultValue;
        ComConfig.ComValidatorType _eValidator;

        /// <summary>
        /// Arguments are stored as given; null or empty values are not checked here and reach
        /// DefineItem unchanged.
        /// </summary>
        public RuntimeConfigItem(string key, string defaultvalue, ComConfig.ComValidatorType validator)
        {
            _sKey = key;
            _sDefaultValue = defaultvalue;
            _eValidator = validator;
        }

        public string Key { get { return _sKey; } }

        public string DefaultValue { get { return _sDefaultValue; } }

        public ComConfig.ComValidatorType Validator { get { return _eValidator; } }
    }

    /// <summary>
    /// Loads the console's feature switches from GaldaLia.rtc and the command line into boolean
    /// properties; all of them stay false until LoadRTC is called.
    /// </summary>
    public class UIConfiguration
    {
        /// <summary>
        /// Created in the constructor and never replaced, so Configuration and LoadRTC always work
        /// on the same instance.
        /// </summary>
        ComConfig.Instance _RTConfig;

        /// <summary>
        /// Each key string is also the name looked up in the file and on the command line. It must
        /// appear both in m_aItems and in a GetValueBoolean call in LoadRTC; otherwise a property
        /// is read from a key that was never defined.
        /// </summary>
        const string keyAllowRemote = "AllowRemote";
        const string keyAdvancedView = "AdvancedView";
        const string keyAllowConfig = "AllowConfig";
        const string keyAllowDeploy = "AllowDeploy";
        const string keyBrowseHiddenFolders = "BrowseHiddenFolders";
        const string keyEnableDialogViewer = "EnableDialogViewer";
        const string keyAllowLightsOut = "AllowLightsOut";
        const string keyAllowPhysicalToVirtual = "AllowPhysicalToVirtual";
        const string keyAlwaysShowRestoreAnyware = "AlwaysShowRestoreAnyware";
        const string keyAllowDriveCopy = "AllowDriveCopy";
        const string keyShowChangeLicenseMenu = "ShowChangeLicenseMenu";
        const string keyUseConsumerURLs = "UseConsumerURLs";
        /// <summary>
        /// The stored key is DataDedupe, not AllowDedupe, so DataDedupe is the name to use in the
        /// rtc file or on the command line.
        /// </summary>
        const string keyAllowDedupe = "DataDedupe";

        /// <summary>
        /// Default texts for the items: every item uses DISABLED through defConfigVal except
        /// BrowseHiddenFolders, whose default is ENABLED.
        /// </summary>
        const string ENABLED = "enabled";
        const string DISABLED = "disabled";

        const string defConfigVal = DISABLED;

        /// <summary>
        /// One entry per key constant, 13 in all; LoadRTC defines them in this order before
        /// anything is loaded.
        /// </summary>
        private RuntimeConfigItem[] m_aItems;


        /// <summary>
        /// default constructor
        /// </summary>
        public UIConfiguration()
        {

            _RTConfig = new ComConfig.InstanceClass();

            // AllowDedupe has an entry here and LoadRTC assigns its property from it.
            m_aItems = new RuntimeConfigItem[] {
			new RuntimeConfigItem(keyAllowRemote, defConfigVal, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyAdvancedView, defConfigVal, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyAllowConfig, defConfigVal, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyAllowDeploy, defConfigVal, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyBrowseHiddenFolders, ENABLED, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyEnableDialogViewer, defConfigVal, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyAllowLightsOut, defConfigVal, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyAllowPhysicalToVirtual, defConfigVal, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyAlwaysShowRestoreAnyware, defConfigVal, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyAllowDriveCopy, defConfigVal, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyShowChangeLicenseMenu, defConfigVal, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyUseConsumerURLs, defConfigVal, ComConfig.ComValidatorType.EnumType_String),
			new RuntimeConfigItem(keyAllowDedupe, defConfigVal, ComConfig.ComValidatorType.EnumType_String)};

        }

        public ComConfig.Instance Configuration
        {
            get
            {
                return _RTConfig;
            }
        }

        /// <summary>
        /// BrowseHiddenFolders also reads false before LoadRTC, even though its item defaults to
        /// enabled, because none of these properties has an initializer.
        /// </summary>
        public bool AllowLightsOut { get; private set; }
        public bool AllowRemote { get; private set; }
        public bool AdvancedView { get; private set; }
        public bool AllowConfig { get; private set; }
        public bool AllowDeploy { get; private set; }
        public bool BrowseHiddenFolders { get; private set; }
        public bool EnableDialogViewer { get; private set; }
        public bool AllowPhysicalToVirtual { get; private set; }
        public bool AlwaysShowRestoreAnyware { get; private set; }
        public bool AllowDriveCopy { get; private set; }
        public bool AllowDedupe { get; private set; }
        public bool ShowChangeLicenseMenu { get; private set; }
        public bool UseConsumerURLs { get; private set; }

        public RuntimeConfigItem[] Items
        {
            get { return m_aItems; }
            // Null is rejected with ArgumentNullException, so Items keeps the array built in the
            // constructor rather than becoming null.
            private set { if (value != null)
                m_aItems = value; 
                else
                    throw new ArgumentNullException("Items");
            }
        }

        /// <summary>
        /// loads the Runtime configuration settings from the RTC file.
        /// </summary>
        public void LoadRTC()
        {

            //define our own default vaues
            foreach (RuntimeConfigItem item in Items)
            {
                // Every key is defined with its default before the file and command line are
                // loaded, so each GetValueBoolean call below asks for a defined key even when
                // neither source mentions it.
                _RTConfig.DefineItem(item.Key, "", item.DefaultValue, item.Validator, 0);
            }

            //default location for all UI settings
            string fileName = Path.Combine(Environment.CurrentDirectory, "GaldaLia.rtc");

            // A GaldaLia.rtc in the current directory takes precedence over the copy in the
            // install's Console folder.
            if (File.Exists(fileName) == false)
                fileName = Path.Combine(Product.GetInstallPath(), "Console", "GaldaLia.rtc");

            // When no GaldaLia.rtc exists in the working directory, the path becomes the install
            // path plus Console\GaldaLia.rtc; that second path is passed on without checking that
            // it exists.
            _RTConfig.LoadRtcEx(fileName, "GaldaLia", false);

            // The command line is read after the file, so both sources have fed the same instance
            // before any value is read back.
            _RTConfig.LoadCommandLine("GaldaLia.exe");

            //interpret data
            AllowRemote = _RTConfig.GetValueBoolean(keyAllowRemote);
            // The flags are computed once here. Later changes made through Configuration do not
            // reach these properties until LoadRTC runs again.
            AdvancedView = _RTConfig.GetValueBoolean(keyAdvancedView);
            AllowConfig = _RTConfig.GetValueBoolean(keyAllowConfig);
            AllowDeploy = _RTConfig.GetValueBoolean(keyAllowDeploy);
            BrowseHiddenFolders = _RTConfig.GetValueBoolean(keyBrowseHiddenFolders);
            EnableDialogViewer = _RTConfig.GetValueBoolean(keyEnableDialogViewer);
            AllowLightsOut = _RTConfig.GetValueBoolean(keyAllowLightsOut);
            AllowPhysicalToVirtual =
                _RTConfig.GetValueBoolean(keyAllowPhysicalToVirtual);
            AlwaysShowRestoreAnyware = _RTConfig.GetValueBoolean(keyAlwaysShowRestoreAnyware);
            AllowDriveCopy = _RTConfig.GetValueBoolean(keyAllowDriveCopy);
            ShowChangeLicenseMenu = _RTConfig.GetValueBoolean(keyShowChangeLicenseMenu);
            UseConsumerURLs = _RTConfig.GetValueBoolean(keyUseConsumerURLs);
            // AllowDedupe is read through the DataDedupe key, defined last in m_aItems.
            AllowDedupe = _RTConfig.GetValueBoolean(keyAllowDedupe);
        }
    }
}
