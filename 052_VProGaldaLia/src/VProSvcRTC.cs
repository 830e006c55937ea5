/*
 * Reads three license settings: the licensing model, the option licensing model and the license
 * days. They come from the agent's runtime config file and the command line. Loading is lazy: the
 * first property read calls LoadRTC, and later reads return the cached fields. Each VProSvcRTC
 * instance loads at most once.
 */
using UI.Common;
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using UI.Forms;

namespace VPro.GaldaLia
{
    public class VProSvcRTC
    {
        #region Load VProSvc settings from VProSvc.rtc file

        private static string sectionConfig = "config";
        private static string keyLicenseModel = "V2iProtector::LicenseModel";
        private static string keyOptionLicenseModel = "V2iProtector::OptionLicenseModel";
        private static string keyLicenseDays = "License::LicenseDays";

        /// <summary>
        /// Each key is defined with an empty default and no validator before any load, so a key
        /// missing from the file reads back as the default.
        /// </summary>
        private static RuntimeConfigItem[] m_aItems =
        {
            new RuntimeConfigItem(keyLicenseModel, "", ComConfig.ComValidatorType.cvtNone), 
            new RuntimeConfigItem(keyOptionLicenseModel, "", ComConfig.ComValidatorType.cvtNone), 
            new RuntimeConfigItem(keyLicenseDays, "", ComConfig.ComValidatorType.cvtNone), 
        };

        private string m_sLicenseModel = null;
        private string m_sOptionLicenseModel = null;

        private string m_sLicenseDays = null;

        private ComConfig.Instance m_RTConfig;


        [SuppressMessage( "Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity" )]
        private void LoadRTC()
        {
            // Because m_RTConfig is assigned before loading, a failure part-way leaves it
            // non-null. Later calls then do not reload, and fields not yet read stay null.
            try
            {
                // Load settings from rtc file. Only once.

                if( m_RTConfig == null )
                {
                    m_RTConfig = new ComConfig.Instance();

                    // Define the values we want, their defaults and their validators.
                    foreach( RuntimeConfigItem ci in m_aItems )
                    {

                        m_RTConfig.DefineItem( ci.Key, "", ci.DefaultValue, ci.Validator, 0 );

                    }

                    // Load the LicenseModel General config from the RTC file.
                    m_RTConfig.LoadRtcEx( "..\\Agent\\" + "VproSvc.rtc", sectionConfig, false );

                    // And also from the command line.
                    m_RTConfig.LoadCommandLine( "GaldaLia.exe" );

                    // The model values are read after both the config section and the command line
                    // are loaded.
                    m_sLicenseModel = m_RTConfig.GetValueString( keyLicenseModel );
                    m_sOptionLicenseModel = m_RTConfig.GetValueString( keyOptionLicenseModel );

                    // Load the config from the RTC file.
                    string sLicenseSectionConfig = ProtectorUtils.GetProgramTitle() + " License";

                    // A second section, named from the program title plus " License", is loaded
                    // into the same instance for the license days.
                    m_RTConfig.LoadRtcEx( "..\\Agent\\" + "VproSvc.rtc", sLicenseSectionConfig, false );

                    m_sLicenseDays = m_RTConfig.GetValueString( keyLicenseDays );

                }
            }
            catch( Exception exc )
            {


                // On any error a message box is shown, and the properties return null for every
                // value not yet read.
                AlertDialog.Show( Resources.StringTable.GetString( "UIM_ERR_GENERIC" ) + "\n" + exc.Message,
                    Resources.StringTable.GetString( "TITLE_ERROR" ),
                    MessageBoxButtons.OK, MessageBoxIcon.Error );

            }
        }

        /// <summary>
        /// Every getter calls LoadRTC first, so any of the three can trigger the single load.
        /// </summary>
        public string LicensingModel
        {
            get
            {

                LoadRTC();
                return m_sLicenseModel;
            }
        }

        public string OptionLicensingModel
        {
            get
            {

                LoadRTC();
                return m_sOptionLicenseModel;
            }
        }

        public string LicenseDays
        {
            get
            {

                LoadRTC();
                return m_sLicenseDays;
            }
        }
        #endregion // LOAD VPROSVC SETTINGS
    }
}
