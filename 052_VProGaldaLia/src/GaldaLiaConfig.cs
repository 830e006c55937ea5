/*
 * Lazily builds one shared ComConfig instance for GaldaLia, defines its boolean items with their
 * defaults, reads GaldaLia.rtc and then the command line into it, and copies every item into a
 * static bool. The boolean properties call LoadRTC whenever the shared instance is null, so the
 * first read of any of them does the load and later reads return the cached fields. Configuration
 * does not trigger a load and returns null until LoadRTC has succeeded. If loading throws, the
 * instance is reset to null and an alert is shown, so each later property read tries the whole
 * load again.
 */
using UI.Common;
using System;
using ComConfig;
using UI.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// maintains VPro RTC config on a useful object
	/// </summary>
	public class GaldaLiaConfig
	{
        // Runtime configuration
        public static ComConfig.Instance Configuration { get { return m_RTConfig; } }
        /// <summary>
        /// Each flag getter loads on demand and then returns the cached field. While loading keeps
        /// failing, every read retries, may show the alert again, and returns whatever the field
        /// held: false, unless an earlier step of a failed load had already set it.
        /// </summary>
        public static bool AllowLightsOut { get {if (m_RTConfig == null) LoadRTC();return bAllowLightsOut; } }
        public static bool AllowRemote { get{if (m_RTConfig == null) LoadRTC();return bAllowRemote;} }
        public static bool AdvancedView { get{if (m_RTConfig == null) LoadRTC();return bAdvancedView;} }
        public static bool AllowConfig { get{if (m_RTConfig == null) LoadRTC();return bAllowConfig;} }
        public static bool AllowDeploy { get{if (m_RTConfig == null) LoadRTC();return bAllowDeploy;} }
        public static bool BrowseHiddenFolders { get{if (m_RTConfig == null) LoadRTC();return bBrowseHiddenFolders;} }
        public static bool EnableDialogViewer { get { if (m_RTConfig == null) LoadRTC(); return bEnableDialogViewer; } }
        public static bool AllowPhysicalToVirtual { get { if (m_RTConfig == null) LoadRTC(); return bAllowPhysicalToVirtual; } }
        public static bool AlwaysShowRestoreAnyware { get { if (m_RTConfig == null) LoadRTC(); return bAlwaysShowRestoreAnyware; } }
        public static bool AllowDriveCopy { get { if (m_RTConfig == null) LoadRTC(); return bAllowDriveCopy; } }
        public static bool AllowDedupe { get { if (m_RTConfig == null) LoadRTC(); return bAllowDedupe; } }
        public static bool ShowChangeLicenseMenu { get { if (m_RTConfig == null) LoadRTC(); return bShowChangeLicenseMenu; } }
        public static bool UseConsumerURLs { get { if (m_RTConfig == null) LoadRTC(); return bUseConsumerURLs; } }
        /// <summary>
        /// Item table that LoadRTC walks to define the configuration; it is built during type
        /// initialization, so it is available before any load.
        /// </summary>
        public static RuntimeConfigItem[] Items {get {return m_aItems;}}
        /// <summary>
        /// Null means not yet loaded or the last load failed; the flag getters test it to decide
        /// whether to call LoadRTC.
        /// </summary>
        private static ComConfig.Instance m_RTConfig = null;
        /// <summary>
        /// Cached flag values, all false until LoadRTC copies the loaded values in.
        /// </summary>
        private static bool bAllowRemote = false;
        private static bool bAdvancedView = false;
        private static bool bAllowConfig = false;
        private static bool bAllowDeploy = false;
        private static bool bBrowseHiddenFolders = false;
        private static bool bEnableDialogViewer = false;
        private static bool bAllowLightsOut = false;
        private static bool bAllowPhysicalToVirtual = false;
        private static bool bAlwaysShowRestoreAnyware = false;
        private static bool bAllowDriveCopy = false;
        private static bool bShowChangeLicenseMenu = false;
        private static bool bUseConsumerURLs = false;
        private static bool bAllowDedupe = false;

		// Items
		private static string keyAllowRemote="AllowRemote";
		private static string keyAdvancedView="AdvancedView";
		private static string keyAllowConfig="AllowConfig";
        private static string keyAllowDeploy = "AllowDeploy";
		private static string keyBrowseHiddenFolders="BrowseHiddenFolders";
        private static string keyEnableDialogViewer = "EnableDialogViewer";
        private static string keyAllowLightsOut = "AllowLightsOut";
        private static string keyAllowPhysicalToVirtual = "AllowPhysicalToVirtual";
        private static string keyAlwaysShowRestoreAnyware = "AlwaysShowRestoreAnyware";
        private static string keyAllowDriveCopy = "AllowDriveCopy";
        private static string keyShowChangeLicenseMenu = "ShowChangeLicenseMenu";
        private static string keyUseConsumerURLs = "UseConsumerURLs";
        /// <summary>
        /// The AllowDedupe property is read from the item named "DataDedupe", so the file and
        /// command line must use that name rather than the property name.
        /// </summary>
        private static string keyAllowDedupe = "DataDedupe";
        // Items array
        static private string defConfigVal = "disabled";
		/// <summary>
		/// The keys and defConfigVal are declared above this array because static initializers run
		/// in textual order. Every item is boolean-validated and defaults to "disabled", except
		/// BrowseHiddenFolders, which defaults to "enabled".
		/// </summary>
		static private RuntimeConfigItem[] m_aItems=new RuntimeConfigItem[]
			{
				new RuntimeConfigItem(keyAllowRemote,defConfigVal,ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
				new RuntimeConfigItem(keyAdvancedView,defConfigVal,ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
				new RuntimeConfigItem(keyAllowConfig,defConfigVal,ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
                new RuntimeConfigItem(keyAllowDeploy,defConfigVal,ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
				new RuntimeConfigItem(keyBrowseHiddenFolders,"enabled",ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
                new RuntimeConfigItem(keyEnableDialogViewer,defConfigVal,ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
                new RuntimeConfigItem(keyAllowLightsOut,defConfigVal,ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
                new RuntimeConfigItem(keyAllowPhysicalToVirtual,defConfigVal,ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
                new RuntimeConfigItem(keyAlwaysShowRestoreAnyware,defConfigVal,ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
                new RuntimeConfigItem(keyAllowDriveCopy, defConfigVal, ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
                new RuntimeConfigItem(keyShowChangeLicenseMenu, defConfigVal, ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
                new RuntimeConfigItem(keyUseConsumerURLs, defConfigVal, ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
                new RuntimeConfigItem(keyAllowDedupe,defConfigVal,ComConfig.ComValidatorType.VALIDATOR_BOOLEAN),
			};

		/// <summary>
		/// Helper to load the runtime config
		/// </summary>
		public static void LoadRTC()
		{
			try 
			{
				// Guard so that a call after a successful load does nothing; the getters check the
				// same condition before calling.
				if(m_RTConfig==null)
				{
                    m_RTConfig = new ComConfig.InstanceClass();
                    foreach (RuntimeConfigItem item in GaldaLiaConfig.Items)
                    {
                        // Every item is defined with its default and validator before any source
                        // is read, so the GetValueBoolean calls below ask only for keys defined
                        // here.
                        m_RTConfig.DefineItem(item.Key, "", item.DefaultValue, item.Validator);
                    }
                    // The file in the current working directory wins. Only when it does not exist
                    // is the copy under the install path's Console folder used, and that fallback
                    // path is passed on without an existence check.
                    string strTest = System.Environment.CurrentDirectory + "\\GaldaLia.rtc";
                    if (!System.IO.File.Exists(strTest))
                    {
                        strTest = VProUtils.GetInstallPath() + "Console\\GaldaLia.rtc";
                    }
                    // LoadRtcEx reads the file under section name "GaldaLia", and LoadCommandLine
                    // is called only after it, so both sources are in the instance before any
                    // value is copied out.
                    m_RTConfig.LoadRtcEx(strTest, "GaldaLia", false);
					m_RTConfig.LoadCommandLine("GaldaLia.exe");
					// Set the UI properties
                    bAllowRemote = m_RTConfig.GetValueBoolean(keyAllowRemote);
                    bAdvancedView = m_RTConfig.GetValueBoolean(keyAdvancedView);
                    bAllowConfig = m_RTConfig.GetValueBoolean(keyAllowConfig);                    
                    bAllowDeploy = m_RTConfig.GetValueBoolean(keyAllowDeploy);
                    bBrowseHiddenFolders = m_RTConfig.GetValueBoolean(keyBrowseHiddenFolders);
                    bEnableDialogViewer = m_RTConfig.GetValueBoolean(keyEnableDialogViewer);
                    bAllowLightsOut= m_RTConfig.GetValueBoolean(keyAllowLightsOut);
                    bAllowPhysicalToVirtual=m_RTConfig.GetValueBoolean(keyAllowPhysicalToVirtual);
                    bAlwaysShowRestoreAnyware = m_RTConfig.GetValueBoolean(keyAlwaysShowRestoreAnyware);
                    bAllowDriveCopy = m_RTConfig.GetValueBoolean(keyAllowDriveCopy);
                    bShowChangeLicenseMenu = m_RTConfig.GetValueBoolean(keyShowChangeLicenseMenu);
                    bUseConsumerURLs = m_RTConfig.GetValueBoolean(keyUseConsumerURLs);
                    bAllowDedupe = m_RTConfig.GetValueBoolean(keyAllowDedupe);
				}
			}
				// Unable to load the configuration, alert the user
			catch(System.Exception exc)
			{
                // Dropping the partly built instance makes the next getter or LoadRTC call start
                // over from DefineItem rather than use an instance that may be only partly loaded.
                m_RTConfig = null;
				AlertDialog.Show("Unable to load configuration information.\n" + exc.Message,
					"Error",
					System.Windows.Forms.MessageBoxButtons.OK,
					System.Windows.Forms.MessageBoxIcon.Stop);
			}
		}
	}
}
