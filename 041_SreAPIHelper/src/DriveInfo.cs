using System;
using SREAPIEx = SreAPIComEx;

namespace SreAPI.Helper
{
    /// <summary>
    /// DriveInfo
    /// </summary>
    public class DriveInfo : Framework.Types.ObservableObject
    {
        private SreAPIComEx.ExtWritableDeviceInfo _extWritableDeviceInfo;

        /// <summary>
        /// Initializes a new instance of the DriveInfo class.
        /// </summary>
        /// <param name="extWritableDeviceInfo">DriveInfo</param>
        public DriveInfo(SreAPIComEx.ExtWritableDeviceInfo extWritableDeviceInfo)
        {
            // A null argument is rejected here because DriveLetter reads the wrapped object on
            // every call.
            if (extWritableDeviceInfo == null)
            {
                throw new ArgumentNullException("extWritableDeviceInfo");
            }

            this._extWritableDeviceInfo = extWritableDeviceInfo;
            // For example, a manufacturer "Acme", name "DVD-RW " and letter "E:" give "Acme DVD-RW
            // (E:)".
            this.Drive = string.Format("{0} {1}({2})", extWritableDeviceInfo.Manufacturer, extWritableDeviceInfo.Name, extWritableDeviceInfo.DriveLetter);

            switch (extWritableDeviceInfo.Type)
            {
                case SREAPIEx.eEXTERNALDEVICE_TYPE.CDDVD:
                    this.DriveType = Helper.DriveType.CDDVD;
                    this.Media = _extWritableDeviceInfo.CDVDMediaType;
                    break;

                case SREAPIEx.eEXTERNALDEVICE_TYPE.USB:
                    this.DriveType = Helper.DriveType.USB;
                    // USB drives also take Media from CDVDMediaType.
                    this.Media = _extWritableDeviceInfo.CDVDMediaType;
                    break;

                default:
                    this.DriveType = Helper.DriveType.None;
                    this.Media = string.Empty;
                    break;
            }

            // Only USB drives report their own supported firmware. Every other type, including
            // None, is assumed to boot under BOTH.
            if (this.DriveType == Helper.DriveType.USB)
            {
                this.BootFirmware = (BootFirmware)extWritableDeviceInfo.SupportedFirmware;
            }
            else
            {
                this.BootFirmware = Helper.BootFirmware.BOTH;
            }

            this.FileSystem = extWritableDeviceInfo.FileSystem;
            this.PartitionType = extWritableDeviceInfo.PartitionType;
            this.Capacity = extWritableDeviceInfo.Capacity;
            this.FreeSpace = extWritableDeviceInfo.FreeSpace;
            this.IsQualified = extWritableDeviceInfo.Qualified;
            this.DisqualificationReason = extWritableDeviceInfo.DisqualificationReason;
        }

        /// <summary>
        /// Initializes a new instance of the DriveInfo class.
        /// </summary>
        public DriveInfo()
        {
        }

        /// <summary>
        /// Gets the drive.
        /// </summary>
        public string Drive { get; private set; }

        private BootFirmware _bootFirmware;
        /// <summary>
        /// Gets or sets the Bios mode.
        /// </summary>
        public BootFirmware BootFirmware
        {
            get { return this._bootFirmware; }
            // SetProperty raises a change notification so bound UI updates when the firmware is
            // changed after construction.
            set { this.SetProperty(ref this._bootFirmware, value, () => this.BootFirmware); }
        }

        /// <summary>
        /// Gets the drive type.
        /// </summary>
        public DriveType DriveType { get; private set; }

        /// <summary>
        /// Gets the media type.
        /// </summary>
        public string Media { get; private set; }

        /// <summary>
        /// Gets the file system.
        /// </summary>
        public string FileSystem { get; private set; }

        /// <summary>
        /// Gets the partition type.
        /// </summary>
        public string PartitionType { get; private set; }

        /// <summary>
        /// Gets the capacity in bytes.
        /// </summary>
        public ulong Capacity { get; private set; }

        /// <summary>
        /// Gets the freespace in bytes.
        /// </summary>
        public ulong FreeSpace { get; private set; }

        /// <summary>
        /// Gets a value indicating whether the drive qualified.
        /// </summary>
        public bool IsQualified { get; private set; }

        /// <summary>
        /// Gets the disqualification reason.
        /// </summary>
        public string DisqualificationReason { get; private set; }

        /// <summary>
        /// Gets the drive letter.
        /// </summary>
        public string DriveLetter
        {
            get
            {
                // This reads the COM object on each call instead of keeping a copy, so it reflects
                // the device's current letter.
                return this._extWritableDeviceInfo.DriveLetter;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether drive is selected or not.
        /// </summary>
        public bool IsSelected { get; set; }
    }
}
