#pragma warning disable 1591

namespace SreAPIComEx
{
    using System;
    using System.Collections;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;


    /// <summary>
    /// Performs ADK installation; Get installed ADK information; Get WinRE information
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [ComSourceInterfaces("SreAPIComEx._ISreAPIOperationsEvents\0\0")]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("B1F0DDB0-1C3D-4DF1-811E-C5AC967F56BA")]
    [ComImport()]
    public class SreAPIOperationsClass : ISreAPIOperations, SreAPIOperations, _ISreAPIOperationsEvents_Event
    {
        /// <summary>
        /// Initializes the module
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        public virtual extern void Init();

        /// <summary>
        /// Installs the ADK tools along with WinPE
        /// </summary>
        /// <param name="async">[in] Indicates execution mode</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void InstallAdk([In()] bool async);

        /// <summary>
        /// Provides ADK information
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAdkInfo();

        /// <summary>
        /// Provides Customizable WinRE (ADK) information
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetWinReInfo();

        /// <summary>
        /// Provides SRD details
        /// </summary>
        /// <param name="path">[in] Full path to the SRD</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(5)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetSrdInfo([In()] [MarshalAs(UnmanagedType.BStr)] string path);

        /// <summary>
        /// Provide LOR details
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(6)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetLorInfo();

        /// <summary>
        /// Remove the LOR
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(7)]
        public virtual extern void RemoveLor();

        /// <summary>
        /// Retrieves information about drivers currently loaded on this machine
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(8)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetLocalHostActiveDrivers();

        /// <summary>
        /// Retrieves detailed driver information
        /// </summary>
        /// <param name="infFileName">[in] Driver INF file</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(9)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetDriverInfo([In()] [MarshalAs(UnmanagedType.BStr)] string infFileName);

        /// <summary>
        /// Provides information about network info
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(10)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetNetworks();

        /// <summary>
        /// Provides all supported languages
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(11)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAllSupportedLanguages();

        /// <summary>
        /// Returns a collection of all supported timezones
        /// </summary>
        /// <param name="pDisplayLanguage">[in] WinPE supported language display name</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(12)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetTimezones([In()] [MarshalAs(UnmanagedType.IDispatch)] object pDisplayLanguage);

        /// <summary>
        /// Returns a collection of all supported external drives attached to host
        /// </summary>
        /// <param name="qualifiedOnly">[in] Flag to indicate if only qualified
        /// devices be returned</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(13)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetExternalDevices([In()] bool qualifiedOnly);

        /// <summary>
        /// Returns all SRDs from attached devices
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(14)]
        [return: MarshalAs(UnmanagedType.IDispatch)]
        public virtual extern object GetAttachedSrds();

        /// <summary>
        /// Creates SRD
        /// </summary>
        /// <param name="pSrdCreationInfo">[in] IDispatched pointer to ISreContainer</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(15)]
        public virtual extern void CreateSrds([In()] [MarshalAs(UnmanagedType.IDispatch)] object pSrdCreationInfo);

        /// <summary>
        /// Cancel SRD creation in progress
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(16)]
        public virtual extern void CancelSrdsCreation();

        /// <summary>
        /// Check ADK support
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(17)]
        public virtual extern bool IsAdkSupported();

        /// <summary>
        /// Check ADK installation status
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(18)]
        public virtual extern bool IsAdkInstalled();

        /// <summary>
        /// Check WinRE support for the current version of Windows and architecture
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(19)]
        public virtual extern bool IsWinReSupported();

        /// <summary>
        /// Checks if image exists on local machine
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(20)]
        public virtual extern bool IsWinReAvailable();

        /// <summary>
        /// Check to see if WinRE image is corrupt
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(21)]
        public virtual extern bool IsWinReCorrupt();

        /// <summary>
        /// Check to see if SRD on LOR is supported on this platform
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(22)]
        public virtual extern bool IsLorSupported();

        /// <summary>
        /// Check to see if LOR is installed
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(23)]
        public virtual extern bool IsLorInstalled();

        /// <summary>
        /// Check to see if a valid SRD exists for the path specified
        /// </summary>
        /// <param name="path">[in] Path to root directory</param>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(24)]
        public virtual extern bool IsValidSrd([In()] [MarshalAs(UnmanagedType.BStr)] string path);

        /// <summary>
        /// Check if IMAPI2 is supported on current OS
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(25)]
        public virtual extern bool IsImapi2Supported();
    }

    /// <summary>
    /// Enumerates timezones
    /// </summary>
    [ClassInterface(ClassInterfaceType.None)]
    [TypeLibType(TypeLibTypeFlags.FCanCreate)]
    [Guid("FF5FB6F1-9F54-4C2B-9075-905CCB7D2CA4")]
    [ComImport()]
    public class TimeZoneContainerClass : ITimeZoneContainer, TimeZoneContainer, ISreContainer, IEnumerable
    {
        /// <summary>
        /// DispId -4 is the COM DISPID_NEWENUM slot. The custom marshaler wraps the native
        /// IEnumVARIANT in a managed IEnumerator, so foreach over this container works. Changing
        /// the DispId or the marshaler breaks enumeration.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(-4)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        public virtual extern IEnumerator GetEnumerator();

        /// <summary>
        /// Removes all elements
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        public virtual extern void RemoveALL();

        /// <summary>
        /// Adds an element
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        public virtual extern void AddElement([In()] [MarshalAs(UnmanagedType.IDispatch)] object pElement);

        /// <summary>
        /// This explicit ISreContainer implementation maps to the same native method as the public
        /// GetEnumerator. It needs the same enumerator marshaler so callers holding the interface
        /// can enumerate as well.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [return: MarshalAs(UnmanagedType.CustomMarshaler, MarshalType = "System.Runtime.InteropServices.CustomMarshalers.EnumeratorToEnumVariantMarshaler, CustomMarshalers, Version=4.0.0.0, Culture=neutral, PublicKeyToken=b03f5f7f11d50a3a")]
        extern IEnumerator ISreContainer.GetEnumerator();

        /// <summary>
        /// The count is unsigned and read-only. An empty container reports 0, and converting to int
        /// needs a cast.
        /// </summary>
        extern uint ISreContainer.Count
        {
            // The getter is an internal call into the COM object, so each read asks the native
            // side afresh.
            [MethodImpl(MethodImplOptions.InternalCall)]
            get;
        }

        /// <summary>
        /// This is the interface-side twin of RemoveALL. Both names reach the same native method.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISreContainer.RemoveALL();

        /// <summary>
        /// Elements cross as IDispatch, so any object passed here must be COM-visible through
        /// IDispatch.
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        extern void ISreContainer.AddElement([In()] [MarshalAs(UnmanagedType.IDispatch)] object pElement);
    }

    /// <summary>
    /// The event source interface is dispatch-only. Native code raises events by DispId, so each
    /// DispId below must stay as declared or the handler will not be called.
    /// </summary>
    [Guid("8D80C694-D0D3-469C-9343-6FAC1647D511")]
    [InterfaceType(ComInterfaceType.InterfaceIsIDispatch)]
    [TypeLibType(TypeLibTypeFlags.FDispatchable)]
    [ComImport()]
    public interface _ISreAPIOperationsEvents
    {
        /// <summary>
        /// Events for reporting ADK installation status
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(1)]
        void AdkInstallStatus([In()] eADK_INSTALL_EVENTS val);

        /// <summary>
        /// To receive SRD creation events
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(2)]
        void SrdCreationStatus([In()] uint srdCreationEvent, [In()] uint errorCode, [In()] [MarshalAs(UnmanagedType.BStr)] string errorDesc);

        /// <summary>
        /// To receive SRD creation progress events
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(3)]
        void SrdProgressStatus([In()] uint estimatedTime, [In()] uint actualTime, [In()] [MarshalAs(UnmanagedType.Struct)] object taskList);

        /// <summary>
        /// To receive remove LOR process state
        /// </summary>
        [MethodImpl(MethodImplOptions.InternalCall)]
        [DispId(4)]
        void RemoveLorStatus([In()] eSRD_STATE progressState, [In()] uint errorCode, [In()] [MarshalAs(UnmanagedType.BStr)] string errorDesc);
    }

    /// <summary>
    /// Each delegate must match its event method in _ISreAPIOperationsEvents in parameter types and
    /// marshaling. A mismatch garbles the arguments passed to handlers.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISreAPIOperationsEvents_AdkInstallStatusEventHandler([In()] eADK_INSTALL_EVENTS val);

    /// <summary>
    /// srdCreationEvent and errorCode arrive as raw unsigned values, not enum types. Handlers must
    /// convert or compare them themselves.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISreAPIOperationsEvents_SrdCreationStatusEventHandler([In()] uint srdCreationEvent, [In()] uint errorCode, [In()] [MarshalAs(UnmanagedType.BStr)] string errorDesc);

    /// <summary>
    /// taskList is marshaled as a VARIANT and arrives as a plain object. Handlers must inspect its
    /// runtime type before use.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISreAPIOperationsEvents_SrdProgressStatusEventHandler([In()] uint estimatedTime, [In()] uint actualTime, [In()] [MarshalAs(UnmanagedType.Struct)] object taskList);

    /// <summary>
    /// progressState is typed as eSRD_STATE, so the native side's values must stay within that
    /// enum's numbering.
    /// </summary>
    [ComVisible(false)]
    public delegate void _ISreAPIOperationsEvents_RemoveLorStatusEventHandler([In()] eSRD_STATE progressState, [In()] uint errorCode, [In()] [MarshalAs(UnmanagedType.BStr)] string errorDesc);

    /// <summary>
    /// Enumerates supported WinPE platform/architecture types
    /// </summary>
    public enum eSRD_ARCHITECTURE
    {
        /// <summary>
        /// These values must match the native numbering. BOTH (3) equals WIN32 (1) OR WIN64 (2)
        /// bitwise.
        /// </summary>
        SRD_ARCHITECTURE_NONE = 0,
        SRD_ARCHITECTURE_WIN32 = 1,
        SRD_ARCHITECTURE_WIN64 = 2,
        SRD_ARCHITECTURE_BOTH = 3,
    }

    /// <summary>
    /// Enumerates SRD firmware types
    /// </summary>
    public enum eSRD_FIRMWARE
    {
        /// <summary>
        /// BOTH (3) equals BIOS (1) OR UEFI (2) bitwise, and NONE is 0. Numbers must match the
        /// native side.
        /// </summary>
        SRD_FIRMWARE_NONE = 0,
        SRD_FIRMWARE_BIOS = 1,
        SRD_FIRMWARE_UEFI = 2,
        SRD_FIRMWARE_BOTH = 3,
    }

    /// <summary>
    /// Enumerates phase identifiers
    /// </summary>
    public enum eSRD_CREATION_PHASE
    {
        /// <summary>
        /// The numbers identify phases in native reports, so they must not be renumbered. OVERALL
        /// (1) sits apart from the step phases, which run from 2 to 8.
        /// </summary>
        PHASE_NONE = 0,
        PHASE_OVERALL = 1,
        PHASE_INITIALIZATION = 2,
        PHASE_DRIVER_INJECTION = 3,
        PHASE_INSTALL_GARDETEC_COMPONENT = 4,
        PHASE_INSTALL_LANGUAGE_PACKAGES = 5,
        PHASE_INSTALL_STARTUP_OPTIONS = 6,
        PHASE_WRITE_TO_DESTINATION = 7,
        PHASE_CLEANUP_AND_FINALIZE = 8,
    }

    /// <summary>
    /// Enumerates ADK_INSTALL_EVENTS
    /// </summary>
    public enum eADK_INSTALL_EVENTS
    {
        /// <summary>
        /// There is no member with value 0, so a default-initialized eADK_INSTALL_EVENTS holds an
        /// unnamed value.
        /// </summary>
        ADK_INSTALLATION_STARTED = 1,
        ADK_INSTALLATION_SUCCESSFUL = 2,
        ADK_INSTALLATION_FAILED = 3,
    }

    /// <summary>
    /// Enumerates external device type
    /// </summary>
    public enum eEXTERNALDEVICE_TYPE
    {
        /// <summary>
        /// NONE is 0, so an unset device type reads as no device.
        /// </summary>
        EXTERNALDEVICE_NONE = 0,
        EXTERNALDEVICE_CDVD = 1,
        EXTERNALDEVICE_USB = 2,
    }

    /// <summary>
    /// Enumerates IP type
    /// </summary>
    public enum eIP_VERSION
    {
        /// <summary>
        /// IPV4 is 0, so a default-initialized eIP_VERSION reads as IPv4 rather than as "unset".
        /// </summary>
        IPV4 = 0,
        IPV6 = 1,
    }

    /// <summary>
    /// Enumerates eSRD_MEDIA_TYPE
    /// </summary>
    public enum eSRD_MEDIA_TYPE
    {
        /// <summary>
        /// SRD_NONE is 0, so an unset media type reads as none. The values must match the native
        /// numbering.
        /// </summary>
        SRD_NONE = 0,
        SRD_ISO = 1,
        SRD_CDVD = 2,
        SRD_USB = 3,
        SRD_LOR = 4,
    }

    /// <summary>
    /// Enumerates eSRD_STATE
    /// </summary>
    public enum eSRD_STATE
    {
        /// <summary>
        /// NOT_STARTED is 0, so a default eSRD_STATE reads as not started. CANCELLED, SUCCESSFUL
        /// and FAILED (4 to 6) are the end states.
        /// </summary>
        NOT_STARTED = 0,
        STARTED = 1,
        INPROGRESS = 2,
        PAUSED = 3,
        CANCELLED = 4,
        SUCCESSFUL = 5,
        FAILED = 6,
    }

    /// <summary>
    /// Enumerates ePCANYWHERE_ENCRYPTION_LEVEL
    /// </summary>
    public enum ePCANYWHERE_ENCRYPTION_LEVEL
    {
        /// <summary>
        /// NONE is 0, so a default value means no encryption level.
        /// </summary>
        NONE = 0,
        PcAnywhere = 1,
        SYMMETRIC = 2,
    }

    /// <summary>
    /// Enumerates WIM file architecture types
    /// </summary>
    public enum eWIM_ARCHITECTURE
    {
        /// <summary>
        /// Unlike eSRD_ARCHITECTURE, there is no BOTH member here. A value of 3 matches no named
        /// member.
        /// </summary>
        WIM_ARCHITECTURE_NONE = 0,
        WIM_ARCHITECTURE_WIN32 = 1,
        WIM_ARCHITECTURE_WIN64 = 2,
    }

    /// <summary>
    /// Enumerates WIM File Source Types
    /// </summary>
    public enum eWIM_SOURCE_TYPE
    {
        /// <summary>
        /// Numbering starts at 1 with no 0 member, so default(eWIM_SOURCE_TYPE) is not a named
        /// source type.
        /// </summary>
        WIM_SOURCETYPE_ADK = 1,
        WIM_SOURCETYPE_WINRE = 2,
    }
}
#pragma warning restore 1591
