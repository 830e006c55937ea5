namespace BackupExec.SSRSeqDlgs
{
    /// <summary>
    /// The strings and images of SSRSeqRes.resx.
    /// </summary>
    internal class SSRSeqRes
    {
        /// <summary>
        /// Created on first use and kept for the process lifetime.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // There is no lock here, so concurrent first calls may each build a manager, and
                // the last assignment stays.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("BackupExec.SSRSeqDlgs.SSRSeqRes", typeof(SSRSeqRes).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// Left null, lookups use the current UI culture. Set it to force one language for every
        /// string and image below.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property name is separate from the key string it passes. Renaming one does not
        /// rename the other, and a key with no entry in the resx yields null.
        /// </summary>
        internal static string EULA_en { get { return ResourceManager.GetString("EULA_en", Culture); } }
        internal static string string_ADDITIONALSPACE_ERROR { get { return ResourceManager.GetString("string_ADDITIONALSPACE_ERROR", Culture); } }
        internal static string string_BUTTON_FINISH { get { return ResourceManager.GetString("string_BUTTON_FINISH", Culture); } }
        internal static string string_BUTTON_NEXT { get { return ResourceManager.GetString("string_BUTTON_NEXT", Culture); } }
        internal static string string_DEST_BANNER_TITLE { get { return ResourceManager.GetString("string_DEST_BANNER_TITLE", Culture); } }
        internal static string string_DLGSTATUS_DESTINATION { get { return ResourceManager.GetString("string_DLGSTATUS_DESTINATION", Culture); } }
        internal static string string_DLGSTATUS_INSTALL_COMPLETE { get { return ResourceManager.GetString("string_DLGSTATUS_INSTALL_COMPLETE", Culture); } }
        internal static string string_DLGTITLE_DESTINATION { get { return ResourceManager.GetString("string_DLGTITLE_DESTINATION", Culture); } }
        internal static string string_DLG_FINISH_SUCCESS_MSG { get { return ResourceManager.GetString("string_DLG_FINISH_SUCCESS_MSG", Culture); } }
        internal static string string_DLG_FINISH_SUCCESS_SRD_MSG { get { return ResourceManager.GetString("string_DLG_FINISH_SUCCESS_SRD_MSG", Culture); } }
        internal static string string_ERROR_INSTALL_LICENSE { get { return ResourceManager.GetString("string_ERROR_INSTALL_LICENSE", Culture); } }
        internal static string string_ERROR_INVALID_VIP_SUBSCRIPTION_LICENSE { get { return ResourceManager.GetString("string_ERROR_INVALID_VIP_SUBSCRIPTION_LICENSE", Culture); } }
        internal static string string_ERR_FILE_DOESNOT_EXIST { get { return ResourceManager.GetString("string_ERR_FILE_DOESNOT_EXIST", Culture); } }
        internal static string string_ERR_NO_PATH { get { return ResourceManager.GetString("string_ERR_NO_PATH", Culture); } }
        internal static string string_FEATURE_DESCRIPTION_HTML { get { return ResourceManager.GetString("string_FEATURE_DESCRIPTION_HTML", Culture); } }
        internal static string string_INSTALLED_INTERRUPTED_MSG_BESR { get { return ResourceManager.GetString("string_INSTALLED_INTERRUPTED_MSG_BESR", Culture); } }
        internal static string string_INSTALLED_INTERRUPTED_SRD_MSG { get { return ResourceManager.GetString("string_INSTALLED_INTERRUPTED_SRD_MSG", Culture); } }
        internal static string string_INSTALLING_WIM { get { return ResourceManager.GetString("string_INSTALLING_WIM", Culture); } }
        /// <summary>
        /// The survey scale labels run from 0 to 10. Only the two ends and the middle have worded
        /// variants, one set per question.
        /// </summary>
        internal static string string_INSTALLSURVEY_0NOTATALLLIKELY { get { return ResourceManager.GetString("string_INSTALLSURVEY_0NOTATALLLIKELY", Culture); } }
        internal static string string_INSTALLSURVEY_0NOTATALLSATISFIED { get { return ResourceManager.GetString("string_INSTALLSURVEY_0NOTATALLSATISFIED", Culture); } }
        internal static string string_INSTALLSURVEY_1 { get { return ResourceManager.GetString("string_INSTALLSURVEY_1", Culture); } }
        internal static string string_INSTALLSURVEY_10EXTREMELYLIKELY { get { return ResourceManager.GetString("string_INSTALLSURVEY_10EXTREMELYLIKELY", Culture); } }
        internal static string string_INSTALLSURVEY_10EXTREMELYSATISFIED { get { return ResourceManager.GetString("string_INSTALLSURVEY_10EXTREMELYSATISFIED", Culture); } }
        internal static string string_INSTALLSURVEY_2 { get { return ResourceManager.GetString("string_INSTALLSURVEY_2", Culture); } }
        internal static string string_INSTALLSURVEY_3 { get { return ResourceManager.GetString("string_INSTALLSURVEY_3", Culture); } }
        internal static string string_INSTALLSURVEY_4 { get { return ResourceManager.GetString("string_INSTALLSURVEY_4", Culture); } }
        internal static string string_INSTALLSURVEY_5NEILIKENORUNLIKE { get { return ResourceManager.GetString("string_INSTALLSURVEY_5NEILIKENORUNLIKE", Culture); } }
        internal static string string_INSTALLSURVEY_5NEISATISNORDISSSATIS { get { return ResourceManager.GetString("string_INSTALLSURVEY_5NEISATISNORDISSSATIS", Culture); } }
        internal static string string_INSTALLSURVEY_6 { get { return ResourceManager.GetString("string_INSTALLSURVEY_6", Culture); } }
        internal static string string_INSTALLSURVEY_7 { get { return ResourceManager.GetString("string_INSTALLSURVEY_7", Culture); } }
        internal static string string_INSTALLSURVEY_8 { get { return ResourceManager.GetString("string_INSTALLSURVEY_8", Culture); } }
        internal static string string_INSTALLSURVEY_9 { get { return ResourceManager.GetString("string_INSTALLSURVEY_9", Culture); } }
        internal static string string_INSTALLSURVEY_CLICKHERE { get { return ResourceManager.GetString("string_INSTALLSURVEY_CLICKHERE", Culture); } }
        internal static string string_INSTALLSURVEY_NOTAPPLICABLE { get { return ResourceManager.GetString("string_INSTALLSURVEY_NOTAPPLICABLE", Culture); } }
        internal static string string_INSTALL_COMPLETE { get { return ResourceManager.GetString("string_INSTALL_COMPLETE", Culture); } }
        internal static string string_INVALIDPATH { get { return ResourceManager.GetString("string_INVALIDPATH", Culture); } }
        internal static string string_INVALID_TARGET_DISK { get { return ResourceManager.GetString("string_INVALID_TARGET_DISK", Culture); } }
        internal static string string_MICROSOFT_WINDOWS_UPDATE { get { return ResourceManager.GetString("string_MICROSOFT_WINDOWS_UPDATE", Culture); } }
        /// <summary>
        /// This is used as a format string with the minute count as {0}, e.g. "10 minutes". A
        /// format item above {0} makes String.Format throw.
        /// </summary>
        internal static string string_MINUTES { get { return ResourceManager.GetString("string_MINUTES", Culture); } }
        internal static string string_NOT_COMPLETED_UNINSTALL { get { return ResourceManager.GetString("string_NOT_COMPLETED_UNINSTALL", Culture); } }
        internal static string string_PRODUCT_NAME { get { return ResourceManager.GetString("string_PRODUCT_NAME", Culture); } }
        /// <summary>
        /// Feature names and descriptions come in pairs per feature; a new feature needs both keys.
        /// </summary>
        internal static string string_SSR_INST_AGENT_DESC { get { return ResourceManager.GetString("string_SSR_INST_AGENT_DESC", Culture); } }
        internal static string string_SSR_INST_BROWSER_DESC { get { return ResourceManager.GetString("string_SSR_INST_BROWSER_DESC", Culture); } }
        internal static string string_SSR_INST_CONSIOLE_DESC { get { return ResourceManager.GetString("string_SSR_INST_CONSIOLE_DESC", Culture); } }
        internal static string string_SSR_INST_ELNETEC_DESC { get { return ResourceManager.GetString("string_SSR_INST_ELNETEC_DESC", Culture); } }
        internal static string string_SSR_INST_FEATURE_AGENT { get { return ResourceManager.GetString("string_SSR_INST_FEATURE_AGENT", Culture); } }
        internal static string string_SSR_INST_FEATURE_BROWSER { get { return ResourceManager.GetString("string_SSR_INST_FEATURE_BROWSER", Culture); } }
        internal static string string_SSR_INST_FEATURE_CONSOLE { get { return ResourceManager.GetString("string_SSR_INST_FEATURE_CONSOLE", Culture); } }
        internal static string string_SSR_INST_FEATURE_ELNETEC { get { return ResourceManager.GetString("string_SSR_INST_FEATURE_ELNETEC", Culture); } }
        internal static string string_SSR_INST_FEATURE_LU { get { return ResourceManager.GetString("string_SSR_INST_FEATURE_LU", Culture); } }
        internal static string string_SSR_INST_FEATURE_SERVICE { get { return ResourceManager.GetString("string_SSR_INST_FEATURE_SERVICE", Culture); } }
        internal static string string_SSR_INST_FEATURE_SRD { get { return ResourceManager.GetString("string_SSR_INST_FEATURE_SRD", Culture); } }
        internal static string string_SSR_INST_LU_DESC { get { return ResourceManager.GetString("string_SSR_INST_LU_DESC", Culture); } }
        internal static string string_SSR_INST_SERVICE_DESC { get { return ResourceManager.GetString("string_SSR_INST_SERVICE_DESC", Culture); } }
        internal static string string_SSR_INST_SRD_DESC { get { return ResourceManager.GetString("string_SSR_INST_SRD_DESC", Culture); } }
        internal static string string_SUPPORTEDUPGRADETEXT { get { return ResourceManager.GetString("string_SUPPORTEDUPGRADETEXT", Culture); } }
        internal static string string_TELEMETRY_INFO { get { return ResourceManager.GetString("string_TELEMETRY_INFO", Culture); } }
        internal static string string_TITLE_ERROR { get { return ResourceManager.GetString("string_TITLE_ERROR", Culture); } }
        internal static string string_UNINSTALL_SUCCESS_MSG { get { return ResourceManager.GetString("string_UNINSTALL_SUCCESS_MSG", Culture); } }
        internal static string string_UNSUPPORTEDUPGRADETEXT { get { return ResourceManager.GetString("string_UNSUPPORTEDUPGRADETEXT", Culture); } }
        /// <summary>
        /// Lookups are case-sensitive by default, so the differing case of "Uninstallheader" and
        /// "installheader" must match the resx keys exactly.
        /// </summary>
        internal static string string_UninstallheaderText { get { return ResourceManager.GetString("string_UninstallheaderText", Culture); } }
        internal static string string_VALID_TARGET_DISK { get { return ResourceManager.GetString("string_VALID_TARGET_DISK", Culture); } }
        internal static string string_WIM { get { return ResourceManager.GetString("string_WIM", Culture); } }
        internal static string string_installheaderText { get { return ResourceManager.GetString("string_installheaderText", Culture); } }
        /// <summary>
        /// A resource that exists but is not a bitmap throws on this cast. A missing one gives
        /// null.
        /// </summary>
        internal static System.Drawing.Bitmap logo { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("logo", Culture); } }
        internal static System.Drawing.Bitmap folder { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("folder", Culture); } }
        internal static System.Drawing.Bitmap Icon_Local_Install_32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Icon_Local_Install_32", Culture); } }
        internal static System.Drawing.Bitmap Icon_RAC_Install_32 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Icon_RAC_Install_32", Culture); } }
        internal static System.Drawing.Bitmap Success_48_v1 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("Success_48_v1", Culture); } }
        internal static System.Drawing.Bitmap status_bad_48 { get { return (System.Drawing.Bitmap)ResourceManager.GetObject("status_bad_48", Culture); } }
    }
}
