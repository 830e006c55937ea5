using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// Most-recently-used file list under a menu item, kept in the current user's registry
    /// (values File1..FileN of the given key).
    /// </summary>
    public class MruStripMenu
    {
        public delegate void ClickedHandler(int number, string filename);

        protected const int MaxEntries = 4;
        protected readonly ToolStripMenuItem recentFileMenuItem;
        private readonly ClickedHandler clickedHandler;
        private readonly string registryKeyName;

        public MruStripMenu(ToolStripMenuItem recentFileMenuItem, ClickedHandler clickedHandler, string registryKeyName)
        {
            this.recentFileMenuItem = recentFileMenuItem;
            this.clickedHandler = clickedHandler;
            this.registryKeyName = registryKeyName;
            // Loads the saved list at construction. If the registry key is missing, the list
            // starts empty.
            LoadFromRegistry();
        }

        public int NumEntries
        {
            get { return recentFileMenuItem.DropDownItems.Count; }
        }

        public void AddMRUMenuItem(string filename)
        {
            // The loop walks backwards so that RemoveAt does not shift items it has not checked
            // yet. The file name match ignores case.
            for (int i = NumEntries - 1; i >= 0; i--)
            {
                if (string.Equals(Entry(i).Filename, filename, StringComparison.OrdinalIgnoreCase))
                    recentFileMenuItem.DropDownItems.RemoveAt(i);
            }
            // The newest file always goes to the top. This method does not save; the caller calls
            // SaveToRegistry.
            recentFileMenuItem.DropDownItems.Insert(0, new MruMenuItem(filename, filename, OnMenuItemClick));
            // Keeps at most MaxEntries (4) items by dropping the oldest from the bottom.
            while (NumEntries > MaxEntries)
                recentFileMenuItem.DropDownItems.RemoveAt(NumEntries - 1);
            Renumber();
        }

        public void SetMenuAsFirstItem(int number)
        {
            MruMenuItem item = Entry(number);
            recentFileMenuItem.DropDownItems.Remove(item);
            recentFileMenuItem.DropDownItems.Insert(0, item);
            Renumber();
            SaveToRegistry();
        }

        public void SaveToRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(registryKeyName))
            {
                // Clears the File values past the current count, so a longer earlier list does not
                // come back on the next load. Passing false means a missing value does not throw.
                for (int i = 0; i < MaxEntries; i++)
                {
                    if (i < NumEntries)
                        key.SetValue("File" + (i + 1), Entry(i).Filename);
                    else
                        key.DeleteValue("File" + (i + 1), false);
                }
            }
        }

        private void LoadFromRegistry()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(registryKeyName))
            {
                if (key == null)
                    return;
                // Reads File4 down to File1 because every add inserts at the top, which leaves
                // File1 first. Missing or empty values are skipped.
                for (int i = MaxEntries; i >= 1; i--)
                {
                    string filename = key.GetValue("File" + i) as string;
                    if (!string.IsNullOrEmpty(filename))
                        AddMRUMenuItem(filename);
                }
            }
        }

        private MruMenuItem Entry(int number)
        {
            // Assumes every drop-down item is an MruMenuItem.
            return (MruMenuItem)recentFileMenuItem.DropDownItems[number];
        }

        private void Renumber()
        {
            // The "&" makes the digit an access key. For example, the second item reads "&2
            // C:\x.dat".
            for (int i = 0; i < NumEntries; i++)
                Entry(i).Text = "&" + (i + 1) + " " + Entry(i).Filename;
        }

        private void OnMenuItemClick(object sender, EventArgs e)
        {
            // The index is the item's current 0-based position in the list.
            int number = recentFileMenuItem.DropDownItems.IndexOf((ToolStripItem)sender);
            clickedHandler(number, ((MruMenuItem)sender).Filename);
        }
    }

    /// <summary>
    /// The MRU list shown under the File menu's recent-files item.
    /// </summary>
    public class MruStripMenuInline : MruStripMenu
    {
        public MruStripMenuInline(ToolStripMenuItem recentFileMenuItem, ClickedHandler clickedHandler, string registryKeyName)
            : base(recentFileMenuItem, clickedHandler, registryKeyName)
        {
        }
    }
}
