using System;
using System.Windows.Forms;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// MRU Menu item class. Filename can be used later.
    /// </summary>
    public sealed class MruMenuItem : ToolStripMenuItem
    {
        #region Properties
        /// <summary>
        /// Constructor without parameters exists only for the sake of Winforms Designer
        /// </summary>
        public MruMenuItem()
        {
            // An empty string rather than null, so Filename on a designer-created item returns "".
            Tag = string.Empty;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="filename">File name</param>
        /// <param name="entryname">Entry name</param>
        /// <param name="eventHandler">Event handler</param>
        public MruMenuItem(string filename, string entryname, EventHandler eventHandler)
        {
            // Tag holds the path that Filename returns later.
            Tag = filename;
            Text = entryname;
            Click += eventHandler;
        }

        /// <summary>
        /// Filename is sotred in controls Tag.
        /// </summary>
        public string Filename
        {
            get
            {
                // Tag is the only storage. A non-string value put into Tag elsewhere makes this
                // cast throw.
                return (string)Tag;
            }
            set
            {
                Tag = value;
            }
        } 
        #endregion
    }
}
