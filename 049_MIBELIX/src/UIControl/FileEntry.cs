using System;
using System.Collections.Generic;
using System.IO;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using MIBELIX.MessageObjectProcessor;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// Base Class for Filename/FileVersion Class
    /// </summary>
    public abstract class FileEntry : IComparable
    {
        /// <summary>
        /// A null parent makes the entry a file row; a non-null parent makes it a version row of
        /// that file, as IsVersion reports.
        /// </summary>
        protected FileEntry parent;
        protected TreeState treeState;

        #region Protected Fields
        /// <summary>
        /// Full name of the file
        /// </summary>
        protected string fullName = string.Empty;

        /// <summary>
        /// Radio button state 
        /// </summary>
        protected RadioState radioState = RadioState.Unselected;

        /// <summary>
        /// Used to maintain the current state
        /// </summary>
        protected TreeNodeCheckState stateImageIndex = TreeNodeCheckState.Unchecked;

        /// <summary>
        /// stores the date the file was last modified
        /// </summary>
        protected DateTime modifiedDate = DateTime.Now;

        /// <summary>
        /// stores the date the file was created
        /// </summary>
        protected DateTime createDate = DateTime.Now;

        /// <summary>
        /// stores the date the file was last accessed
        /// </summary>
        protected DateTime accessDate = DateTime.Now;

        /// <summary>
        /// Size of the File
        /// </summary>
        protected long size = Int64.MinValue;
        #endregion

        /// <summary>
        /// Public Constructor
        /// </summary>
        public FileEntry()
        {
            // Zero replaces the Int64.MinValue initializer, and MinValue for the modified date is
            // what FileProperties shows as not available. The create and access dates keep the
            // time of construction.
            this.size = 0;
            this.modifiedDate = DateTime.MinValue;
        }
        
        /// <summary>
        /// Public Constructor
        /// </summary>
        /// <param name="parent">Parent File Entry object</param>
        /// <param name="fullname">Full name of the file</param>
        public FileEntry(FileEntry parent, string fullname)
        {
            this.fullName = fullname;
            this.parent = parent;
            this.size = 0;
            this.modifiedDate = DateTime.MinValue;
        }

        /// <summary>
        /// Determines if the Filename class has expanded children
        /// </summary>
        public TreeState TreeState
        {
            get { return treeState; }
            set { treeState = value; }
        }

        public TreeNodeCheckState StateImageIndex
        {
            get { return stateImageIndex; }
            set { stateImageIndex = value; }
        }

        /// <summary>
        /// To determine if the current object belongs to Filename or Fileversion.
        /// If version flag is true , then it is the Fileversion object
        /// </summary>
        public bool IsVersion
        {
            get
            {
                return parent != null;
            }
        }

        /// <summary>
        /// Returns Parent object
        /// </summary>
        public FileEntry Parent
        {
            get { return parent; }
        }

        /// <summary>
        /// Get/Set Radio button state for this file entry, applicable only for Fileversion.
        /// </summary>
        public RadioState RadioButtonState
        {
            get { return radioState; }
            set { radioState = value; }
        }

        /// <summary>
        /// Name of the file
        /// </summary>
        public virtual string Name 
        { 
            // Path.GetFileName throws ArgumentException on invalid path characters. An entry from
            // the default constructor has an empty name.
            get { return Path.GetFileName(fullName); }
        }

        /// <summary>
        /// Size of the file
        /// </summary>
        public virtual long Size
        {
            get { return size; }
        }

        /// <summary>
        /// Date of the file
        /// </summary>
        public virtual DateTime LastModifiedDate
        {
            get { return modifiedDate; }
            set { modifiedDate = value; }
        }

        /// <summary>
        /// Access Date of the file
        /// </summary>
        public virtual DateTime LastAccessedDate
        {
            get { return accessDate; }
            set { accessDate = value; }
        }

        /// <summary>
        /// Create Date of the file
        /// </summary>
        public virtual DateTime CreateDate
        {
            get { return createDate; }
            set { createDate = value; }
        }

        /// <summary>
        /// Full Path of the file
        /// </summary>
        public string FullName
        {
            get { return fullName; }
        }

        /// <summary>
        /// Get FileEntry object
        /// </summary>
        public FileEntry Filename
        {
            get { return this; }
        }

        /// <summary>
        /// Gets the versions of the file
        /// </summary>
        /// <returns>List of File Versions</returns>
        public virtual List<FileEntry> GetVersions()
        {
            // The base type has no versions and returns a new empty list on each call.
            return new List<FileEntry>(); 
        }

        #region Public Methods
        /// <summary>
        /// Helper routine used by the GetFileNameWithImage method. This routine is used to format each
        /// name of the file to fit inside the width of the column. If name is too long then it is truncated
        /// and attaches "..." at the end
        /// </summary>
        /// <param name="graphics"> Graphics Object</param>
        /// <param name="font">Font to be used</param>
        /// <param name="name">Name of the filename</param>
        /// <param name="columnWidth">Width of the Column</param>
        /// <param name="offset">Offset where string should be drawn on the column </param>
        /// <returns>Formatted filename</returns>
        private string FormatTextString(Graphics graphics, Font font, string name, int columnWidth, int offset)
        {
            // This removes one character at a time and remeasures until the name fits in
            // columnWidth minus offset, then appends "...". A name that already fits comes back
            // unchanged. A name cut to a single character that still does not fit comes back
            // without the ellipsis. Example: a 200 pixel column with offset 60 leaves 140 pixels
            // for the text.
            string formattedName = name;

            SizeF nameSize = graphics.MeasureString(formattedName, font);

            while ((columnWidth - offset - nameSize.Width) < 0) 
            {
                if (formattedName.Length <= 1) break;

                formattedName = formattedName.Remove(formattedName.Length - 1);
                nameSize = graphics.MeasureString(formattedName, font);

                if ((columnWidth - offset - nameSize.Width) > 0)
                {
                    formattedName += "...";
                    break;
                }
            }

            return formattedName;
        }

        /// <summary>
        /// Gets the Filename entry with icons
        /// </summary>
        /// <param name="isSelected">is Selected</param>
        /// <param name="filterEngine">Filter Engine</param>
        /// <param name="dataGridView">Data Grid View with the filenames</param>
        /// <returns>Filename with corresponding icons</returns>
        public Image GetFileNameWithImage(bool isSelected, FilterEngine filterEngine, DataGridView dataGridView)
        {
            DataGridViewColumn column = dataGridView.Columns["Filename"];

            int widthofString = column.Width;

            // The cell image is the column width by 20 pixels, enough for 16 pixel icons drawn at
            // y 0 to 2 and text at y 3.
            Image reqImage = new Bitmap(column.Width, 20);

            Graphics graphics = Graphics.FromImage(reqImage);
            graphics.TextRenderingHint = TextRenderingHint.SingleBitPerPixelGridFit;

            // Version Files
            if (this.parent != null)
            {
                // A version's radio button is drawn active only while its file row is Checked;
                // otherwise it is grayed. The parent's state is the one stored when the parent row
                // was last drawn, so a version drawn before its parent uses the older state.
                if (parent.StateImageIndex == TreeNodeCheckState.Checked)
                {
                    switch (this.radioState)
                    {
                        case RadioState.Selected:
                            // Version rows are indented, with the radio at x 30, the type icon at
                            // 50 and the text at 70. File rows put the tree glyph at 0, the check
                            // box at 20, the icon at 40 and the text at 60. The +73 and +63 widths
                            // below are these text starts plus 3.
                            graphics.DrawIcon(Properties.Resources.RadioSelected,
                               new Rectangle(30, 0, 16, 16));
                            break;

                        case RadioState.Unselected:
                            graphics.DrawIcon(Properties.Resources.RadioUnselected,
                                new Rectangle(30, 0, 16, 16));
                            break;
                    }
                }
                else
                {
                    switch (this.radioState)
                    {
                        case RadioState.Selected:
                            graphics.DrawIcon(Properties.Resources.GrayRadioSelected,
                                new Rectangle(30, 0, 16, 16));
                            break;

                        case RadioState.Unselected:
                            graphics.DrawIcon(Properties.Resources.GrayRadioUnselected,
                               new Rectangle(30, 0, 16, 16));
                            break;
                    }
                }

                // Draw the icon representing the file type
                int iconIndex = SysImageList.Instance.ImgList.IconIndex(Path.GetFileName(this.Name));

                Icon iconToDraw = SysImageList.Instance.ImgList.Icon(iconIndex);
                // Without an icon for the type, that slot is left blank.
                if (iconToDraw != null)
                {
                    graphics.DrawIcon(iconToDraw,
                    new Rectangle(50, 1, 16, 16));
                }

                // Width needed for the icons and the name
                widthofString = (int) graphics.MeasureString(Name, dataGridView.Font).Width + 73;

                // Draw the Name of the file
                if (isSelected)
                {
                    string displayName = this.FormatTextString(graphics,
                        dataGridView.Font, Name, column.Width, 70);

                    graphics.DrawString(displayName, dataGridView.Font,
                                 new SolidBrush(dataGridView.DefaultCellStyle.SelectionForeColor),
                                 70, 3);
                }
                else
                {
                    string displayName = this.FormatTextString(graphics,
                        dataGridView.Font, Name, column.Width, 70);

                    graphics.DrawString(displayName,
                                 dataGridView.Font,
                                 new SolidBrush(dataGridView.DefaultCellStyle.ForeColor),
                                 70, 3);
                }
            }

            // Filename entries
            else
            {
                // Check if it has any children associated with it, Draw the Expand/Contract icon
                switch (this.treeState)
                {
                    case TreeState.NoChildren:
                        graphics.DrawIcon(Properties.Resources.Empty,
                            new Rectangle(0, 2, 16, 16));
                        break;

                    case TreeState.Expanded:
                        graphics.DrawIcon(Properties.Resources.TreeContract,
                             new Rectangle(0, 2, 16, 16));
                        break;

                    case TreeState.NotExpanded:
                        graphics.DrawIcon(Properties.Resources.TreeExpand,
                            new Rectangle(0, 2, 16, 16));
                        break;
                }

                // Apply Filter if any
                this.StateImageIndex = filterEngine.GetItemState(this.FullName); 

                // The state was just recomputed from the filters, so filterEngine must not be null
                // for file rows. Version rows never use it, and any value set on a file row is
                // lost at the next draw.
                switch (this.StateImageIndex)
                {
                    case TreeNodeCheckState.Checked:
                        graphics.DrawIcon(Properties.Resources.Checked,
                            new Rectangle(20, 2, 16, 16));
                        break;

                    // The two states look alike here, but ApplyFilterForCurrentState treats them
                    // differently.
                    case TreeNodeCheckState.Excluded: // Same as Unchecked
                    case TreeNodeCheckState.Unchecked:
                        graphics.DrawIcon(Properties.Resources.Unchecked,
                            new Rectangle(20, 2, 16, 16));
                        break;

                    case TreeNodeCheckState.PartialCheck:
                        graphics.DrawIcon(Properties.Resources.PartialCheck,
                            new Rectangle(20, 2, 16, 16));
                        break;
                }

                // Draw the icon representing the file type
                int iconIndex = SysImageList.Instance.ImgList.IconIndex(Path.GetFileName(this.Name));

                Icon iconToDraw = SysImageList.Instance.ImgList.Icon(iconIndex);
                if (iconToDraw != null)
                {
                    graphics.DrawIcon(iconToDraw,
                        new Rectangle(40, 1, 16, 16));
                }

                // Width needed for the icons and the name
                widthofString = (int) graphics.MeasureString(Name, dataGridView.Font).Width + 63;

                // Draw the Name of the file
                if (isSelected)
                {
                    string displayname = this.FormatTextString(graphics,
                        dataGridView.Font, Name, column.Width, 60);

                    graphics.DrawString(displayname,
                                 dataGridView.Font,
                                 new SolidBrush(dataGridView.DefaultCellStyle.SelectionForeColor),
                                 60, 3);
                }
                else
                {
                    string displayName = this.FormatTextString(graphics,
                        dataGridView.Font, Name, column.Width, 60);
                    
                    graphics.DrawString(displayName,
                                 dataGridView.Font,
                                 new SolidBrush(dataGridView.DefaultCellStyle.ForeColor),
                                 60, 3);
                }
            }

            // Check if the Name + Icons is Larger than the width of the column, then Create a new
            // Bitmap of width needed to accmodate the new string
            if (widthofString > column.Width)
            {
                // The wider bitmap holds the same drawing at the origin with blank space to the
                // right. The drawn name stays truncated; only the returned width grows to the full
                // name plus icons.
                Image widerImage = new Bitmap(widthofString, reqImage.Height);

                Graphics g = Graphics.FromImage(widerImage);
                g.DrawImage(reqImage, new Point(0, 0));

                return widerImage;
            }

            return reqImage;
        }

        /// <summary>
        /// Compares two filenames and determines if they are same or not
        /// </summary>
        /// <param name="obj">Object to Compare</param>
        /// <returns>-1, 0, or 1</returns>
        public int CompareTo(object obj)
        {
            // Only FileEntry is accepted, so null and other types throw. Names compare with
            // string.CompareTo, which is culture-sensitive.
            if (obj is FileEntry)
            {
                FileEntry fe = obj as FileEntry;

                return this.Name.CompareTo(fe.Name);
            }

            throw new Exception("Invalid object type");
        }
        #endregion
    }
}
