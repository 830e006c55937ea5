/*
 * Holds one writable drive's details as plain get/set properties. The values are either copied
 * from an ISrdWritableDevInfo3 record plus a category the caller supplies, or left at their
 * defaults by the parameterless constructor. ToString returns only the drive letter, so controls
 * that display the object through ToString show just that letter.
 */
using System;
using System.Linq;

namespace VPro.GaldaLia
{
    public class WritableMedia
    {
        public string Drive
        {
            get { return drive; }
            set { drive = value; }
        }
        private string drive;

        public string MediaType
        {
            get { return mediaType; }
            set { mediaType = value; }
        }
        private string mediaType;

        public string FileSystem
        {
            get { return fileSystem; }
            set { fileSystem = value; }
        }
        private string fileSystem;

        public string Partition
        {
            get { return partition; }
            set { partition = value; }
        }
        private string partition;

        public ulong Capacity
        {
            get { return capacity; }
            set { capacity = value; }
        }
        private ulong capacity;

        public ulong FreeSpace
        {
            get { return freeSpace; }
            set { freeSpace = value; }
        }
        private ulong freeSpace;

        public string DriveDetails
        {
            get { return driveDetails; }
            set { driveDetails = value; }
        }
        private string driveDetails;

        public DeviceCategory Category
        {
            get { return deviceCategory; }
            set { deviceCategory = value; }
        }

        public bool IsDisqualified
        {
            get { return isDisqualified; }
            set { isDisqualified = value; }
        }
        private bool isDisqualified;

        public string ReasonForDisqualification
        {
            get { return reasonForDisqualification; }
            set { reasonForDisqualification = value; }
        }
        private string reasonForDisqualification;

        private DeviceCategory deviceCategory;

        // Create WritableMedia from sre api device info
        public WritableMedia(SreAPICom.ISrdWritableDevInfo3 devInfo, DeviceCategory deviceCategory)
        {
            this.drive = devInfo.sDriveLetter;
            // Joins manufacturer, full name and drive letter; for example manufacturer Maker, name
            // DVD Writer and letter E: give 'Maker DVD Writer (E:)'.
            this.driveDetails = String.Format("{0} {1} ({2})",
                devInfo.sManufacturer, devInfo.sFullName, devInfo.sDriveLetter);
            this.mediaType = devInfo.sDeviceType;
            this.fileSystem = devInfo.sDriveFS;
            this.partition = devInfo.sDrivePartitionType;
            // Capacity and free space are copied unchanged, in whatever unit the device record
            // uses.
            this.capacity = devInfo.uDriveCapacity;
            this.freeSpace = devInfo.uDriveFreeSpace;
            // The record's integer flag counts as disqualified only when it equals exactly 1; 0 or
            // any other value gives false.
            this.isDisqualified = devInfo.bIsDisqualified == 1;
            this.reasonForDisqualification = devInfo.sDisqualificationReason;
            this.deviceCategory = deviceCategory;
        }

        /// <summary>
        /// Leaves every field at its default: null strings, zero capacity and free space, false,
        /// and the enum's zero value.
        /// </summary>
        public WritableMedia()
        { }

        public override string ToString()
        {
            // Returns the drive letter alone, which is null for an object built with the
            // parameterless constructor whose Drive was never set.
            return this.Drive;
        }
    }
}
