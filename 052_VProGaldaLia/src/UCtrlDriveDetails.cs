/*
 * Displays the combined properties of one or more selected volumes in a details panel. Setting
 * Volumes stores the array and calls ShowProperties, which also runs on Load. ShowProperties moves
 * itself onto the UI thread and queries disk space for each volume through VProUtils.GetDiskSpace,
 * using whatever connection is stored at that moment. It folds the results into a temporary
 * VolumeClass whose sizes are summed and whose mount points are joined with commas. Those totals
 * feed the captions and the allocation chart. The last image date, the image location and the
 * encryption note are filled in only when exactly one volume is selected.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using VPro;
using VProObj;
using VPro.Resources;
using VPro.GaldaLia;
using UI.Controls;
using UI;

namespace VPro.GaldaLia
{
    /// UCtrlDriveDetails: Shows volume properties for multiple volumes as if it was one volume.
    ///                    If multiple volumes have been selected, the total space is the
    ///                    sum of the volume's space and the file system is set to "Multiple"
    ///                    if the file systems differ.
    ///                    If there is more than one volume selected the Last Image Timestamp
    ///                    and Last Image Location will not be displayed.
    public class UCtrlDriveDetails : SymUserControl
    {
        /// <summary>
        /// Selected volumes. When this is null, ShowProperties leaves every value at its empty
        /// default and the chart size at zero.
        /// </summary>
        private VProObj.Volume[] m_arrayVolumes = null;
        /// <summary>
        /// Passed to each disk space query. It can only be set and is read nowhere else, so it must
        /// be assigned before Volumes for the first display to use it.
        /// </summary>
        private VProConnection m_Connection = null;

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Panel m_panelProperties;
        private System.Windows.Forms.Label m_labelLastImageDate;
        private System.Windows.Forms.Label m_labelFileSystem;
        private AutoFitLabel m_labelLastImageLocation;
        private UCtrlVolAllocationChart m_volumeChart;
        private System.Windows.Forms.ToolStrip m_tsDrives;
        private System.Windows.Forms.ToolStripLabel m_lblDrivesDetailsTitle;
        private System.Windows.Forms.Label m_labelLastImageLocationValue;
        private System.Windows.Forms.Label m_labelLastImageDateValue;
        private System.Windows.Forms.ToolTip toolTip_UCtrlDriveDetails;
        private AutoFitLabel m_labelVolume;

        public UCtrlDriveDetails()
        {
            InitializeComponent();

            // Initialize static strings in the UI
            m_lblDrivesDetailsTitle.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, System.Drawing.FontStyle.Bold);
            m_panelProperties.AutoScroll = false;
            LoadStrings();
        }

        //---------------------------------------------------------------------
        // LocalizeText()
        //---------------------------------------------------------------------
        public override void LocalizeText()
        {
        }

        //---------------------------------------------------------------------
        // LoadStrings()
        //---------------------------------------------------------------------
        private void LoadStrings()
        {
            m_lblDrivesDetailsTitle.Text         = StringTable.GetString("HEADER_DETAILS");
            // Formatting with an empty argument shows the caption alone until ShowProperties
            // refills it with a value.
            m_labelVolume.Text                   = StringTable.Format("LABEL_VOLUMEPROPERTY_VOLUME", "");
            m_labelFileSystem.Text               = StringTable.Format("LABEL_VOLUMEPROPERTY_FILESYSTEM", "");
            m_labelLastImageDate.Text            = StringTable.Format("LABEL_VOLUMEPROPERTY_LASTIMAGEDATE", "");
            m_labelLastImageLocation.Text        = "";
        }

        //---------------------------------------------------------------------
        // Volumes
        //---------------------------------------------------------------------
        public VProObj.Volume[] Volumes
        {
            get
            {
                return m_arrayVolumes;
            }
            set
            {
                // Only the reference is stored. Later changes to the array's elements are shown
                // only on the next assignment or on Load.
                m_arrayVolumes = value;
                ShowProperties();
            }
        }

        //---------------------------------------------------------------------
        // Connection
        //---------------------------------------------------------------------
        public VProConnection Connection
        {
            set
            {
                m_Connection = value;
            }
        }

        //---------------------------------------------------------------------
        // ShowProperties()
        //---------------------------------------------------------------------
        private void ShowProperties()
        {
            // The setter may be called from another thread. BeginInvoke queues this same method on
            // the UI thread and returns without waiting, so the display updates asynchronously.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(ShowProperties));
                return;
            }

            string     strMountPoint   = "";
            string     strFileSystem   = "";
            string     strMountPoints  = "";
            ulong      ulVolumeSize    = 0;
            ulong      ulVolumeFree    = 0;
            string     strDateText     = "";
            string     strLocationText = "";

            try
            {
                // This is paired with ResumeLayout in the finally block, so layout is resumed even
                // when an error message is shown.
                SuspendLayout();

                if (m_arrayVolumes != null)
                {
                    // If there are multiple volumes selected, we need to add up the sizes
                    // of the volumes to get the total size.  We also set the drive format to 
                    // "Multiple" if the formats are different and we clear the last image and
                    // last image date as those fields don't make sense for multiple drives.
                    ulong ulFreeSpaceTemp = 0;
                    ulong ulVolumeSizeTemp = 0;

                    // Save the OS level space info into a temporary volume to work with
                    VProUtils.GetDiskSpace(m_Connection, (m_arrayVolumes)[0], out ulFreeSpaceTemp, out ulVolumeSizeTemp);
                    // The first volume seeds the totals. For example, volumes of 100 and 50 bytes
                    // with 40 and 10 free end up with Size 150 and FreeSpace 50, and mount points
                    // "C:" and "D:" become "C:, D:".
                    VProObj.Volume volumeTemp = new VProObj.VolumeClass();
                    volumeTemp.Size = ulVolumeSizeTemp;
                    volumeTemp.FreeSpace = ulFreeSpaceTemp;
                    volumeTemp.MountPoint = m_arrayVolumes[0].MountPoint;
                    volumeTemp.FileSystem = m_arrayVolumes[0].FileSystem;
                    volumeTemp.FileSystemId = m_arrayVolumes[0].FileSystemId;

                    // Add sizes for the additional volumes
                    for (int i = 1; i < m_arrayVolumes.Length; i++)
                    {
                        // Space figures come from the OS query rather than from each volume
                        // object's own Size and FreeSpace.
                        VProUtils.GetDiskSpace(m_Connection, (m_arrayVolumes)[i], out ulFreeSpaceTemp, out ulVolumeSizeTemp);
                        volumeTemp.Size = volumeTemp.Size + ulVolumeSizeTemp;
                        volumeTemp.FreeSpace = volumeTemp.FreeSpace + ulFreeSpaceTemp;
                        volumeTemp.MountPoint = volumeTemp.MountPoint + ", " + m_arrayVolumes[i].MountPoint;
                        // Each volume is compared with the running value, not with the first
                        // volume. After the first mismatch the name stays the localized multiple
                        // text, and FileSystemId is set to 0 alongside it.
                        if (m_arrayVolumes[i].FileSystem != volumeTemp.FileSystem)
                        {
                            volumeTemp.FileSystem = StringTable.GetString("FILE_SYSTEM_MULTIPLE");
                            volumeTemp.FileSystemId = 0;
                        }
                    }

                    // Set the UI components from the temp volume
                    strMountPoints  = volumeTemp.MountPoint;
                    ulVolumeSize    = volumeTemp.Size;
                    ulVolumeFree    = volumeTemp.FreeSpace;
                    strMountPoint   = volumeTemp.MountPoint;
                    strFileSystem   = volumeTemp.FileSystem;

                    // Image details and the encryption note are filled only for a single volume.
                    // With several volumes they stay empty.
                    if (m_arrayVolumes.Length == 1)
                    {
                        // Display backup image info information
                        VProObj.Image RecentImage = m_arrayVolumes[0].LastImage;
                        // A volume without an image shows the localized none text as its date and
                        // an empty location. Otherwise the timestamp is converted to local time
                        // before it is formatted.
                        strDateText = RecentImage == null
                            ? StringTable.GetString("CBX_CONSOLIDATE_NONE")
                            : RecentImage.Timestamp.ToLocalTime().ToString();
                        strLocationText = RecentImage == null ? "" : RecentImage.DisplayFilename;

                        try
                        {
                            // The cast throws when the volume does not implement IVolume3. The
                            // empty catch keeps that from reaching the outer handler, so the rest
                            // of the display still fills in.
                            if (((IVolume3)m_arrayVolumes[0]).FileSystemEncrypted)
                            {
                                strFileSystem = strFileSystem + "  (" + StringTable.GetString("MSG_ENCRYPTED") + ")";
                            }
                        }
                        catch { } // Nothing to do
                    }
                }
            }
            catch (Exception exc)
            {
                // Any failure is reported in a message box. This includes an empty array, where
                // index 0 throws. The finally block still writes whatever strings were gathered,
                // or their empty defaults.
                Result result = new Result("ERR_VOLUME_PROPERTIES");
                VProUtils.ShowErrorMessage(Handle, StringTable.GetString("TITLE_ERROR"), result, exc.Message,
                    VProUtils.MessageFlags.Error);
            }
            finally
            {
                // Layout has changed, update column 2
                m_labelVolume.Text = StringTable.Format("LABEL_VOLUMEPROPERTY_VOLUME", strMountPoint);
                // These assignments run even after an error, so the labels and chart never keep
                // values from a previous selection.
                m_labelFileSystem.Text = StringTable.Format("LABEL_VOLUMEPROPERTY_FILESYSTEM", strFileSystem);
                m_volumeChart.MountPoint = strMountPoints;
                m_volumeChart.VolumeSize = ulVolumeSize;
                m_volumeChart.VolumeFreeSpace = ulVolumeFree;
                
                // The aligner places each value label in a second column beside its caption. Every
                // pair must be added before LayoutColumn2 runs.
                ControlAligner ctrlAligner = new ControlAligner();

                m_labelLastImageDate.Text = StringTable.Format("LABEL_VOLUMEPROPERTY_LASTIMAGEDATE", "");
                m_labelLastImageDateValue.Text = strDateText;
                ctrlAligner.AddControls(m_labelLastImageDate, m_labelLastImageDateValue);
                m_labelLastImageLocation.Text = "";
                m_labelLastImageLocationValue.Text = strLocationText;
                ctrlAligner.AddControls(m_labelLastImageLocation, m_labelLastImageLocationValue);
                ctrlAligner.LayoutColumn2();
                // This re-enables layout for the control without forcing an immediate pass over
                // pending changes.
                ResumeLayout(false);
            }
        }

        //---------------------------------------------------------------------
        // Event Handlers
        //---------------------------------------------------------------------
        private void UCtrlDriveDetails_Load(object sender, EventArgs e)
        {
            // Refreshes on Load so that volumes assigned before the control appeared are
            // displayed.
            ShowProperties();
        }

        private void m_labelLastImageLocationValue_MouseHover(object sender, EventArgs e)
        {
            // The value labels use AutoEllipsis, so showing the full text as a tooltip lets a
            // truncated path be read.
            toolTip_UCtrlDriveDetails.SetToolTip(m_labelLastImageLocationValue, m_labelLastImageLocationValue.Text);
        }

        private void m_labelLastImageDateValue_MouseHover(object sender, EventArgs e)
        {
            toolTip_UCtrlDriveDetails.SetToolTip(m_labelLastImageDateValue, m_labelLastImageDateValue.Text);
        }

        //---------------------------------------------------------------------
        // Dispose()
        //---------------------------------------------------------------------
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        //---------------------------------------------------------------------
        // InitializeComponent()
        //---------------------------------------------------------------------
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlDriveDetails));
            this.m_panelProperties = new System.Windows.Forms.Panel();
            this.m_labelLastImageDateValue = new System.Windows.Forms.Label();
            this.m_labelLastImageDate = new System.Windows.Forms.Label();
            this.m_labelFileSystem = new System.Windows.Forms.Label();
            this.m_labelLastImageLocationValue = new System.Windows.Forms.Label();
            this.m_tsDrives = new System.Windows.Forms.ToolStrip();
            this.m_lblDrivesDetailsTitle = new System.Windows.Forms.ToolStripLabel();
            this.toolTip_UCtrlDriveDetails = new System.Windows.Forms.ToolTip(this.components);
            this.m_labelVolume = new AutoFitLabel();
            this.m_volumeChart = new UCtrlVolAllocationChart();
            this.m_labelLastImageLocation = new AutoFitLabel();
            this.m_panelProperties.SuspendLayout();
            this.m_tsDrives.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_panelProperties
            // 
            resources.ApplyResources(this.m_panelProperties, "m_panelProperties");
            this.m_panelProperties.Controls.Add(this.m_labelVolume);
            this.m_panelProperties.Controls.Add(this.m_labelLastImageDateValue);
            this.m_panelProperties.Controls.Add(this.m_volumeChart);
            this.m_panelProperties.Controls.Add(this.m_labelLastImageDate);
            this.m_panelProperties.Controls.Add(this.m_labelFileSystem);
            this.m_panelProperties.Controls.Add(this.m_labelLastImageLocation);
            this.m_panelProperties.Controls.Add(this.m_labelLastImageLocationValue);
            this.m_panelProperties.Name = "m_panelProperties";
            // 
            // m_labelLastImageDateValue
            // 
            resources.ApplyResources(this.m_labelLastImageDateValue, "m_labelLastImageDateValue");
            this.m_labelLastImageDateValue.AutoEllipsis = true;
            this.m_labelLastImageDateValue.Name = "m_labelLastImageDateValue";
            this.m_labelLastImageDateValue.MouseHover += new System.EventHandler(this.m_labelLastImageDateValue_MouseHover);
            // 
            // m_labelLastImageDate
            // 
            resources.ApplyResources(this.m_labelLastImageDate, "m_labelLastImageDate");
            this.m_labelLastImageDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelLastImageDate.Name = "m_labelLastImageDate";
            // 
            // m_labelFileSystem
            // 
            resources.ApplyResources(this.m_labelFileSystem, "m_labelFileSystem");
            this.m_labelFileSystem.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelFileSystem.Name = "m_labelFileSystem";
            // 
            // m_labelLastImageLocationValue
            // 
            resources.ApplyResources(this.m_labelLastImageLocationValue, "m_labelLastImageLocationValue");
            this.m_labelLastImageLocationValue.AutoEllipsis = true;
            this.m_labelLastImageLocationValue.Name = "m_labelLastImageLocationValue";
            this.m_labelLastImageLocationValue.MouseHover += new System.EventHandler(this.m_labelLastImageLocationValue_MouseHover);
            // 
            // m_tsDrives
            // 
            this.m_tsDrives.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsDrives.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblDrivesDetailsTitle});
            resources.ApplyResources(this.m_tsDrives, "m_tsDrives");
            this.m_tsDrives.Name = "m_tsDrives";
            // 
            // m_lblDrivesDetailsTitle
            // 
            resources.ApplyResources(this.m_lblDrivesDetailsTitle, "m_lblDrivesDetailsTitle");
            this.m_lblDrivesDetailsTitle.Name = "m_lblDrivesDetailsTitle";
            // 
            // m_labelVolume
            // 
            this.m_labelVolume.AlignStyle = AutoFitLabel.AlignStyles.Left;
            this.m_labelVolume.EllipisStyle = AutoFitLabel.EllipisStyles.End;
            this.m_labelVolume.FlatStyle = System.Windows.Forms.FlatStyle.System;
            resources.ApplyResources(this.m_labelVolume, "m_labelVolume");
            this.m_labelVolume.Name = "m_labelVolume";
            this.m_labelVolume.UseMnemonic = false;
            // 
            // m_volumeChart
            // 
            resources.ApplyResources(this.m_volumeChart, "m_volumeChart");
            this.m_volumeChart.FreeSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(209)))), ((int)(((byte)(113)))));
            this.m_volumeChart.FreeSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(233)))), ((int)(((byte)(146)))), ((int)(((byte)(72)))));
            this.m_volumeChart.MountPoint = "Drive New Volume (D:)";
            this.m_volumeChart.Name = "m_volumeChart";
            this.m_volumeChart.TabStop = false;
            this.m_volumeChart.UsedSpaceColor = System.Drawing.Color.FromArgb(((int)(((byte)(125)))), ((int)(((byte)(186)))), ((int)(((byte)(254)))));
            this.m_volumeChart.UsedSpaceShadowColor = System.Drawing.Color.FromArgb(((int)(((byte)(102)))), ((int)(((byte)(155)))), ((int)(((byte)(223)))));
            this.m_volumeChart.VolumeFreeSpace = ((ulong)(0ul));
            this.m_volumeChart.VolumeSize = ((ulong)(0ul));
            // 
            // m_labelLastImageLocation
            // 
            this.m_labelLastImageLocation.AlignStyle = AutoFitLabel.AlignStyles.Left;
            resources.ApplyResources(this.m_labelLastImageLocation, "m_labelLastImageLocation");
            this.m_labelLastImageLocation.EllipisStyle = AutoFitLabel.EllipisStyles.Path;
            this.m_labelLastImageLocation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.m_labelLastImageLocation.Name = "m_labelLastImageLocation";
            this.m_labelLastImageLocation.UseMnemonic = false;
            // 
            // UCtrlDriveDetails
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_tsDrives);
            this.Controls.Add(this.m_panelProperties);
            resources.ApplyResources(this, "$this");
            this.Name = "UCtrlDriveDetails";
            this.Load += new System.EventHandler(this.UCtrlDriveDetails_Load);
            this.m_panelProperties.ResumeLayout(false);
            this.m_panelProperties.PerformLayout();
            this.m_tsDrives.ResumeLayout(false);
            this.m_tsDrives.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
