using System;
using System.Runtime.InteropServices;
using System.Text;

namespace IFrameSDK.MSIDLL
{
    /// <summary>
    /// Windows Installer (msi.dll) calls. Under Mono the library is mapped to the stand-in built
    /// from stubs/Msi (see IFrameSDK.Iframe2.dll.config).
    /// </summary>
    public static class MsiDllWrapper
    {
        /// <summary>
        /// The delegate passed to MsiSetExternalUI must stay referenced for as long as it is
        /// registered. Otherwise the collector may free it while msi.dll still calls it.
        /// </summary>
        [UnmanagedFunctionPointer(CallingConvention.StdCall, CharSet = CharSet.Auto)]
        public delegate int InstallUIHandler(IntPtr context, uint messageType, string message);

        public enum INSTALLUILEVEL
        {
            NoChange = 0,
            Default = 1,
            None = 2,
            Basic = 3,
            Reduced = 4,
            Full = 5
        }

        public enum INSTALLLOGATTRIBUTES
        {
            None = 0,
            Append = 1,
            FlushEachLine = 2
        }

        [Flags]
        public enum INSTALLLOGMODE : uint
        {
            FatalExit = 1 << 0,
            Error = 1 << 1,
            Warning = 1 << 2,
            User = 1 << 3,
            Info = 1 << 4,
            ResolveSource = 1 << 6,
            OutOfDiskSpace = 1 << 7,
            ActionStart = 1 << 8,
            ActionData = 1 << 9,
            Progress = 1 << 10,
            CommonData = 1 << 11,
            Initialize = 1 << 12,
            Terminate = 1 << 13,
            ShowDialog = 1 << 14,
            /// <summary>
            /// This flag is listed out of order; its bit sits between Info and ResolveSource.
            /// </summary>
            TempFilesInUse = 1 << 5,
            RebootPrompt = 1 << 15,
            RebootPending = 1 << 16,
            DepAddCandidateNotFound = 1 << 26,
            ValidationFlag = 1 << 27,
            /// <summary>
            /// Bits 0-4 and 6-14 give 0x7FDF. TempFilesInUse, the reboot flags and the two high
            /// flags are not included.
            /// </summary>
            MsiLogAll = FatalExit | Error | Warning | User | Info | ResolveSource | OutOfDiskSpace | ActionStart | ActionData | CommonData | Progress | Initialize | Terminate | ShowDialog
        }

        /// <summary>
        /// Returns 0 when logging is enabled.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto)]
        public static extern uint MsiEnableLog(INSTALLLOGMODE dwLogMode, string szLogFile, INSTALLLOGATTRIBUTES dwLogAttributes);

        /// <summary>
        /// Returns the previous UI level, which can be passed back later to restore it.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern INSTALLUILEVEL MsiSetInternalUI(INSTALLUILEVEL dwUILevel, ref IntPtr phWnd);

        /// <summary>
        /// Returns the previously registered handler.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto)]
        public static extern IntPtr MsiSetExternalUI(InstallUIHandler puiHandler, uint dwMessageFilter, IntPtr pvContext);

        [DllImport("msi.dll", CharSet = CharSet.Auto)]
        public static extern uint MsiInstallProduct(string szPackagePath, string szCommandLine);

        /// <summary>
        /// The handle written to hProduct must be closed with MsiCloseHandle.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto)]
        public static extern uint MsiOpenPackageEx(string szPackagePath, int dwOptions, ref IntPtr hProduct);

        [DllImport("msi.dll")]
        public static extern IntPtr MsiGetActiveDatabase(IntPtr hInstall);

        [DllImport("msi.dll", CharSet = CharSet.Auto)]
        public static extern uint MsiDatabaseOpenView(IntPtr hDatabase, string szQuery, out IntPtr phView);

        [DllImport("msi.dll")]
        public static extern uint MsiViewExecute(IntPtr hView, IntPtr hRecord);

        /// <summary>
        /// Ends with ERROR_NO_MORE_ITEMS. Each record fetched must be closed with MsiCloseHandle.
        /// </summary>
        [DllImport("msi.dll")]
        public static extern uint MsiViewFetch(IntPtr hView, out IntPtr hRecord);

        [DllImport("msi.dll")]
        public static extern uint MsiCloseHandle(IntPtr hAny);

        /// <summary>3 (INSTALLSTATE_LOCAL) when the feature is installed.</summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto)]
        public static extern uint MsiQueryFeatureState(string szProduct, string szFeature);

        /// <summary>
        /// lpProductBuf needs room for 39 characters: a braced product code of 38 characters plus
        /// the terminator.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto)]
        public static extern uint MsiEnumRelatedProducts(string lpUpgradeCode, int dwReserved, uint iProductIndex, StringBuilder lpProductBuf);

        /// <summary>
        /// pcchValueBuf counts characters, terminator excluded. It is read as the buffer size and
        /// written with the length the value needs.
        /// </summary>
        [DllImport("msi.dll", CharSet = CharSet.Auto)]
        public static extern uint MsiGetProductInfo(string szProduct, string szProperty, StringBuilder lpValueBuf, ref uint pcchValueBuf);
    }
}
