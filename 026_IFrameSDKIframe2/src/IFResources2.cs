namespace IFrameSDK.Iframe2
{
    /// <summary>
    /// The strings of IFResources2.resx.
    /// </summary>
    internal class IFResources2
    {
        /// <summary>
        /// Built on the first read of ResourceManager, with no lock. Concurrent first reads may
        /// build two managers over the same resources.
        /// </summary>
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager
        {
            get
            {
                // The base name must equal the resx's namespace-qualified name,
                // "IFrameSDK.Iframe2.IFResources2". Renaming either one breaks every lookup.
                if (resourceMan == null)
                    resourceMan = new global::System.Resources.ResourceManager("IFrameSDK.Iframe2.IFResources2", typeof(IFResources2).Assembly);
                return resourceMan;
            }
        }

        /// <summary>
        /// While this is null, lookups use the calling thread's current UI culture. Setting it
        /// switches every string below.
        /// </summary>
        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>
        /// Each property reads the resource anew, and a key missing from all cultures returns null.
        /// </summary>
        internal static string string_Error_Not_Found { get { return ResourceManager.GetString("string_Error_Not_Found", Culture); } }
        internal static string string_Install { get { return ResourceManager.GetString("string_Install", Culture); } }
        internal static string string_Install_Error { get { return ResourceManager.GetString("string_Install_Error", Culture); } }
        internal static string string_Install_Warning { get { return ResourceManager.GetString("string_Install_Warning", Culture); } }
        internal static string string_PushFileError { get { return ResourceManager.GetString("string_PushFileError", Culture); } }
        internal static string string_PushInstLogFile { get { return ResourceManager.GetString("string_PushInstLogFile", Culture); } }
        internal static string string_RebootRequested { get { return ResourceManager.GetString("string_RebootRequested", Culture); } }
        internal static string string_WINMSI45_REBOOT_INITIATED_WAIT { get { return ResourceManager.GetString("string_WINMSI45_REBOOT_INITIATED_WAIT", Culture); } }
        /// <summary>
        /// Iframe sets its window Text from this, so it is also the caption of the cancel
        /// confirmation.
        /// </summary>
        internal static string string_Title { get { return ResourceManager.GetString("string_Title", Culture); } }
        internal static string string_Back { get { return ResourceManager.GetString("string_Back", Culture); } }
        internal static string string_Next { get { return ResourceManager.GetString("string_Next", Culture); } }
        internal static string string_Cancel { get { return ResourceManager.GetString("string_Cancel", Culture); } }
        internal static string string_Print { get { return ResourceManager.GetString("string_Print", Culture); } }
        internal static string string_CancelConfirm { get { return ResourceManager.GetString("string_CancelConfirm", Culture); } }
    }
}
