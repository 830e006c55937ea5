namespace SreAPI.Helper
{
    /// <summary>
    /// Disk destination
    /// </summary>
    public class DiskDestination
    {
        /// <summary>
        /// Initializes a new instance of the DiskDestination class.
        /// </summary>
        /// <param name="diskLabel">Disk label</param>
        /// <param name="isCDDVDDestinationPresent">True if CD/DVD destination is present.</param>
        /// <param name="cddvdDestination">CD/DVD destination.</param>
        /// <param name="isUSBDestinationPresent">True if USB destination is present.</param>
        /// <param name="usbDestination">USB destination.</param>
        /// <param name="isISODestinationPresent">True if ISO destination is present.</param>
        /// <param name="x86isoDestination">x86 Iso destination.</param>
        /// <param name="x64isoDestination">x64 Iso destination.</param>
        public DiskDestination(string diskLabel, bool isCDDVDDestinationPresent, DriveInfo cddvdDestination, bool isUSBDestinationPresent, DriveInfo usbDestination, bool isISODestinationPresent, string x86isoDestination, string x64isoDestination)
        {
            // No checks are made here. A destination can be null even when its Is...Present flag
            // is true, so callers must check both.
            this.DiskLabel = diskLabel;
            this.IsCDDVDDestinationPresent = isCDDVDDestinationPresent;
            this.CDDVDDestination = cddvdDestination;
            this.IsUSBDestinationPresent = isUSBDestinationPresent;
            this.USBDestination = usbDestination;
            this.IsISODestinationPresent = isISODestinationPresent;
            this.X86ISODestination = x86isoDestination;
            // The x86 and x64 ISO paths are kept separately so one image of each architecture can
            // be written.
            this.X64ISODestination = x64isoDestination;
        }

        /// <summary>
        /// Gets or sets the disk label.
        /// </summary>
        public string DiskLabel { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether any CD/DVD destinations is detected or not.
        /// </summary>
        public bool IsCDDVDDestinationPresent { get; set; }

        /// <summary>
        /// Gets or sets the selected cddvd drive.
        /// </summary>
        public DriveInfo CDDVDDestination { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether any USB destinations is detected or not.
        /// </summary>
        public bool IsUSBDestinationPresent { get; set; }

        /// <summary>
        /// Gets or sets the selected usb drive.
        /// </summary>
        public DriveInfo USBDestination { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether ISO destination is allowed.
        /// </summary>
        public bool IsISODestinationPresent { get; set; }

        /// <summary>
        /// Gets or sets the destination to create ISO x86 image.
        /// </summary>
        public string X86ISODestination { get; set; }

        /// <summary>
        /// Gets or sets the destination to create ISO x64 image.
        /// </summary>
        public string X64ISODestination { get; set; }
    }
}
