/*
 * A Windows Forms dialog that shows the properties of one FileEntry or a group of them, filling
 * its labels from each entry's full name, size and dates. The constructor builds the controls and
 * then localizes the button text, after which callers pick one DisplayDialog overload, which fills
 * the labels and shows the form modally. File type text comes from the shell through
 * SHGetFileInfo, icons come from IconImageList, and sizes go through FormatSize. Both overloads
 * split FullName at its first backslash: the part before it is shown as the server and the part
 * after it supplies the location.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.Runtime.InteropServices;
using System.Security.Permissions;
using System.Windows.Forms;
using MIBELIX.MessageObjectProcessor;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// Used for showing the files properties
    /// </summary>
    public class FileProperties : Form
    {
        #region Private Members
        /// <summary>
        /// Passed as the attribute value together with SHGFI_USEFILEATTRIBUTES, so the shell
        /// describes the name as an ordinary file and works from the name rather than reading
        /// anything on disk.
        /// </summary>
        private const int FILE_ATTRIBUTE_NORMAL = 0x80;  // Normal file. 

        private IContainer components;
        private TabControl generalTabControl;
        private TabPage generalTabPage;
        private TextBox multipleTypesTextBox;
        private PictureBox fileIconPictureBox;
        private PictureBox separator1PictureBox;
        private Label serverTitleLabel;
        private Label accessedTitleLabel;
        private Label modifiedTitleLabel;
        private Label createdTitleLabel;
        private Label fileSizeLabel;
        private Label fileLocationLabel;
        private Label typeOfFileLabel;
        private PictureBox separator2PictureBox;
        private PictureBox separator3PictureBox;
        private Label serverLabel;
        private Label modifiedLabel;
        private Label accessedLabel;
        private Label createdLabel;
        private Label sizeLabel;
        private Label locationLabel;
        private Label typeLabel;
        private Label multipleTypesLabel;
        private UI.Controls.SymButton okButton;
        #endregion

        #region Native Methods
        /// <summary>
        /// With CharSet.Ansi and no ExactSpelling, the runtime binds to the ANSI form of the
        /// export, which matches the ANSI marshaling of the string fields in SHFILEINFO.
        /// </summary>
        [DllImport("shell32.dll", EntryPoint = "SHGetFileInfo", CharSet = CharSet.Ansi)]
        internal static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes,
            ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        /// <summary>
        /// Field order and the fixed buffer sizes of 260 and 80 characters must match the native
        /// structure, because its marshaled size is passed to the call as cbFileInfo.
        /// </summary>
        internal struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        /// <summary>
        /// Bit flags combined into uFlags; GetFileType uses only SHGFI_TYPENAME and
        /// SHGFI_USEFILEATTRIBUTES.
        /// </summary>
        internal enum SHGFI : int
        {
            SHGFI_ICON = 0x100,
            SHGFI_DISPLAYNAME = 0x200,
            SHGFI_TYPENAME = 0x400,
            SHGFI_ATTRIBUTES = 0x800,
            SHGFI_ICONLOCATION = 0x1000,
            SHGFI_EXETYPE = 0x2000,
            SHGFI_SYSICONINDEX = 0x4000,
            SHGFI_LINKOVERLAY = 0x8000,
            SHGFI_SELECTED = 0x10000,
            SHGFI_ATTR_SPECIFIED = 0x20000,
            SHGFI_LARGEICON = 0x0,
            SHGFI_SMALLICON = 0x1,
            SHGFI_OPENICON = 0x2,
            SHGFI_SHELLICONSIZE = 0x4,
            SHGFI_PIDL = 0x8,
            SHGFI_USEFILEATTRIBUTES = 0x10,
            SHGFI_ADDOVERLAYS = 0x20,
            SHGFI_OVERLAYINDEX = 0x40
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Class Constructor
        /// </summary>
        public FileProperties()
        {
            this.InitializeComponent();

            // Must follow InitializeComponent, because okButton does not exist until then.
            this.Localize();
        }
        #endregion

        #region PrivateMethods 
        private void Localize()
        {
            this.okButton.Text = Properties.Resources.OKText;
        }

        /// <summary>
        /// Get File Type
        /// </summary>
        /// <param name="path"> Path of the file</param>
        /// <returns>File type name</returns>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        private string GetFileType(string path)
        {
            // Any exception is turned into an "ERROR: " string, so the message appears in the type
            // label instead of escaping from DisplayDialog.
            try
            {
                SHFILEINFO shInfo = new SHFILEINFO();

                SHGFI flags;

                flags = SHGFI.SHGFI_TYPENAME | SHGFI.SHGFI_USEFILEATTRIBUTES;

                uint attributes = (uint)FILE_ATTRIBUTE_NORMAL;

                // The return value is not checked; the method returns whatever type description
                // the call left in szTypeName.
                SHGetFileInfo(path, attributes,
                                        ref shInfo, (uint)Marshal.SizeOf(shInfo), (uint)flags);

                // szTypeName contains file type description
                return shInfo.szTypeName;
            }
            catch (Exception ex)
            {
                return "ERROR: " + ex.Message;
            }
        }

        /// <summary>
        /// Format the size to be displayed in properties window
        /// </summary>
        /// <param name="lSize">size of the file</param>
        /// <returns>Formatted Size</returns>
        private static string FormatSize(long lSize)
        {
            // Chooses a unit from thresholds of 1024, 2^20 and 2^30 bytes. Example: 1536 bytes
            // gives 1536 / 1024 = 1 in SizeKB, which is then wrapped by SizeFormatted together
            // with "1,536". 500 bytes gives SizeBytes with "500", and 0 gives SizeKB with "0".
            string returnString = "";

            // A new NumberFormatInfo is culture-independent, so "n" always produces "," grouping
            // and a ".00" suffix for these whole numbers; the Replace calls rely on that exact
            // suffix.
            NumberFormatInfo nfi = new NumberFormatInfo();

            long lConverted = 0;

            if (lSize < 1024)
            {
                if (lSize == 0)
                {
                    returnString = string.Format(Properties.Resources.SizeKB, "0");
                }
                else
                {
                    returnString = string.Format(Properties.Resources.SizeBytes,
                        lSize.ToString("n", nfi).Replace(".00", ""));
                }
            }
            else if (lSize < 1048576)
            {
                // Integer division truncates, so 2047 bytes still shows as 1 in the KB unit.
                lConverted = lSize / 1024;
                returnString = string.Format(Properties.Resources.SizeKB,
                    lConverted.ToString("n", nfi).Replace(".00", ""));

                // Second pass: the unit string from the line above is combined with the exact byte
                // count.
                returnString = string.Format(Properties.Resources.SizeFormatted,
                    returnString, lSize.ToString("n", nfi).Replace(".00", ""));
            }
            else if (lSize < 1073741824)
            {
                lConverted = lSize / 1048576;
                returnString = string.Format(Properties.Resources.SizeMB,
                    lConverted.ToString("n", nfi).Replace(".00", ""));

                returnString = string.Format(Properties.Resources.SizeFormatted,
                    returnString, lSize.ToString("n", nfi).Replace(".00", ""));
            }
            else
            {
                lConverted = lSize / 1073741824;
                returnString = string.Format(Properties.Resources.SizeGB,
                    lConverted.ToString("n", nfi).Replace(".00", ""));

                returnString = string.Format(Properties.Resources.SizeFormatted,
                    returnString, lSize.ToString("n", nfi).Replace(".00", ""));
            }

            return returnString;
        }

        /// <summary>
        /// Format date time format string based on language culture
        /// </summary>
        /// <param name="suppliedDateTime">Date Time to be formatted</param>
        /// <returns>Formatted string</returns>
        private string FormatDateTime(DateTime suppliedDateTime)
        {
            // ToString uses the current culture. DateTime.MinValue is the value both FileEntry
            // constructors give the modified date, and it is shown as not available.
            string formattedString = suppliedDateTime.ToString();

            if (suppliedDateTime.Equals(DateTime.MinValue)) 
            {
                formattedString = Properties.Resources.DateTimeNotAvailable;
            }
            return formattedString;
        }
        #endregion 

        #region Public Methods
        /// <summary>
        /// Display the Dialog with multiple files
        /// </summary>
        /// <param name="entryList">List of Files</param>
        /// <returns>File Properties Dialog Box</returns>
        [SuppressMessage("Reliability", "CA2000:DisposeObjectsBeforeLosingScope",
            MessageId = "System.Drawing.Icon.#ctor(System.String)", Justification="Dispose not needed here")]
        public DialogResult DisplayDialog(List<FileEntry> entryList)
        {
            // Multi-file layout: the count label replaces the name text box.
            multipleTypesLabel.Visible = true;
            multipleTypesTextBox.Visible = false;

            string fileNames = string.Empty; 
            string fileType = string.Empty;
            bool multipleFileTypes = false;

            long SummedSize = 0;
            foreach (FileEntry fe in entryList)
            {
                // Each name gets a ", " separator; TrimEnd after the loop strips the trailing
                // separator.
                fileNames += SymbolicPath.GetFileName(fe.FullName) + ", ";

                // Get File Type
                string currentFileType;

                currentFileType = this.GetFileType(SymbolicPath.GetFileName(fe.FullName)); 

                // The first non-empty type becomes the reference; any later file with a different
                // type marks the group as mixed.
                if (String.IsNullOrEmpty(fileType))
                {
                    fileType = currentFileType;
                }
                else
                {
                    if (fileType != currentFileType)
                    {
                        multipleFileTypes = true;
                    }
                }

                SummedSize += fe.Size;
            }
        
            // Get rid of the extra spaces and comma at the end of the string
            fileNames = fileNames.TrimEnd(' ', ',');

            this.Text = string.Format(Properties.Resources.FileProperties, fileNames);

            // Precondition for the code below: entryList needs at least one entry, since
            // entryList[0] supplies the icon, type, location and server.
            multipleTypesLabel.Text = String.Format(Properties.Resources.FileCount, entryList.Count);
            
            // Update the Form
            if (multipleFileTypes == false)
            {
                // When the types are mixed, the icon set here is skipped and the designer's
                // MultipleTypes image remains.
                int iconIndex = IconImageList.Instance.ImgList.IconIndex(
                    SymbolicPath.GetFileName(entryList[0].FullName));          

                this.fileIconPictureBox.BackgroundImage =
                                        IconImageList.Instance.ImgList.Icon(iconIndex).ToBitmap();
            }
            
            if (multipleFileTypes == false)
            {
                this.typeLabel.Text = this.GetFileType(
                    SymbolicPath.GetFileName(entryList[0].FullName));
            }
            else 
            {
                this.typeLabel.Text = Properties.Resources.MultipleFileTypes;
            }

            // Drops the server part. With no backslash, IndexOf gives -1, so the Substring starts
            // at 0 and keeps the whole name.
            string fileName = entryList[0].FullName.Substring(
                entryList[0].FullName.IndexOf('\\') + 1);

            // Every ":\" is collapsed to ":", so a directory such as "C:\Docs" is shown as
            // "C:Docs".
            this.locationLabel.Text = SymbolicPath.GetDirectoryName(fileName).Replace(":\\", ":");

            // SummedSize is already a long, so the conversion passes the summed size through
            // unchanged.
            this.sizeLabel.Text = FormatSize(System.Convert.ToInt64(SummedSize));

            // Date fields are not shown for multiple files
            this.createdTitleLabel.Visible = false;
            // Dates of several files are not combined, so the date title and value labels are all
            // hidden.
            this.modifiedTitleLabel.Visible = false;
            this.accessedTitleLabel.Visible = false;
            this.createdLabel.Visible = false;
            this.modifiedLabel.Visible = false;
            this.accessedLabel.Visible = false;

            // The server row moves up into the created row's place to fill the gap left by the
            // hidden date rows.
            this.serverTitleLabel.Location = this.createdTitleLabel.Location;
            this.serverLabel.Location = this.createdLabel.Location;
            // Takes the text before the first backslash; FullName must contain one, since a length
            // of -1 makes Substring throw.
            this.serverLabel.Text = entryList[0].FullName.Substring(0, entryList[0].FullName.IndexOf('\\'));

            this.separator3PictureBox.Visible =false;

            // Blocks until the dialog closes; okButton has DialogResult.OK, so clicking it closes
            // the form with that result.
            return this.ShowDialog(this.ParentForm); 
        }


        /// <summary>
        /// Display the Dialog with the file entry
        /// </summary>
        /// <param name="entry">FileEntry</param>
        /// <returns>File Properties Dialog Box</returns>
        public DialogResult DisplayDialog(FileEntry entry)
        {
            // Single-file layout: the name goes in the text box and the count label is hidden.
            multipleTypesLabel.Visible = false;
            multipleTypesTextBox.BackColor = Color.White;
            multipleTypesTextBox.Text = SymbolicPath.GetFileName(entry.FullName);
            this.Text = string.Format(
                Properties.Resources.FileProperties,
                multipleTypesTextBox.Text);

            // Update the Form
            int iconIndex = IconImageList.Instance.ImgList.IconIndex(
                SymbolicPath.GetFileName(entry.FullName));          

            this.fileIconPictureBox.BackgroundImage =
                                     IconImageList.Instance.ImgList.Icon(iconIndex).ToBitmap();

            this.typeLabel.Text = GetFileType(
                SymbolicPath.GetFileName(entry.FullName));

            string fileName = entry.FullName.Substring(
                entry.FullName.IndexOf('\\') + 1);
            this.locationLabel.Text = SymbolicPath.GetDirectoryName(fileName).Replace(":\\", ":");

            // Uses the entry's own Size, which both FileEntry constructors start at 0.
            sizeLabel.Text = FormatSize(System.Convert.ToInt64(entry.Size));

            // Date Fields
            this.createdLabel.Text = FormatDateTime(entry.CreateDate);
            this.modifiedLabel.Text = FormatDateTime(entry.LastModifiedDate);
            this.accessedLabel.Text = FormatDateTime(entry.LastAccessedDate);

            // Same split as the multi-file overload: FullName must contain a backslash, or
            // Substring throws.
            this.serverLabel.Text = entry.FullName.Substring(0, entry.FullName.IndexOf('\\'));

            return this.ShowDialog(this.ParentForm); 
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">Flag to dispose</param>
        [SuppressMessage("Microsoft.Usage", "CA1816:CallGCSuppressFinalizeCorrectly", 
            Justification="Finalize is not used")]
        protected override void Dispose(bool disposing)
        {
            // components can be null, so it is disposed only when set, and only on an explicit
            // dispose.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(FileProperties));
            this.generalTabControl = new TabControl();
            this.generalTabPage = new TabPage();
            this.multipleTypesLabel = new Label();
            this.serverLabel = new Label();
            this.modifiedLabel = new Label();
            this.accessedLabel = new Label();
            this.createdLabel = new Label();
            this.sizeLabel = new Label();
            this.locationLabel = new Label();
            this.typeLabel = new Label();
            this.separator2PictureBox = new PictureBox();
            this.separator3PictureBox = new PictureBox();
            this.separator1PictureBox = new PictureBox();
            this.serverTitleLabel = new Label();
            this.accessedTitleLabel = new Label();
            this.modifiedTitleLabel = new Label();
            this.createdTitleLabel = new Label();
            this.fileSizeLabel = new Label();
            this.fileLocationLabel = new Label();
            this.typeOfFileLabel = new Label();
            this.multipleTypesTextBox = new TextBox();
            this.fileIconPictureBox = new PictureBox();
            this.okButton = new UI.Controls.SymButton();
            this.generalTabControl.SuspendLayout();
            this.generalTabPage.SuspendLayout();
            ((ISupportInitialize)(this.separator2PictureBox)).BeginInit();
            ((ISupportInitialize)(this.separator3PictureBox)).BeginInit();
            ((ISupportInitialize)(this.separator1PictureBox)).BeginInit();
            ((ISupportInitialize)(this.fileIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // generalTabControl
            // 
            resources.ApplyResources(this.generalTabControl, "generalTabControl");
            this.generalTabControl.Controls.Add(this.generalTabPage);
            this.generalTabControl.Name = "generalTabControl";
            this.generalTabControl.SelectedIndex = 0;
            // 
            // generalTabPage
            // 
            this.generalTabPage.BackColor = Color.White;
            this.generalTabPage.Controls.Add(this.multipleTypesLabel);
            this.generalTabPage.Controls.Add(this.serverLabel);
            this.generalTabPage.Controls.Add(this.modifiedLabel);
            this.generalTabPage.Controls.Add(this.accessedLabel);
            this.generalTabPage.Controls.Add(this.createdLabel);
            this.generalTabPage.Controls.Add(this.sizeLabel);
            this.generalTabPage.Controls.Add(this.locationLabel);
            this.generalTabPage.Controls.Add(this.typeLabel);
            this.generalTabPage.Controls.Add(this.separator2PictureBox);
            this.generalTabPage.Controls.Add(this.separator3PictureBox);
            this.generalTabPage.Controls.Add(this.separator1PictureBox);
            this.generalTabPage.Controls.Add(this.serverTitleLabel);
            this.generalTabPage.Controls.Add(this.accessedTitleLabel);
            this.generalTabPage.Controls.Add(this.modifiedTitleLabel);
            this.generalTabPage.Controls.Add(this.createdTitleLabel);
            this.generalTabPage.Controls.Add(this.fileSizeLabel);
            this.generalTabPage.Controls.Add(this.fileLocationLabel);
            this.generalTabPage.Controls.Add(this.typeOfFileLabel);
            this.generalTabPage.Controls.Add(this.multipleTypesTextBox);
            this.generalTabPage.Controls.Add(this.fileIconPictureBox);
            resources.ApplyResources(this.generalTabPage, "generalTabPage");
            this.generalTabPage.Name = "generalTabPage";
            // 
            // multipleTypesLabel
            // 
            resources.ApplyResources(this.multipleTypesLabel, "multipleTypesLabel");
            this.multipleTypesLabel.Name = "multipleTypesLabel";
            // 
            // serverLabel
            // 
            resources.ApplyResources(this.serverLabel, "serverLabel");
            this.serverLabel.AutoEllipsis = true;
            this.serverLabel.Name = "serverLabel";
            // 
            // modifiedLabel
            // 
            resources.ApplyResources(this.modifiedLabel, "modifiedLabel");
            this.modifiedLabel.AutoEllipsis = true;
            this.modifiedLabel.Name = "modifiedLabel";
            // 
            // accessedLabel
            // 
            resources.ApplyResources(this.accessedLabel, "accessedLabel");
            this.accessedLabel.AutoEllipsis = true;
            this.accessedLabel.Name = "accessedLabel";
            // 
            // createdLabel
            // 
            resources.ApplyResources(this.createdLabel, "createdLabel");
            this.createdLabel.AutoEllipsis = true;
            this.createdLabel.Name = "createdLabel";
            // 
            // sizeLabel
            // 
            resources.ApplyResources(this.sizeLabel, "sizeLabel");
            this.sizeLabel.AutoEllipsis = true;
            this.sizeLabel.Name = "sizeLabel";
            // 
            // locationLabel
            // 
            resources.ApplyResources(this.locationLabel, "locationLabel");
            this.locationLabel.AutoEllipsis = true;
            this.locationLabel.Name = "locationLabel";
            // 
            // typeLabel
            // 
            resources.ApplyResources(this.typeLabel, "typeLabel");
            this.typeLabel.AutoEllipsis = true;
            this.typeLabel.Name = "typeLabel";
            // 
            // separator2PictureBox
            // 
            resources.ApplyResources(this.separator2PictureBox, "separator2PictureBox");
            this.separator2PictureBox.BackgroundImage = Properties.Resources.SeperatorBar;
            this.separator2PictureBox.Name = "separator2PictureBox";
            this.separator2PictureBox.TabStop = false;
            // 
            // separator3PictureBox
            // 
            resources.ApplyResources(this.separator3PictureBox, "separator3PictureBox");
            this.separator3PictureBox.BackgroundImage = Properties.Resources.SeperatorBar;
            this.separator3PictureBox.Name = "separator3PictureBox";
            this.separator3PictureBox.TabStop = false;
            // 
            // separator1PictureBox
            // 
            resources.ApplyResources(this.separator1PictureBox, "separator1PictureBox");
            this.separator1PictureBox.BackgroundImage = Properties.Resources.SeperatorBar;
            this.separator1PictureBox.Name = "separator1PictureBox";
            this.separator1PictureBox.TabStop = false;
            // 
            // serverTitleLabel
            // 
            resources.ApplyResources(this.serverTitleLabel, "serverTitleLabel");
            this.serverTitleLabel.Name = "serverTitleLabel";
            // 
            // accessedTitleLabel
            // 
            resources.ApplyResources(this.accessedTitleLabel, "accessedTitleLabel");
            this.accessedTitleLabel.Name = "accessedTitleLabel";
            // 
            // modifiedTitleLabel
            // 
            resources.ApplyResources(this.modifiedTitleLabel, "modifiedTitleLabel");
            this.modifiedTitleLabel.Name = "modifiedTitleLabel";
            // 
            // createdTitleLabel
            // 
            resources.ApplyResources(this.createdTitleLabel, "createdTitleLabel");
            this.createdTitleLabel.Name = "createdTitleLabel";
            // 
            // fileSizeLabel
            // 
            resources.ApplyResources(this.fileSizeLabel, "fileSizeLabel");
            this.fileSizeLabel.Name = "fileSizeLabel";
            // 
            // fileLocationLabel
            // 
            resources.ApplyResources(this.fileLocationLabel, "fileLocationLabel");
            this.fileLocationLabel.Name = "fileLocationLabel";
            // 
            // typeOfFileLabel
            // 
            resources.ApplyResources(this.typeOfFileLabel, "typeOfFileLabel");
            this.typeOfFileLabel.Name = "typeOfFileLabel";
            // 
            // multipleTypesTextBox
            // 
            resources.ApplyResources(this.multipleTypesTextBox, "multipleTypesTextBox");
            this.multipleTypesTextBox.Name = "multipleTypesTextBox";
            // 
            // fileIconPictureBox
            // 
            this.fileIconPictureBox.BackgroundImage = Properties.Resources.MultipleTypes;
            resources.ApplyResources(this.fileIconPictureBox, "fileIconPictureBox");
            this.fileIconPictureBox.Name = "fileIconPictureBox";
            this.fileIconPictureBox.TabStop = false;
            // 
            // okButton
            // 
            this.okButton.DialogResult = DialogResult.OK;
            resources.ApplyResources(this.okButton, "okButton");
            this.okButton.Name = "okButton";
            this.okButton.UseVisualStyleBackColor = false;
            // 
            // FileProperties
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.generalTabControl);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileProperties";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.generalTabControl.ResumeLayout(false);
            this.generalTabPage.ResumeLayout(false);
            this.generalTabPage.PerformLayout();
            ((ISupportInitialize)(this.separator2PictureBox)).EndInit();
            ((ISupportInitialize)(this.separator3PictureBox)).EndInit();
            ((ISupportInitialize)(this.separator1PictureBox)).EndInit();
            ((ISupportInitialize)(this.fileIconPictureBox)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
