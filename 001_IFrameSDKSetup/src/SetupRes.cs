namespace IFrameSDK._Setup
{
    /// <summary>
    /// The strings and images of SetupRes.resx.
    /// </summary>
    internal class SetupRes
    {
        /// <summary>
        /// Created on first use of ResourceManager. There is no lock, so two threads reading it
        /// first at the same moment may each build one.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The base name must stay the namespace-qualified name of SetupRes.resx, or every
                // lookup below fails.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("IFrameSDK._Setup.SetupRes", typeof(SetupRes).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// While this is null, lookups use the calling thread's current UI culture.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// GetString returns null when the key is missing from every culture's resources.
        /// </summary>
        internal static string IDS_BADIMAGEFORMATEXCEPTION { get { return ResourceManager.GetString("IDS_BADIMAGEFORMATEXCEPTION", Culture); } }
        internal static string IDS_ERROR { get { return ResourceManager.GetString("IDS_ERROR", Culture); } }
        internal static string IDS_FILE_IN_USE_ERROR { get { return ResourceManager.GetString("IDS_FILE_IN_USE_ERROR", Culture); } }
        internal static string IDS_INSTALL_EXCEPTION { get { return ResourceManager.GetString("IDS_INSTALL_EXCEPTION", Culture); } }
        internal static string IDS_NOADMINISTRATOR_ERROR { get { return ResourceManager.GetString("IDS_NOADMINISTRATOR_ERROR", Culture); } }
        internal static string IDS_VALIDATION_FAILED { get { return ResourceManager.GetString("IDS_VALIDATION_FAILED", Culture); } }
        internal static string IDS_VALIDATION_SUCCEEDED { get { return ResourceManager.GetString("IDS_VALIDATION_SUCCEEDED", Culture); } }
    }
}
