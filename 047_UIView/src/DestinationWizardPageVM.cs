/*
 * Drives the destination page of a recovery-disk wizard. There the user picks any mix of DVD, USB
 * device and ISO file output, plus the 32-bit and/or 64-bit platform. InitializePage copies the
 * platform from CurrentRecoveryEnvironmentSettings, resets the ISO path and queues device
 * enumeration on the dispatcher. Bound properties then react to the user, keeping the shared
 * SrdFeature flags, the ISO image count and each drive's boot firmware in step with the platform
 * mask. Validate runs its checks in a fixed order, stops at the first failure with a page status,
 * and only on success writes the choices back to the settings. PageSummary later formats those
 * saved settings.
 */
namespace UI.View
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Controls;
    using System.Windows.Data;
    using System.Windows.Input;
    using global::Framework.Types;
    using SreAPI.Helper;
    using UI.Common;
    using UI.Framework;
    using StringsApi = UI.WpfResources.Strings;
    using SymMessageBoxButtons = UI.Framework.PelvetroMessageBoxButtons;
    using SymMessageBoxDefaultButton = UI.Framework.PelvetroMessageBoxDefaultButton;
    using SymMessageBoxIcon = UI.Framework.PelvetroMessageBoxIcon;
    using SymMessageBoxDialogResult = UI.Framework.PelvetroMessageBoxDialogResult;
    using SymMessageBox = UI.Framework.PelvetroMessageBox;
    using SymAlertDialog = UI.Framework.PelvetroAlertDialog;

    /// <summary>
    /// View model for the page. It keeps the platform as a bit mask in _recoveryDiskPlatform and
    /// derives IsX86PlatformSelected, IsX64PlatformSelected and IsMultiPlatform from it. The
    /// derived flags, ISO paths and firmware therefore follow whatever is written to that field.
    /// </summary>
    public class DestinationWizardPageVM : SRDWizardPageViewModelBase
    {
        #region Constants

        /// <summary>
        /// Must equal the Name given to the DVD and USB DataGrids in the view, because
        /// SortDeviceContents switches on grid.Name to decide which collection to re-sort.
        /// </summary>
        private const string NAME_DVDGRID = "DVDDrivesGrid";
        private const string NAME_USBGRID = "USBDrivesGrid";
        /// <summary>
        /// Kept lowercase because ArrangeDevices lowercases the column's SortMemberPath before
        /// matching, so a column bound with "Drive" or "DRIVE" still reaches this case.
        /// </summary>
        private const string SORTMEMBERPATH_DRIVE = "drive";
        private const string SORTMEMBERPATH_BOOTFIRMWARE = "bootfirmware";
        private const string SORTMEMBERPATH_MEDIA = "media";
        private const string SORTMEMBERPATH_FILESYSTEM = "filesystem";
        private const string SORTMEMBERPATH_DRIVESIZE = "drivesize";
        private const string SORTMEMBERPATH_FREESPACE = "freespace";

        /// <summary>
        /// Height limits for the DVD and USB grids. In SSRMS mode both limits are 60, giving a
        /// fixed-height grid; otherwise the grid may grow from 120 to 140.
        /// </summary>
        private const int DVDUSBMINHEIGHT = 120;
        private const int DVDUSBMINHEIGHT_SSRMS = 60;
        private const int DVDUSBMAXHEIGHT = 140;
        private const int DVDUSBMAXHEIGHT_SSRMS = 60;

        #endregion

        #region Fields

        private RelayCommand _browseISOCommand;
        private RelayCommand _viewDisqualifiedDrivesCommand;
        private RelayCommand<string> _useDeviceDestinationCommand;

        /// <summary>
        /// Bit mask of the chosen platforms: X86, X64, both, or neither until InitializePage fills
        /// it from the settings.
        /// </summary>
        private Platform _recoveryDiskPlatform;
        private bool _isCreateOnDVD;
        private DriveInfo _selectedDVDDrive;
        private bool _isCreateOnUSB;
        private DriveInfo _selectedUSBDrive;
        private bool _isCreateISO;
        private string _isoFilePath;

        /// <summary>
        /// Out targets for UtilityMethods.GetFreeDiskSpace in TotalDiskSpaceAvailable. Only
        /// _totalNumberOfFreeBytes is shown to the user; the other two just receive the call's
        /// outputs.
        /// </summary>
        private ulong _freeBytesAvailable;
        private ulong _totalNumberOfBytes;
        private ulong _totalNumberOfFreeBytes;

        /// <summary>
        /// Holds one default-constructed DriveInfo that ArrangeDevices appends to every sorted
        /// sequence, so each grid ends with this extra row. It is never added to DVDDrives or
        /// USBDrives themselves.
        /// </summary>
        private IList<DriveInfo> _emptyDeviceList;
        /// <summary>
        /// Reused by PageSummary across reads: it is created on first use and cleared afterwards
        /// rather than reallocated.
        /// </summary>
        private List<string> _summaryDetails = null;
        private bool _isDVDMediaControlFocused;
        private bool _isUSBDeviceControlFocused;
        private bool _isAdvancedMode = false;
        #endregion

        #region Constructor

        public DestinationWizardPageVM(SreSupportedOperations sreSupportedOperations)
            : base(StringsApi.ID_TITLE_DISK_DESTINATION, StringsApi.ID_TITLE_DESTINATION, StringsApi.MSG_DISK_DESTINATION, sreSupportedOperations, SrdWizardPageType.DESTINATION)
        {
            // Set through the property so the ISO feature count is initialised too. The platform
            // mask is still zero here, so IsMultiPlatform is false and TotalISOImages becomes 1
            // until InitializePage recomputes it.
            this.IsCreateISO = true;
            this.DVDDrives = new System.Collections.ObjectModel.ObservableCollection<DriveInfo>();
            this.USBDrives = new System.Collections.ObjectModel.ObservableCollection<DriveInfo>();
            this._emptyDeviceList = new List<DriveInfo>() { new DriveInfo() };
        }

        #endregion

        #region Public Implementation

        /// <summary>
        /// Per-property error lookup used by bindings. Any lookup turns ShowErrorTemplate on and
        /// returns an empty string, so no field gets its own message; errors reach the user through
        /// ShowPageStatus instead. InitializePage switches the template off again at its end.
        /// </summary>
        public override string this[string name]
        {
            get 
            {
                if (!this.ShowErrorTemplate)
                {
                    this.ShowErrorTemplate = true;
                }
               
                return string.Empty;
            }
        }

        /// <summary>
        /// True only for the SSRMSMEDIA operation. It selects the smaller grid heights and makes
        /// InitializePage force both platforms.
        /// </summary>
        public bool IsSSRMSMode
        {
            get
            {
                return this.OperationMode == SreSupportedOperations.SSRMSMEDIA;
            }
        }

        #region Disk Label & DVD

        /// <summary>
        /// Reading this runs validation and reports any failure through ShowPageStatus, so it
        /// changes the page status as a side effect. An empty label fails in every mode. The length
        /// and character rules apply only when USB output is chosen and depend on the selected USB
        /// drive's FileSystem text.
        /// </summary>
        public bool IsDiskLableValid
        {
            get 
            {
                if (string.IsNullOrEmpty(this.DiskLabel))
                {
                    this.ShowPageStatus(StringsApi.MSG_EMPTY_DISK_LABEL, string.Empty, State.Error);
                    return false;
                }

                System.Text.RegularExpressions.Regex regExForbiddenChars = new System.Text.RegularExpressions.Regex(@"[\u0022]|\*|\?|\/|\\|\.|,|:|;|\+|=|\[|\]|<|>");

                if (this._isCreateOnUSB)
                {
                    // FAT 32 labels must be at most 11 characters and free of the characters
                    // above. For example, "RECOVERY_DISK" has 13 characters and fails the length
                    // check before the character check runs.
                    if (this._selectedUSBDrive.FileSystem.ToUpper().Equals("FAT 32"))
                    {
                        if (this.DiskLabel.Length > 11)
                        {
                            this.ShowPageStatus(StringsApi.MSG_INVALID_DISK_LABEL, StringsApi.MSG_FAT32_DISKLABLE_LENGTH, State.Error);
                            return false;
                        }

                        if (regExForbiddenChars.IsMatch(this.DiskLabel))
                        {
                            this.ShowPageStatus(StringsApi.MSG_INVALID_DISK_LABEL, StringsApi.MSG_FAT32_DISKLABLE_INVALID_CHARS, State.Error);
                            return false;
                        }
                    }

                    // NTFS only limits length, to 32 characters; forbidden characters are not
                    // checked for it. Any other file system passes with no label rules.
                    if (this._selectedUSBDrive.FileSystem.ToUpper().Equals("NTFS"))
                    {
                        if (this.DiskLabel.Length > 32)
                        {
                            this.ShowPageStatus(StringsApi.MSG_INVALID_DISK_LABEL, StringsApi.MSG_NTFS_DISKLABLE_LENGTH, State.Error);
                            return false;
                        }
                    }
                }

                return true;
            }
        }


        public bool IsDVDDrivesPresent
        {
            get
            {
                return this.DVDDrives.Count > 0;
            }
        }

        public ICollectionView DVDDrivesView
        {
            get;
            private set;
        }

        public ICollectionView USBDrivesView
        {
            get;
            private set;
        }


        public System.Collections.ObjectModel.ObservableCollection<DriveInfo> DVDDrives
        {
            get;
            set;
        }

        public System.Collections.ObjectModel.ObservableCollection<DriveInfo> USBDrives
        {
            get;
            set;
        }

        public bool IsUSBDrivesPresent
        {
            get
            {
                return this.USBDrives.Count > 0;
            }
        }

        public string DiskLabel
        {
            get;
            set;
        }

        public bool IsCreateOnDVD
        {
            get
            {
                return this._isCreateOnDVD;
            }
            set
            {
                // Besides storing the flag, the setter mirrors it into the shared DVD_MEDIA
                // feature and clears any page status, so toggling the check box removes an earlier
                // validation message.
                this.SetProperty<bool>(ref this._isCreateOnDVD, value, () => this.IsCreateOnDVD);

                SrdFeature.DVD_MEDIA.IsSelected = value;
                          
                this.ShowPageStatus(string.Empty, string.Empty, State.None);
            }
        }

        /// <summary>
        /// This getter has a side effect. When DVD output is not possible (both platforms chosen,
        /// or no DVD drives found) it sets IsCreateOnDVD to false, which also clears the DVD_MEDIA
        /// feature flag. The platform setters raise change notice for it, so the binding re-reads
        /// it after each platform change.
        /// </summary>
        public bool CanCreateOnDVD
        {
            get 
            {
                if (!this.IsMultiPlatform && this.DVDDrives.Count > 0)
                {
                    return true;
                }

                this.IsCreateOnDVD = false;
                return false;
            }
        }

        public DriveInfo SelectedDVDDrive
        {
            get
            {
                return this._selectedDVDDrive;
            }
            set
            {
                // A null from the grid is ignored, so the last real selection survives a re-sort
                // that replaces the grid's items. The chosen drive is flagged IsSelected so
                // SelectDVDMedia can find it again later.
                if (value != null)
                {
                    this.SetProperty<DriveInfo>(ref this._selectedDVDDrive, value, () => this.SelectedDVDDrive);
                    value.IsSelected = true;

                    this.ShowPageStatus(string.Empty, string.Empty, State.None);
                }
            }
        }

        public bool IsDVDMediaControlFocused
        {
            get
            {
                return this._isDVDMediaControlFocused;
            }
            set
            {
                this.SetProperty<bool>(ref this._isDVDMediaControlFocused, value, () => this.IsDVDMediaControlFocused);
            }
        }

        public bool IsUSBDeviceControlFocused
        {
            get
            {
                return this._isUSBDeviceControlFocused;
            }
            set
            {
                this.SetProperty<bool>(ref this._isUSBDeviceControlFocused, value, () => this.IsUSBDeviceControlFocused);
            }
        }


        #endregion

        #region USB & Device

        public bool IsCreateOnUSB
        {
            get
            {
                return this._isCreateOnUSB;
            }
            set
            {
                this.SetProperty<bool>(ref this._isCreateOnUSB, value, () => this.IsCreateOnUSB);

                // Mirrors the choice into the shared USB_DEVICE feature and clears any page
                // status, the same way IsCreateOnDVD does.
                SrdFeature.USB_DEVICE.IsSelected = value;

                this.ShowPageStatus(string.Empty, string.Empty, State.None);
            }
        }

        /// <summary>
        /// The disqualified-drive link is hidden for multi-platform output. Otherwise it is shown
        /// only after LoadExternalDevices has created DisqualifiedUSBDrivesVM holding at least one
        /// drive.
        /// </summary>
        public bool CanShowUnsupportedDevices
        {
            get 
            {
                if (this.IsMultiPlatform)
                {
                    return false;
                }

                return this.DisqualifiedUSBDrivesVM != null && this.DisqualifiedUSBDrivesVM.DisqualifiedDrives.Count > 0;
            }
        }

        public ViewDisqualifiedDrivesVM DisqualifiedUSBDrivesVM
        {
            get;
            private set;
        }

        /// <summary>
        /// Like CanCreateOnDVD, reading this clears IsCreateOnUSB when USB output is ruled out:
        /// both platforms are chosen, or the machine is 32-bit and the 64-bit platform is selected.
        /// When only a lack of drives makes it false, the user's choice is left as it is.
        /// </summary>
        public bool CanCreateOnUSB
        {
            get
            {
                if (this.IsMultiPlatform || (RecoveryEnvironment.CurrentMachinePlatform == Platform.X86 && this.IsX64PlatformSelected))
                {
                    this.IsCreateOnUSB = false;
                    return false;
                }

                return this.USBDrives.Count > 0;
            }
        }

        public DriveInfo SelectedUSBDrive
        {
            get
            {
                return this._selectedUSBDrive;
            }
            set
            {
                // Same null guard and IsSelected marking as SelectedDVDDrive; SelectUSBDevices
                // relies on the flag to restore the selection after a re-sort.
                if (value != null)
                {
                    this.SetProperty<DriveInfo>(ref this._selectedUSBDrive, value, () => this.SelectedUSBDrive);
                    value.IsSelected = true;

                    this.ShowPageStatus(string.Empty, string.Empty, State.None);
                }
            }
        }
        #endregion

        #region ISO

        public bool IsCreateISO
        {
            get
            {
                return this._isCreateISO;
            }
            set
            {
                // The ISO image count tracks this flag: 2 when both platforms are chosen, 1
                // otherwise, and 0 when ISO output is off. While ISO output stays on, the platform
                // setters then add or remove one per platform toggle.
                this.SetProperty<bool>(ref this._isCreateISO, value, () => this.IsCreateISO);

                if (value)
                {
                    if (this.IsMultiPlatform)
                    {
                        SrdFeature.ISO_MEDIA.TotalISOImages = 2;
                    }
                    else
                    {
                        SrdFeature.ISO_MEDIA.TotalISOImages = 1;
                    }
                }
                else
                {
                    SrdFeature.ISO_MEDIA.TotalISOImages = 0;
                }

                this.ShowPageStatus(string.Empty, string.Empty, State.None);
            }
        }

        public string ISOFilePath
        {
            get
            {
                return this._isoFilePath;
            }
            set
            {
                // The case-insensitive comparison stops a change of letter case alone from
                // re-notifying and clearing the page status. On the first assignment the field is
                // null, Equals returns false, and the value is stored.
                if (!value.Equals(this._isoFilePath, StringComparison.CurrentCultureIgnoreCase))
                {
                    this.SetProperty<string>(ref this._isoFilePath, value, () => this.ISOFilePath);
                    // Both derived ISO paths and the free-space text are computed from
                    // ISOFilePath, so they must be re-read whenever it changes.
                    this.UpdateProperties(() => this.X86ISOFilePath, () => this.X64ISOFilePath, () => this.TotalDiskSpaceAvailable);
                    
                    this.ShowPageStatus(string.Empty, string.Empty, State.None);
                }
            }
        }

        public bool IsAdvancedMode
        {
            get
            {
                return this._isAdvancedMode;
            }
            set
            {
                this.SetProperty<bool>(ref this._isAdvancedMode, value, () => this.IsAdvancedMode);
            }
        }

        /// <summary>
        /// For a single platform this is the full, trimmed ISOFilePath, identical to
        /// X64ISOFilePath. For both platforms ISOFilePath names a folder, and a fixed 32-bit file
        /// name is placed inside it. An empty ISOFilePath yields an empty string.
        /// </summary>
        public string X86ISOFilePath
        {
            get 
            {
                if (string.IsNullOrEmpty(this.ISOFilePath))
                {
                    return string.Empty;
                }

                if (this.IsMultiPlatform)
                {
                    string strFillPath = PathHelper.GetFullPath(this.ISOFilePath.Trim());
                    if (string.IsNullOrEmpty(strFillPath))
                    {
                        return string.Empty;
                    }

                    // With a trailing separator, GetDirectoryName keeps the whole folder:
                    // C:\Images becomes C:\Images\, whose directory is C:\Images, so the file
                    // lands inside it. A drive root such as D:\ is combined directly with the file
                    // name.
                    strFillPath = PathHelper.GetPathWithTrailingSeparator(strFillPath);
                    string strFinalPath = string.Empty;
                    if (PathHelper.IsPathDriveRoot(strFillPath))
                    {
                        strFinalPath = System.IO.Path.Combine(strFillPath, "JalnelorSrd_32bit.iso");
                    }
                    else
                    {
                        strFinalPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(strFillPath), "JalnelorSrd_32bit.iso");
                    }

                    return strFinalPath;
                }

                return PathHelper.GetFullPath(this.ISOFilePath.Trim());
            }
        }

        /// <summary>
        /// Mirror of X86ISOFilePath using the 64-bit file name. In multi-platform mode the two
        /// paths share one folder and differ only in file name.
        /// </summary>
        public string X64ISOFilePath
        {
            get
            {
                if (string.IsNullOrEmpty(this.ISOFilePath))
                {
                    return string.Empty;
                }

                if (this.IsMultiPlatform)
                {
                    string strFillPath = PathHelper.GetFullPath(this.ISOFilePath.Trim());
                    if (string.IsNullOrEmpty(strFillPath))
                    {
                        return string.Empty;
                    }

                    strFillPath = PathHelper.GetPathWithTrailingSeparator(strFillPath);
                    string strFinalPath = string.Empty;
                    if (PathHelper.IsPathDriveRoot(strFillPath))
                    {
                        strFinalPath = System.IO.Path.Combine(strFillPath, "JalnelorSrd_64bit.iso");
                    }
                    else
                    {
                        strFinalPath = System.IO.Path.Combine(System.IO.Path.GetDirectoryName(strFillPath), "JalnelorSrd_64bit.iso");
                    }

                    return strFinalPath;
                }

                return PathHelper.GetFullPath(this.ISOFilePath.Trim());
            }
        }

        #endregion

        #region Common

        /// <summary>
        /// Setting true ORs the X86 bit into the mask and setting false XORs it, adjusting the ISO
        /// image count while ISO output is on. The dependent flags are then refreshed. For example,
        /// with X64 already selected and ISO on, setting this true makes the mask X86|X64 and
        /// raises the count from 1 to 2.
        /// </summary>
        public bool IsX86PlatformSelected
        {
            get
            {
                return ((this._recoveryDiskPlatform & Platform.X86) == Platform.X86);
            }
            set
            {
                if (value)
                {
                    this._recoveryDiskPlatform |= Platform.X86;

                    if (this.IsCreateISO)
                    {
                        SrdFeature.ISO_MEDIA.TotalISOImages++;
                    }
                }
                else
                {
                    this._recoveryDiskPlatform ^= Platform.X86;

                    if (this.IsCreateISO)
                    {
                        SrdFeature.ISO_MEDIA.TotalISOImages--;
                    }
                }
                
                // CanCreateOnDVD and CanCreateOnUSB are re-read here, and their getters may clear
                // the DVD or USB choice now that both platforms might be selected.
                this.UpdateProperties(() => this.IsMultiPlatform, () => this.IsX86PlatformSelected, () => this.CanCreateOnDVD, () => this.CanCreateOnUSB, () => this.CanShowUnsupportedDevices);

                this.UpdateProperties(() => this.X86ISOFilePath, () => this.X64ISOFilePath);

                // Runs after the mask change because it derives firmware and the default ISO path
                // from the new platform. Any ISO path the user had typed is replaced here.
                this.OnRecoveryDiskPlatformChanged();

                this.ShowPageStatus(string.Empty, string.Empty, State.None);
            }
        }

        /// <summary>
        /// Same sequence as IsX86PlatformSelected, applied to the X64 bit.
        /// </summary>
        public bool IsX64PlatformSelected
        {
            get
            {
                return ((this._recoveryDiskPlatform & Platform.X64) == Platform.X64);
            }
            set
            {
                if (value)
                {
                    this._recoveryDiskPlatform |= Platform.X64;

                    if (this.IsCreateISO)
                    {
                        SrdFeature.ISO_MEDIA.TotalISOImages++;
                    }
                }
                else
                {
                    this._recoveryDiskPlatform ^= Platform.X64;

                    if (this.IsCreateISO)
                    {
                        SrdFeature.ISO_MEDIA.TotalISOImages--;
                    }
                }
                
                this.UpdateProperties(() => this.IsMultiPlatform, () => this.IsX64PlatformSelected, () => this.CanCreateOnDVD, () => this.CanCreateOnUSB, () => this.CanShowUnsupportedDevices);

                this.UpdateProperties(() => this.X86ISOFilePath, () => this.X64ISOFilePath);

                this.OnRecoveryDiskPlatformChanged();

                this.ShowPageStatus(string.Empty, string.Empty, State.None);
            }
        }

        /// <summary>
        /// True only when both bits are set. The multi-platform rules on this page key off this
        /// flag: two ISO files in a folder instead of one file, and no DVD or USB output.
        /// </summary>
        public bool IsMultiPlatform
        {
            get
            {
                return ((this._recoveryDiskPlatform & Platform.X64) == Platform.X64) && ((this._recoveryDiskPlatform & Platform.X86) == Platform.X86);
            }
        }

        public bool IsSinglePlatform
        {
            get
            {
                return !this.IsMultiPlatform;
            }
        }

        /// <summary>
        /// Builds the free-space line shown under the ISO path. The full path is resolved first. A
        /// UNC path that fails the reachability check gives the "unknown" text for its root;
        /// otherwise the drive root or parent folder is queried and its total free bytes are
        /// formatted. An empty path gives the no-destination text, and exceptions are logged and
        /// also give the "unknown" text.
        /// </summary>
        public string TotalDiskSpaceAvailable
        {
            get
            {
                string strDiskSpace = string.Empty;

                try
                {
                    string strISOFilePath = PathHelper.GetFullPath(this.ISOFilePath.Trim());

                    if (!string.IsNullOrEmpty(strISOFilePath))
                    {
                        if (strISOFilePath.IsUNCPath() && !PathHelper.IsValidUNCPath(strISOFilePath, false))
                        {
                            strDiskSpace = string.Format(StringsApi.MSG_DISKSPACE_UNKNOWN, System.IO.Path.GetPathRoot(strISOFilePath));
                        }
                        else
                        {
                            string strDeviceDirectory = string.Empty;

                            // For C:\Images\Disk.iso the queried folder is C:\Images; a root such
                            // as C:\ is queried as it stands.
                            if (!PathHelper.IsPathDriveRoot(strISOFilePath))
                            {
                                strDeviceDirectory = System.IO.Path.GetDirectoryName(strISOFilePath);
                            }
                            else
                            {
                                strDeviceDirectory = strISOFilePath;
                            }

                            if (!string.IsNullOrEmpty(strDeviceDirectory))
                            {
                                UtilityMethods.GetFreeDiskSpace(strDeviceDirectory, out _freeBytesAvailable, out _totalNumberOfBytes, out _totalNumberOfFreeBytes);

                                strDiskSpace = string.Format(StringsApi.MSG_DISKSPACE, System.IO.Path.GetPathRoot(strISOFilePath), UtilityMethods.DiskSizeSuffix(_totalNumberOfFreeBytes));
                            }
                            else
                            {
                                strDiskSpace = string.Format(StringsApi.MSG_DISKSPACE_UNKNOWN, System.IO.Path.GetPathRoot(strISOFilePath));
                            }
                        }
                    }
                    else
                    {
                        strDiskSpace = StringsApi.MSG_NO_ISO_DESTINATION;
                    }
                }
                catch (System.ComponentModel.Win32Exception ex)
                {
                    //Could not determine the volume on which the path resides.
                    LogText.Write(ex, MessageType.Error);
                    // Both catch blocks log and fall back to the "unknown" text, naming the
                    // trimmed typed path rather than a resolved root.
                    strDiskSpace = string.Format(StringsApi.MSG_DISKSPACE_UNKNOWN, this.ISOFilePath.Trim());
                }
                catch (Exception ex)
                {
                    //Error while accessing newly entered path //unable to query the location properties
                    LogText.Write(ex, MessageType.Error);
                    strDiskSpace = string.Format(StringsApi.MSG_DISKSPACE_UNKNOWN, this.ISOFilePath.Trim());
                }
                 
                return strDiskSpace;
            }

        }


        public int DVDUSBMinHeight
        {
            get
            {
                if (this.IsSSRMSMode)
                {
                    return DestinationWizardPageVM.DVDUSBMINHEIGHT_SSRMS;
                }

                return DestinationWizardPageVM.DVDUSBMINHEIGHT;
            }
        }

        public int DVDUSBMaxHeight
        {
            get
            {
                if(this.IsSSRMSMode)
                {
                    return DestinationWizardPageVM.DVDUSBMAXHEIGHT_SSRMS;
                }

                return DestinationWizardPageVM.DVDUSBMAXHEIGHT;
            }
        }
        #endregion

        #endregion
        #region Private Implementation

        /// <summary>
        /// Read from RecoveryEnvironment on each access; ValdiateISOSource refuses ISO output when
        /// it is false.
        /// </summary>
        public bool IsIMAPIAvailable
        {
            get
            {
                return RecoveryEnvironment.IsIMAPIAvailable;
            }
        }

        /// <summary>
        /// Sets the boot firmware shown for each drive from the platform mask: BIOS only when X86
        /// alone is selected, and UEFI when X64 alone, both, or neither is selected. On USB only
        /// drives reporting FAT 32 are updated, while every DVD drive is; drives of Unknown type
        /// are skipped in both lists.
        /// </summary>
        private void UpdateUSBDVDDevicesFirmware()
        {
            BootFirmware firmware = this.IsX86PlatformSelected && !this.IsMultiPlatform ? BootFirmware.BIOS : BootFirmware.UEFI;

            foreach (DriveInfo device in this.USBDrives)
            {
                if (device.DriveType != DriveType.Unknown && device.FileSystem.ToUpper().Equals("FAT 32"))
                {
                    device.BootFirmware = firmware;
                    this.UpdateProperty(() => device.BootFirmware);
                }
            }

            foreach (DriveInfo device in this.DVDDrives)
            {
                if (device.DriveType != DriveType.Unknown)
                {
                    device.BootFirmware = firmware;
                    this.UpdateProperty(() => device.BootFirmware);
                }
            }
        }

        /// <summary>
        /// Handles a DataGrid Sorting event by toggling the clicked column. If it is currently
        /// ascending it is re-sorted descending; in any other state, descending or unsorted, it is
        /// sorted ascending. The direction is written back to the column so the header arrow
        /// matches the order ArrangeDevices produced.
        /// </summary>
        internal void SortDeviceContents(DataGrid grid, DataGridSortingEventArgs e)
        {
            if (grid != null)
            {
                DriveType driveType = DriveType.Unknown;
                IList<DriveInfo> devices = null;
                switch (grid.Name)
                {
                    case NAME_DVDGRID:
                        driveType = DriveType.DVD;
                        devices = this.DVDDrives;
                        break;
                    case NAME_USBGRID:
                        driveType = DriveType.USB;
                        devices = this.USBDrives;
                        break;
                }

                if (e.Column.SortDirection != null && e.Column.SortDirection == ListSortDirection.Ascending)
                {
                    this.ArrangeDevices(driveType, e.Column.SortMemberPath, devices, ListSortDirection.Descending);
                    e.Column.SortDirection = ListSortDirection.Descending;
                }
                else
                {
                    this.ArrangeDevices(driveType, e.Column.SortMemberPath, devices, ListSortDirection.Ascending);
                    e.Column.SortDirection = ListSortDirection.Ascending;
                }
            }
        }

        /// <summary>
        /// Sorts the given list by the column's member path and rebuilds the bound view for that
        /// device type. It throws ArgumentNullException for an empty path or a null list and does
        /// nothing for DriveType.Unknown. An unrecognised path falls back to ascending by Drive,
        /// whatever direction was asked for.
        /// </summary>
        private void ArrangeDevices(DriveType type, string sortMemberPath, IList<DriveInfo> devices, ListSortDirection direction)
        {
            if (string.IsNullOrEmpty(sortMemberPath))
            {
                throw new ArgumentNullException("sortMemberPath");
            }

            if (devices == null)
            {
                throw new ArgumentNullException("devices");
            }

            if (type == DriveType.Unknown)
            {
                return;
            }

            IEnumerable<DriveInfo> orderedDevices = null;
            switch (sortMemberPath.ToLower())
            {
                case SORTMEMBERPATH_DRIVE:
                    switch (direction)
                    {
                        case ListSortDirection.Ascending:
                            orderedDevices = devices.OrderBy(device => device.Drive);
                            break;
                        case ListSortDirection.Descending:
                            orderedDevices = devices.OrderByDescending(item => item.Drive).Select(device => device);
                            break;
                    }
                    break;
                case SORTMEMBERPATH_BOOTFIRMWARE:
                    switch (direction)
                    {
                        case ListSortDirection.Ascending:
                            orderedDevices = devices.OrderBy(device => device.BootFirmware);
                            break;
                        case ListSortDirection.Descending:
                            orderedDevices = devices.OrderByDescending(item => item.BootFirmware).Select(device => device);
                            break;
                    }
                    break;
                case SORTMEMBERPATH_MEDIA:
                    switch (direction)
                    {
                        case ListSortDirection.Ascending:
                            orderedDevices = devices.OrderBy(device => device.Media);
                            break;
                        case ListSortDirection.Descending:
                            orderedDevices = devices.OrderByDescending(item => item.Media).Select(device => device);
                            break;
                    }
                    break;
                case SORTMEMBERPATH_FILESYSTEM:
                    switch (direction)
                    {
                        case ListSortDirection.Ascending:
                            orderedDevices = devices.OrderBy(device => device.FileSystem);
                            break;
                        case ListSortDirection.Descending:
                            orderedDevices = devices.OrderByDescending(item => item.FileSystem).Select(device => device);
                            break;
                    }
                    break;
                case SORTMEMBERPATH_DRIVESIZE:
                    switch (direction)
                    {
                        case ListSortDirection.Ascending:
                            orderedDevices = devices.OrderBy(device => device.Capacity);
                            break;
                        case ListSortDirection.Descending:
                            orderedDevices = devices.OrderByDescending(item => item.Capacity).Select(device => device);
                            break;
                    }
                    break;
                case SORTMEMBERPATH_FREESPACE:
                    switch (direction)
                    {
                        case ListSortDirection.Ascending:
                            orderedDevices = devices.OrderBy(device => device.FreeSpace);
                            break;
                        case ListSortDirection.Descending:
                            orderedDevices = devices.OrderByDescending(item => item.FreeSpace).Select(device => device);
                            break;
                    }
                    break;
                default:
                    orderedDevices = devices.OrderBy(device => device.Drive);
                    break;
            }

            // Union yields the sorted drives followed by the placeholder, dropping duplicates, so
            // the extra row stays last in both directions. A default view is taken for this new
            // sequence, refreshed and announced, and then the selection is restored because the
            // grid's items were replaced.
            IEnumerable<DriveInfo> arrangedDevices = orderedDevices.Union(this._emptyDeviceList);
            switch (type)
            {
                case DriveType.DVD:
                    this.DVDDrivesView = CollectionViewSource.GetDefaultView(arrangedDevices);
                    this.DVDDrivesView.Refresh();
                    this.UpdateProperty(() => this.DVDDrivesView);
                    this.SelectDVDMedia();
                    break;
                case DriveType.USB:
                    this.USBDrivesView = CollectionViewSource.GetDefaultView(arrangedDevices);
                    this.USBDrivesView.Refresh();
                    this.UpdateProperty(() => this.USBDrivesView);
                    this.SelectUSBDevices();
                    break;
            }
        }

        /// <summary>
        /// Restores a USB selection after the grid's items change, falling back step by step. It
        /// first tries a real drive flagged IsSelected. If none is found and nothing is selected
        /// yet, it uses the view's first item. Failing both, it takes the first drive in USBDrives.
        /// It does nothing when there are no USB drives.
        /// </summary>
        private void SelectUSBDevices()
        {
            if (this.USBDrives.Count > 0)
            {
                try
                {
                    // First throws when no drive matches; the empty catch treats that as "no
                    // flagged drive". Because the setter ignores null, any previous selection
                    // stays in place.
                    this.SelectedUSBDrive = this.USBDrives.First(item => item.IsSelected && item.DriveType != DriveType.Unknown);
                }
                catch { }

                try
                {
                    //Checking the CurrentItem property ensures that all existing items are loaded
                    if (this.USBDrivesView != null && this.SelectedUSBDrive == null)
                    {
                        if (this.USBDrivesView.CurrentItem != null)
                        {
                            this.USBDrivesView.MoveCurrentToFirst();
                        }
                        else if (this.USBDrivesView.SourceCollection != null)
                        {
                            //still not loaded, hence, select the first item in the source collection
                            this.SelectedUSBDrive = this.USBDrivesView.SourceCollection.Cast<DriveInfo>().First();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogText.Write(ex, MessageType.Error);
                }
                finally
                {
                    // Runs even if the steps above threw, so a non-empty USBDrives ends with its
                    // first drive selected when nothing else was.
                    if (this.SelectedUSBDrive == null)
                    {
                        this.SelectedUSBDrive = this.USBDrives.First();
                    }
                }
            }
        }

        /// <summary>
        /// Same fallback chain as SelectUSBDevices, applied to DVDDrives and DVDDrivesView.
        /// </summary>
        private void SelectDVDMedia()
        {
            if (this.DVDDrives.Count > 0)
            {
                try
                {
                    this.SelectedDVDDrive = this.DVDDrives.First(item => item.IsSelected && item.DriveType != DriveType.Unknown);
                }
                catch { }

                try
                {
                    if (this.DVDDrivesView != null && this.SelectedDVDDrive == null)
                    {
                        if (this.DVDDrivesView.CurrentItem != null)
                        {
                            this.DVDDrivesView.MoveCurrentToFirst();
                        }
                        else if (this.DVDDrivesView.SourceCollection != null)
                        {
                            this.SelectedDVDDrive = this.DVDDrivesView.SourceCollection.Cast<DriveInfo>().First();
                        }
                    }
                }
                catch (Exception ex)
                {
                    LogText.Write(ex, MessageType.Error);
                }
                finally
                {
                    if (this.SelectedDVDDrive == null)
                    {
                        this.SelectedDVDDrive = this.DVDDrives.First();
                    }
                }
            }
        }

        /// <summary>
        /// Fills DVDDrives and USBDrives from RecoveryEnvironment and sorts each by drive
        /// ascending, which builds the views and picks a selection. It then re-announces the
        /// availability flags, wraps any disqualified drives in a read-only list for the dialog's
        /// view model, and sets firmware for the current platform. It appends without clearing;
        /// InitializePage queues it only on the first visit. PageState is Busy throughout and
        /// returns to Idle in the finally block.
        /// </summary>
        private void LoadExternalDevices()
        {
            this.PageState = State.Busy;

            try
            {
                foreach (DriveInfo device in RecoveryEnvironment.DVDDrives)
                {
                    DVDDrives.Add(device);
                }
                LogText.Write(string.Format("Total DVD drives found: {0}", DVDDrives.Count.ToString()), MessageType.Information);
                // Sorting follows the fill because ArrangeDevices builds DVDDrivesView from the
                // collection's current contents.
                ArrangeDevices(DriveType.DVD, SORTMEMBERPATH_DRIVE, DVDDrives, ListSortDirection.Ascending);

                this.UpdateProperties(() => this.CanCreateOnDVD, () => this.IsDVDDrivesPresent);

                foreach (DriveInfo device in RecoveryEnvironment.USBDrives)
                {
                    USBDrives.Add(device);
                }
                LogText.Write(string.Format("Total USB drives found: {0}", USBDrives.Count.ToString()), MessageType.Information);
                ArrangeDevices(DriveType.USB, SORTMEMBERPATH_DRIVE, USBDrives, ListSortDirection.Ascending);

                this.UpdateProperties(() => this.CanCreateOnUSB, () => this.IsUSBDrivesPresent);

                IEnumerable<DriveInfo> disqualifiedDrives = RecoveryEnvironment.DisqualifiedDrives;
                if (disqualifiedDrives != null && disqualifiedDrives.Count() > 0)
                {
                    LogText.Write(string.Format("Total Disqualified drives found: {0}", disqualifiedDrives.Count().ToString()), MessageType.Information);
                    DisqualifiedUSBDrivesVM = new ViewDisqualifiedDrivesVM(this.OperationMode, new System.Collections.ObjectModel.ReadOnlyCollection<DriveInfo>(RecoveryEnvironment.DisqualifiedDrives.ToList()));
                    this.UpdateProperty(() => this.CanShowUnsupportedDevices);
                }
                else
                {
                    LogText.Write("No disqualified drives found", MessageType.Information);
                }
                this.UpdateUSBDVDDevicesFirmware();
            }
            finally
            {
                this.PageState = State.Idle;
            }
        }

        /// <summary>
        /// Checks the ISO destination in a fixed order and stops at the first problem; each helper
        /// has already shown its own status or dialog. The order is: IMAPI available, non-empty
        /// path, resolvable full path, reachable UNC path, not on a CD/DVD drive, .iso extension,
        /// no clashing file or folder, parent folder present or created, and overwrite confirmed.
        /// </summary>
        private bool ValdiateISOSource()
        {
            string strISOFilePath = this.ISOFilePath.Trim();

            if (!this.IsIMAPIAvailable)
            {
                // Without IMAPI the page shows a critical alert whose help ID depends on the
                // operation mode, and marks the page Failed rather than Error.
                SymAlertDialog.Show(SeverityLevel.Critical, StringsApi.MSG_IMAPI_NOTAVAILABLE_DESTINATION, string.Empty, StringsApi.MSG_2K3FEATUREPACK_DOWNLOAD, (this.OperationMode == SreSupportedOperations.SRDMEDIA_LOR) ? "2K3FEATUREPACK_LOR" : "2K3FEATUREPACK_CUSTOMIZE",
                                    string.Empty, string.Empty, string.Empty, null, this.Title);
                this.PageState = State.Failed;
                return false;
            }

            if (string.IsNullOrEmpty(strISOFilePath))
            {
                this.ShowPageStatus((this.IsMultiPlatform ? StringsApi.ERR_ISO_DESTINATION_DIRECTORY_EMPTY : StringsApi.ERR_ISO_DESTINATION_FILE_EMPTY), string.Empty, State.Error);
                return false;
            }

            string strISOFullFilePath = GetFullISOPath(strISOFilePath);
            if (string.IsNullOrEmpty(strISOFullFilePath))
            {
                return false;
            }

            // For multi-platform the directory is the typed path with a trailing separator. For a
            // single platform it is the folder holding the ISO file, e.g. C:\Images for
            // C:\Images\Disk.iso.
            string strISODirectoryPath = this.IsMultiPlatform ? PathHelper.GetPathWithTrailingSeparator(this.ISOFilePath.Trim()) : System.IO.Path.GetDirectoryName(strISOFullFilePath);

            if (!CheckValidUNCPath(strISOFullFilePath, strISODirectoryPath))
                return false;

            if (!CheckISOPathOnCDDVD(strISOFullFilePath))
                return false;

            if (!CheckValidFileExtension(strISOFullFilePath))
                return false;
            
            if(!CheckFileOrDirectoryExists(strISOFullFilePath, strISODirectoryPath))
                return false;

            if(!CreateDirectoryCheck(strISOFullFilePath, strISODirectoryPath))
                return false;

            if (!ISOFileOverwriteChecks(strISOFullFilePath))
                return false;

            return true;
        }

        /// <summary>
        /// Wraps Path.GetFullPath, turning each listed exception into a specific page error and an
        /// empty string, so callers test IsNullOrEmpty instead of catching. Exception types not
        /// listed here propagate.
        /// </summary>
        private string GetFullISOPath(string isoPath)
        {
            try
            {
                return System.IO.Path.GetFullPath(isoPath);
            }
            catch (ArgumentException)
            {
                this.ShowPageStatus(string.Format(StringsApi.ERR_ISO_DESTINATION_INVALID_CHARACTERS, isoPath), string.Empty, State.Error);
                return string.Empty;
            }
            catch (System.Security.SecurityException)
            {
                this.ShowPageStatus(string.Format(StringsApi.ERR_ISO_DESTINATION_NOT_ACCESSIBLE, isoPath), string.Empty, State.Error);
                return string.Empty;
            }
            catch (NotSupportedException)
            {
                this.ShowPageStatus(string.Format(StringsApi.ERR_ISO_DESTINATION_INVALID_FORMAT, isoPath), string.Empty, State.Error);
                return string.Empty;
            }
            catch (System.IO.PathTooLongException)
            {
                this.ShowPageStatus(StringsApi.ERR_ISO_DESTINATION_PATH_TOO_LONG, string.Empty, State.Error);
                return string.Empty;
            }
        }

        /// <summary>
        /// For a UNC destination, multi-platform mode checks the path itself and single-platform
        /// mode checks its parent folder. Local paths pass without a check.
        /// </summary>
        private bool CheckValidUNCPath(string isoPath, string isoDirectoryPath)
        {
            if (isoPath.IsUNCPath() && !PathHelper.IsValidUNCPath(this.IsMultiPlatform ? isoPath : isoDirectoryPath, true))
            {
                this.ShowPageStatus(StringsApi.ERR_ISO_DESTINATION_NOTACCESSIBLE, string.Empty, State.Error);
                return false;
            }

            return true;
        }

        /// <summary>
        /// A local path on a drive of type CDRom is refused, with that drive's root in the message.
        /// UNC paths are not checked here.
        /// </summary>
        private bool CheckISOPathOnCDDVD(string isoPath)
        {
            if (!isoPath.IsUNCPath())
            {
                System.IO.DriveInfo isoDrive = new System.IO.DriveInfo(isoPath);
                if (System.IO.DriveType.CDRom == isoDrive.DriveType)
                {
                    this.ShowPageStatus(string.Format(StringsApi.ERR_ISO_DESTINATION_CDDVD, isoDrive.RootDirectory), string.Empty, State.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Only single-platform destinations are file names, and they must carry an extension equal
        /// to .iso ignoring case. So disk.ISO passes, while disk.img and disk fail with different
        /// messages. Multi-platform paths are folders and skip this check.
        /// </summary>
        private bool CheckValidFileExtension(string isoPath)
        {
            if (!this.IsMultiPlatform)
            {
                if (System.IO.Path.HasExtension(isoPath))
                {
                    if (!System.IO.Path.GetExtension(isoPath).Equals(".iso", StringComparison.CurrentCultureIgnoreCase))
                    {
                        this.ShowPageStatus(StringsApi.ERR_ISO_DESTINATION_EXTENSION_INVALID, string.Empty, State.Error);
                        return false;
                    }
                }
                else
                {
                    this.ShowPageStatus(StringsApi.ERR_DESTINATION_NOTISO, string.Empty, State.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Guards against name clashes before writing. In multi-platform mode, a file named like
        /// the target folder, or a folder named like either ISO file, fails. For a single platform,
        /// only a folder at the ISO's exact path fails. Example: with C:\Out\ as the target folder,
        /// an existing file C:\Out is an error.
        /// </summary>
        private bool CheckFileOrDirectoryExists(string isoPath, string isoDirectoryPath)
        {
            if (this.IsMultiPlatform)
            {
                string dirPathWithoutSeparator = isoDirectoryPath;
                // Removes one trailing separator so File.Exists tests the folder's own name, e.g.
                // C:\Out\ becomes C:\Out.
                if (isoDirectoryPath[isoDirectoryPath.Length - 1].Equals(System.IO.Path.DirectorySeparatorChar))
                {
                    dirPathWithoutSeparator = isoDirectoryPath.Remove(isoDirectoryPath.Length - 1);
                }

                if (System.IO.File.Exists(dirPathWithoutSeparator))
                {
                    string filename = System.IO.Path.GetFileName(dirPathWithoutSeparator);
                    this.ShowPageStatus(string.Format(StringsApi.ERR_ISO_FILE_SAME_AS_DIRECTORY_EXISTS, filename, dirPathWithoutSeparator), string.Empty, State.Error);
                    return false;
                }

                // X86ISOFilePath and X64ISOFilePath are the two file paths built inside the chosen
                // folder.
                if (System.IO.Directory.Exists(this.X86ISOFilePath))
                {
                    this.ShowPageStatus(string.Format(StringsApi.ERR_ISO_DIRECTORY_SAME_AS_FILE_EXISTS, this.X86ISOFilePath), string.Empty, State.Error);
                    return false;
                }

                if (System.IO.Directory.Exists(this.X64ISOFilePath))
                {
                    this.ShowPageStatus(string.Format(StringsApi.ERR_ISO_DIRECTORY_SAME_AS_FILE_EXISTS, this.X64ISOFilePath), string.Empty, State.Error);
                    return false;
                }
            }
            else 
            {
                if (System.IO.Directory.Exists(isoPath))
                {
                    this.ShowPageStatus(string.Format(StringsApi.ERR_ISO_DIRECTORY_SAME_AS_FILE_EXISTS, isoPath), string.Empty, State.Error);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Makes sure the ISO's folder exists. A missing folder that is itself a drive root, or a
        /// missing folder on a missing drive, fails outright. Otherwise the user is asked, with No
        /// as the default button, and the folder is created on Yes. Creation errors are logged and
        /// shown as an access error; any answer other than Yes leaves a not-exists error.
        /// </summary>
        private bool CreateDirectoryCheck(string isoPath, string isoDirectoryPath)
        {
            if (!System.IO.Directory.Exists(isoDirectoryPath))
            {
                if (PathHelper.IsPathDriveRoot(isoDirectoryPath))
                {
                    this.ShowPageStatus(string.Format(StringsApi.MSG_ISO_DESTINATION_DIRECTORY_NOT_EXISTS, isoDirectoryPath), string.Empty, State.Error);
                    return false;
                }
                else
                {
                    string driveRoot = System.IO.Path.GetPathRoot(isoDirectoryPath);
                    if (!System.IO.Directory.Exists(driveRoot))
                    {
                        this.ShowPageStatus(string.Format(StringsApi.MSG_ISO_DESTINATION_DIRECTORY_NOT_EXISTS, driveRoot), string.Empty, State.Error);
                        return false;
                    }

                    SymMessageBoxDialogResult selectedResult = SymMessageBox.Show(this.Title, string.Format(StringsApi.MSG_ISO_DESTINATION_DIRECTORY_NOT_EXISTS, isoDirectoryPath),
                        StringsApi.QUES_DIRECTORY_CREATE, SymMessageBoxButtons.YesNo, SymMessageBoxDefaultButton.Button2, SymMessageBoxIcon.Warning);
                    if (SymMessageBoxDialogResult.Yes != selectedResult)
                    {
                        this.ShowPageStatus(string.Format(StringsApi.MSG_ISO_DESTINATION_DIRECTORY_NOT_EXISTS, isoDirectoryPath), string.Empty, State.Error);
                        return false;
                    }

                    //Create directory
                    try
                    {
                        System.IO.Directory.CreateDirectory(isoDirectoryPath);
                    }
                    catch (Exception ex)
                    {
                        LogText.Write(ex, MessageType.Error);
                        this.ShowPageStatus(string.Format(StringsApi.ERR_ISO_DESTINATION_NOT_ACCESSIBLE, isoDirectoryPath), string.Empty, State.Error);
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Asks before replacing existing ISO files, defaulting to No. With both platforms, one
        /// prompt lists both files when both exist; otherwise a prompt names the one that exists.
        /// Declining shows an error and fails. For a single platform the file check runs only when
        /// a platform bit is set.
        /// </summary>
        private bool ISOFileOverwriteChecks(string isoPath)
        {
            if (this.IsMultiPlatform)
            {
                if (System.IO.File.Exists(this.X86ISOFilePath) && System.IO.File.Exists(this.X64ISOFilePath))
                {
                    SymMessageBoxDialogResult selectedResult = SymMessageBox.Show(this.Title, StringsApi.MSG_ISO_DESTINATIONS_EXISTS, string.Format(StringsApi.MSG_ISO_DESTINATION_32BIT_FILE, this.X86ISOFilePath)
                                                            + Environment.NewLine + string.Format(StringsApi.MSG_ISO_DESTINATION_64BIT_FILE, this.X64ISOFilePath)
                                                            + Environment.NewLine + StringsApi.QUES_OVERWRITE_ISOS, SymMessageBoxButtons.YesNo, SymMessageBoxDefaultButton.Button2, SymMessageBoxIcon.Warning);
                    if (SymMessageBoxDialogResult.Yes != selectedResult)
                    {
                        this.ShowPageStatus(StringsApi.MSG_ISO_DESTINATIONS_EXISTS, 
                            string.Format(StringsApi.MSG_ISO_DESTINATION_32BIT_FILE, this.X86ISOFilePath) + Environment.NewLine + string.Format(StringsApi.MSG_ISO_DESTINATION_64BIT_FILE, this.X64ISOFilePath), State.Error);
                        return false;
                    }
                }
                else if (System.IO.File.Exists(this.X86ISOFilePath))
                {
                    SymMessageBoxDialogResult selectedResult = SymMessageBox.Show(this.Title, string.Format(StringsApi.MSG_ISO_DESTINATION_EXISTS, this.X86ISOFilePath),
                                                                                StringsApi.QUES_OVERWRITE_ISO, SymMessageBoxButtons.YesNo, SymMessageBoxDefaultButton.Button2, SymMessageBoxIcon.Warning);
                    if (SymMessageBoxDialogResult.Yes != selectedResult)
                    {
                        this.ShowPageStatus(string.Format(StringsApi.MSG_ISO_DESTINATION_EXISTS, this.X86ISOFilePath), string.Empty, State.Error);
                        return false;
                    }
                }
                else if (System.IO.File.Exists(this.X64ISOFilePath))
                {
                    SymMessageBoxDialogResult selectedResult = SymMessageBox.Show(this.Title, string.Format(StringsApi.MSG_ISO_DESTINATION_EXISTS, this.X64ISOFilePath),
                                                                StringsApi.QUES_OVERWRITE_ISO, SymMessageBoxButtons.YesNo, SymMessageBoxDefaultButton.Button2, SymMessageBoxIcon.Warning);
                    if (SymMessageBoxDialogResult.Yes != selectedResult)
                    {
                        this.ShowPageStatus(string.Format(StringsApi.MSG_ISO_DESTINATION_EXISTS, this.X64ISOFilePath), string.Empty, State.Error);
                        return false;
                    }
                }
            }
            else
            {
                if(this.IsX86PlatformSelected || this.IsX64PlatformSelected)
                {
                    if (System.IO.File.Exists(isoPath))
                    {
                        SymMessageBoxDialogResult selectedResult = SymMessageBox.Show(this.Title, string.Format(StringsApi.MSG_ISO_DESTINATION_EXISTS, isoPath),
                                                                    StringsApi.QUES_OVERWRITE_ISO, SymMessageBoxButtons.YesNo, SymMessageBoxDefaultButton.Button2, SymMessageBoxIcon.Warning);
                        if (SymMessageBoxDialogResult.Yes != selectedResult)
                        {
                            this.ShowPageStatus(string.Format(StringsApi.MSG_ISO_DESTINATION_EXISTS, isoPath), string.Empty, State.Error);
                            return false;
                        }
                    }
                }
            }

            return true;
        }
        /// <summary>
        /// Called after every platform toggle. Firmware follows the new mask, and the ISO path is
        /// reset to the default for single or multi mode, discarding a path the user typed.
        /// </summary>
        private void OnRecoveryDiskPlatformChanged()
        {
            this.UpdateUSBDVDDevicesFirmware();

            this.ResetISOPathToDefault();
        }

        /// <summary>
        /// Multi-platform output goes to a folder, so its default is the user's Personal
        /// (Documents) folder itself. A single platform gets a default ISO file name inside that
        /// folder. Assigning through ISOFilePath refreshes the derived paths and the free-space
        /// text.
        /// </summary>
        private void ResetISOPathToDefault()
        {
            if (this.IsMultiPlatform)
            {
                this.ISOFilePath = System.Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            }
            else
            {
                this.ISOFilePath = System.IO.Path.Combine(System.Environment.GetFolderPath(Environment.SpecialFolder.Personal), "JalnelorSrd.iso");
            }
        }

        #endregion

        #region Commands

        /// <summary>
        /// Created lazily once; its can-execute predicate returns true in every state.
        /// </summary>
        public ICommand BrowseISOCommand
        {
            get
            {
                if (this._browseISOCommand == null)
                {
                    this._browseISOCommand = new RelayCommand(
                        obj => this.BrowseISODestination(),
                        obj => true
                    );
                }

                return this._browseISOCommand;
            }
        }

        /// <summary>
        /// Opens a folder browser in multi-platform mode, seeded with the current path, or a save
        /// dialog otherwise. For the save dialog, the suggested name is the current file's base
        /// name when the path resolves and ends in .iso, else the default name; e.g.
        /// C:\Images\Disk.ISO suggests Disk. Both dialogs report back through BrowseISOCallback.
        /// </summary>
        private void BrowseISODestination()
        {
            string strISOFilePath = this.ISOFilePath.Trim();
            string strISODirectoryPath = string.Empty;
            string strFilename = "JalnelorSrd.iso";
            string strFullISOFilePath = string.Empty;

            if (!string.IsNullOrEmpty(strISOFilePath))
            {
                // Resolving the path here also shows a page error when the current text is
                // malformed, since GetFullISOPath reports as it fails.
                strFullISOFilePath = GetFullISOPath(strISOFilePath);
                if (string.IsNullOrEmpty(strFullISOFilePath))
                {
                    strISODirectoryPath = string.Empty;
                }
                else
                {
                    strISODirectoryPath = this.IsMultiPlatform ? PathHelper.GetPathWithTrailingSeparator(strFullISOFilePath) : System.IO.Path.GetDirectoryName(strFullISOFilePath);    
                }
                
                if (strISOFilePath.IsUNCPath())
                {
                    if (!PathHelper.IsValidUNCPath(this.IsMultiPlatform ? strISOFilePath : strISODirectoryPath, false))
                    {
                        strISODirectoryPath = string.Empty;
                    }
                }
            }

            //Browse for new file or directory
            ICommonDialogBoxService commonDialogBoxService = GetService<ICommonDialogBoxService>();

            if (this.IsMultiPlatform)
            {
                commonDialogBoxService.ShowFolderBrowserDialog(true, this.ISOFilePath, this.BrowseISOCallback);
            }
            else
            {
                if (!string.IsNullOrEmpty(strFullISOFilePath))
                {
                    if (System.IO.Path.HasExtension(strFullISOFilePath))
                    {
                        if (System.IO.Path.GetExtension(strFullISOFilePath).Equals(".iso", StringComparison.CurrentCultureIgnoreCase))
                        {
                            strFilename = System.IO.Path.GetFileNameWithoutExtension(strFullISOFilePath);
                        }
                    }
                }

                commonDialogBoxService.ShowSaveDialog(strFilename, StringsApi.ID_ISO_DEFAULT_EXT, 1, StringsApi.ID_ISO_FILTER, this.BrowseISOCallback);
            }
        }

        /// <summary>
        /// An empty result, as from a cancelled dialog, leaves the path unchanged; otherwise the
        /// ISOFilePath setter refreshes the derived paths.
        /// </summary>
        private void BrowseISOCallback(string selectedFileName)
        {
            if (!string.IsNullOrEmpty(selectedFileName))
            {
                this.ISOFilePath = selectedFileName;
            }
        }

        public ICommand ViewDisqualifiedDrivesCommand
        {
            get
            {
                if (this._viewDisqualifiedDrivesCommand == null)
                {
                    this._viewDisqualifiedDrivesCommand = new RelayCommand(
                        parameter => this.ViewDisqualifiedDrivesCallback()
                    );
                }

                return this._viewDisqualifiedDrivesCommand;
            }
        }

        /// <summary>
        /// Shows the disqualified drives modally, bound to the view model built in
        /// LoadExternalDevices.
        /// </summary>
        private void ViewDisqualifiedDrivesCallback()
        {
            OKCancelWindow disqualifiedDrives = new OKCancelWindow()
            {
                Title = StringsApi.ID_TITLE_DISQUALIFIEDDRIVES,
                DataContext = this.DisqualifiedUSBDrivesVM                 
            };

            disqualifiedDrives.ShowDialog();
        }

        public ICommand UseDeviceDestinationCommand
        {
            get
            {
                if (this._useDeviceDestinationCommand == null)
                {
                    this._useDeviceDestinationCommand = new RelayCommand<string>(this.UseDeviceDestinationCommandHandler);
                }

                return this._useDeviceDestinationCommand;
            }
        }

        /// <summary>
        /// Expects "USB" or "DVD" as its argument; any other argument does nothing. Turning a
        /// device on moves focus to its grid, takes focus from the other grid and restores a
        /// selection. Turning it off only drops its own focus flag.
        /// </summary>
        private void UseDeviceDestinationCommandHandler(string arguments)
        {
            switch (arguments)
            {
                case "USB":

                    if (this.IsCreateOnUSB)
                    {
                        this.IsDVDMediaControlFocused = false;
                        this.IsUSBDeviceControlFocused = true;
                        this.SelectUSBDevices();
                    }
                    else
                    {
                        this.IsUSBDeviceControlFocused = false;
                    }

                    break;
                case "DVD":

                    if (this.IsCreateOnDVD)
                    {
                        this.IsUSBDeviceControlFocused = false;
                        this.IsDVDMediaControlFocused = true;
                        this.SelectDVDMedia();
                    }
                    else
                    {
                        this.IsDVDMediaControlFocused = false;
                    }
                    break;

            }     
        }
        #endregion

        #region Overriding Methods

        /// <summary>
        /// Runs on each visit to the page. Every visit reloads the platform from the settings (both
        /// platforms in SSRMS mode), recomputes the ISO count, announces the platform flags, and
        /// recomputes firmware if the platform changed since the last visit. Only the first visit
        /// resets the ISO path, queues device loading, sets the disk label and marks the page
        /// initialised.
        /// </summary>
        public override void InitializePage()
        {
            base.InitializePage();

            this.IsUSBDeviceControlFocused = IsDVDMediaControlFocused = false;

            // Kept to detect a platform change made on another page since the last visit.
            Platform oldPlatform = this._recoveryDiskPlatform;

            // Assigned to the field directly, bypassing the platform setters, so no count
            // adjustment or path reset happens here; the count is set explicitly below instead.
            this._recoveryDiskPlatform = this.CurrentRecoveryEnvironmentSettings.Platform;

            // SSRMS mode ignores the saved platform and selects both.
            if(this.OperationMode == SreSupportedOperations.SSRMSMEDIA)
            {
                this._recoveryDiskPlatform = Platform.X86 | Platform.X64;
            }

            // Only when ISO output is on; otherwise the count set to 0 by IsCreateISO is left
            // alone.
            if (this.IsCreateISO)
            {
                SrdFeature.ISO_MEDIA.TotalISOImages = this.IsMultiPlatform ? 2 : 1;
            }

            this.UpdateProperties(() => this.IsMultiPlatform, () => this.IsSinglePlatform, () => this.IsX86PlatformSelected, () => this.IsX64PlatformSelected);

            // On the first visit no drives are loaded yet; LoadExternalDevices applies firmware
            // itself once enumeration finishes.
            if (oldPlatform != this._recoveryDiskPlatform && this.IsInitialized)
            {
                this.UpdateUSBDVDDevicesFirmware();
            }

            this.UpdateProperties(() => this.DVDDrives, () => this.USBDrives);

            // Later visits stop here, keeping the user's ISO path, device lists and label.
            if (this.IsInitialized)
            {
                return;
            }

            this.ResetISOPathToDefault();

            try
            {
                // Device enumeration is queued on the dispatcher, so InitializePage returns
                // without waiting for it. PageState stays Busy until LoadExternalDevices finishes.
                System.Windows.Application.Current.Dispatcher.BeginInvoke(new Action(() =>
                {
                    try
                    {
                        LoadExternalDevices();
                    }
                    catch (Exception ex)
                    {
                        LogText.Write(ex, MessageType.Error);
                    }
                }));
            }
            catch (Exception ex)
            {
                LogText.Write(ex, MessageType.Error);
            }

            // A label saved earlier in the settings is used when present; otherwise the default
            // label resource is used.
            if (this.CurrentRecoveryEnvironmentSettings != null && !String.IsNullOrEmpty(this.CurrentRecoveryEnvironmentSettings.DiskLabel))
            {
                this.DiskLabel = this.CurrentRecoveryEnvironmentSettings.DiskLabel;
            }
            else
            {
                this.DiskLabel = StringsApi.ID_SRD_DISK_LABLE;    
            }

            this.UpdateProperty(() => this.DiskLabel);

            this.IsInitialized = true;

            // Turns off the error template that the indexer may have switched on while bindings
            // read values during setup, and resets IsDirtyEnabled.
            this.ShowErrorTemplate = this.IsDirtyEnabled = false;
                        
        }
        
        /// <summary>
        /// Validates in order and returns at the first failure, leaving its message as the page
        /// status. The order is: a platform chosen in advanced mode, at least one output chosen,
        /// then DVD, USB, ISO and disk label. Only when all pass is the state reset and the choices
        /// copied into CurrentRecoveryEnvironmentSettings.
        /// </summary>
        public override void Validate()
        {
            base.Validate();

            if (this._isAdvancedMode && !this.IsX86PlatformSelected && !this.IsX64PlatformSelected)
            {
                this.ShowPageStatus(StringsApi.ERR_DESTINATION_PLATFORM_NOTSELECTED, string.Empty, State.Error);
                return;
            }

            if (!this.IsCreateOnDVD && !this.IsCreateOnUSB && !this.IsCreateISO)
            {
                this.ShowPageStatus(StringsApi.ERR_DESTINATION_NOTSELECTED, string.Empty, State.Error);
                return;
            }

            if (this.IsCreateOnDVD)
            {
                // A drive whose type is Unknown counts as no selection, the same as null.
                if (this.SelectedDVDDrive == null || this.SelectedDVDDrive.DriveType == DriveType.Unknown)
                {
                    this.ShowPageStatus(StringsApi.ERR_DESTINATION_DVD_NOTSELECTED, string.Empty, State.Error);
                    return;
                }

                // The media text is compared, ignoring case, with fixed descriptions. No media
                // fails with one message; unrecognised, DVD ROM or CD ROM media fail with the
                // not-writable message; any other text passes.
                string media = this.SelectedDVDDrive.Media.Trim();
                if (media.Equals("No Media Present", StringComparison.OrdinalIgnoreCase))
                {
                    this.ShowPageStatus(string.Format(StringsApi.ERR_DVD_NO_MEDIA, this.SelectedDVDDrive.Drive), string.Empty, State.Error);
                    return;
                }
                else if (media.Equals("Unknown/Unrecognizable Media", StringComparison.OrdinalIgnoreCase) ||
                        media.Equals("DVD ROM", StringComparison.OrdinalIgnoreCase) ||
                        media.Equals("CD ROM", StringComparison.OrdinalIgnoreCase))
                {
                    this.ShowPageStatus(string.Format(StringsApi.ERR_DVD_NO_WRITABLE_MEDIA, this.SelectedDVDDrive.Drive), string.Empty, State.Error);
                    return;
                }

            }

            if (this.IsCreateOnUSB)
            {
                if (this.SelectedUSBDrive == null || this.SelectedUSBDrive.DriveType == DriveType.Unknown)
                {
                    this.ShowPageStatus(StringsApi.ERR_DESTINATION_USB_NOTSELECTED, string.Empty, State.Error);
                    return;
                }

                // A FreeSpace value below 650 is rejected; the value is compared as the drive
                // reports it, with no unit conversion here.
                if (this.SelectedUSBDrive.FreeSpace < 650)
                {
                    this.ShowPageStatus(StringsApi.ERR_DESTINATION_USB_NOFREESPACE, string.Empty, State.Error);
                    return;
                }

                // Both paths get a trailing separator before comparing, so E: and E:\ match. If
                // the chosen drive letter is among RecoveryEnvironment.AttachedSRDs, the user must
                // confirm continuing, with No as the default.
                if (RecoveryEnvironment.AttachedSRDs.Any(srdPath => PathHelper.GetPathWithTrailingSeparator(srdPath).Equals(PathHelper.GetPathWithTrailingSeparator(this.SelectedUSBDrive.DriveLetter), StringComparison.CurrentCultureIgnoreCase)))
                {
                    SymMessageBoxDialogResult selectedResult = SymMessageBox.Show(this.Title, StringsApi.ID_DESTINATION_SRD_OVERWRITE,
                                                            StringsApi.QUES_CONTINUE, SymMessageBoxButtons.YesNo, SymMessageBoxDefaultButton.Button2, SymMessageBoxIcon.Warning);
                    if (SymMessageBoxDialogResult.Yes != selectedResult)
                    {
                        this.ShowPageStatus(StringsApi.ERR_DESTINATION_HAS_SRD, string.Empty, State.Error);
                        return;                        
                    }
                }
            }

            if (this.IsCreateISO)
            {
                if (!this.ValdiateISOSource())
                {
                    return;
                }
            }

            // Runs after the USB checks, so when USB output is chosen a real drive is selected by
            // the time its file system is read.
            if (!this.IsDiskLableValid)
            {
                return;
            }

            // A passing validation resets the page state to None before the settings are written.
            this.PageState = State.None;

            //update the settings.
            this.CurrentRecoveryEnvironmentSettings.Platform = this._recoveryDiskPlatform;

            this.CurrentRecoveryEnvironmentSettings.DiskLabel = this.DiskLabel;

            this.CurrentRecoveryEnvironmentSettings.IsCreateOnDVD = this.IsCreateOnDVD;
            this.CurrentRecoveryEnvironmentSettings.SelectedDVDDrive = this.SelectedDVDDrive;

            this.CurrentRecoveryEnvironmentSettings.IsCreateOnUSB = this.IsCreateOnUSB;
            this.CurrentRecoveryEnvironmentSettings.SelectedUSBDrive = this.SelectedUSBDrive;
            
            this.CurrentRecoveryEnvironmentSettings.IsCreateISO = this.IsCreateISO;
            // ISO paths are stored only when ISO output is on; otherwise the settings keep their
            // previous values.
            if (this.IsCreateISO)
            {
                this.CurrentRecoveryEnvironmentSettings.X86ISOFilePath = this.X86ISOFilePath;

                this.CurrentRecoveryEnvironmentSettings.X64ISOFilePath = this.X64ISOFilePath;
            }
        }

        /// <summary>
        /// The generic "2K3FEATUREPACK" help ID is replaced by the one for the current operation
        /// mode; every other ID is passed through unchanged.
        /// </summary>
        protected override void InfoCommandHandler(string helpID)
        {
            ChmContentNavigator.Instance.Navigate(string.Equals("2K3FEATUREPACK", helpID, StringComparison.OrdinalIgnoreCase) ? (this.OperationMode == SreSupportedOperations.SRDMEDIA_LOR ? "2K3FEATUREPACK_LOR" : "2K3FEATUREPACK_CUSTOMIZE") : helpID);
        }
        #endregion

        #region Summary
        /// <summary>
        /// Rebuilt on each read from the saved settings, so drive names and paths reflect the last
        /// successful Validate, while the output flags are read from this page. One detail line is
        /// added per chosen output after the disk label; ISO lines follow the saved platform, with
        /// two lines for multi-platform.
        /// </summary>
        public override PageSummary PageSummary
        {
            get
            {
                if (this._summaryDetails == null)
                {
                    this._summaryDetails = new List<string>();
                }
                else
                {
                    this._summaryDetails.Clear();
                }

                this._summaryDetails.Add(string.Format(StringsApi.ID_SUMMARY_DTL_DISK_LABEL, CurrentRecoveryEnvironmentSettings.DiskLabel));

                if (this.IsCreateOnDVD)
                {
                    this._summaryDetails.Add(string.Format(StringsApi.ID_SUMMARY_DTL_DVD_DESTINATION, CurrentRecoveryEnvironmentSettings.SelectedDVDDrive.Drive));
                }

                if (this.IsCreateOnUSB)
                {
                    this._summaryDetails.Add(string.Format(StringsApi.ID_SUMMARY_DTL_USB_DESTINATION, CurrentRecoveryEnvironmentSettings.SelectedUSBDrive.Drive));
                }

                if (this.IsCreateISO)
                {
                    if (CurrentRecoveryEnvironmentSettings.IsMultiPlatform)
                    {
                        this._summaryDetails.Add(string.Format(StringsApi.ID_SUMMARY_DTL_ISO_32BIT, CurrentRecoveryEnvironmentSettings.X86ISOFilePath));
                        this._summaryDetails.Add(string.Format(StringsApi.ID_SUMMARY_DTL_ISO_64BIT, CurrentRecoveryEnvironmentSettings.X64ISOFilePath));
                    }
                    else
                    {
                        // For a single platform at most one bit is set, so at most one of these
                        // two lines is added.
                        if ((CurrentRecoveryEnvironmentSettings.Platform & Platform.X86) == Platform.X86)
                        {
                            this._summaryDetails.Add(string.Format(StringsApi.ID_SUMMARY_DTL_ISO_DESTINATION, CurrentRecoveryEnvironmentSettings.X86ISOFilePath));
                        }

                        if ((CurrentRecoveryEnvironmentSettings.Platform & Platform.X64) == Platform.X64)
                        {
                            this._summaryDetails.Add(string.Format(StringsApi.ID_SUMMARY_DTL_ISO_DESTINATION, CurrentRecoveryEnvironmentSettings.X64ISOFilePath));
                        }
                    }
                }

                // The summary object with its single header item is created once; later reads only
                // replace its detail array.
                if (this.CurrentPageSummary == null)
                {
                    this.CurrentPageSummary = new PageSummary(new SummaryItem[] { new SummaryItem(StringsApi.ID_SUMMARY_HDR_DESTINATION, new string[] { }) });
                }

                this.CurrentPageSummary.SummaryItems[0].SummaryDetails = this._summaryDetails.ToArray();
                
                return this.CurrentPageSummary;
            }
        }
        #endregion
    }
}
