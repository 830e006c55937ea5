/*
 * Runs the update-selection page of the wizard. On load, it checks for updates under the 32- or
 * 64-bit registry base path through VxUpdateImpl, then either lists title and pubDate pairs from
 * the available-updates XML in a grid or ends the application. Selecting a row maps the title to
 * the guid at the same element position, fetches that entry's release note and shows it in the
 * embedded browser. Installing passes the guid and base path to InstallServicePack. That page also
 * creates fresh instances of this form to reuse its registry helpers and help-file lookup.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Threading;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Microsoft.Win32;

namespace LandeRix
{
    public partial class SelectServicePack : Form
    {
        /// <summary>
        /// Title text of the selected row, matched against title elements by
        /// getGuidProductIDOfInterest.
        /// </summary>
        private string nameOfPatch = string.Empty;
        /// <summary>
        /// Filled by reference by VxGetOneReleaseNote and then navigated to.
        /// </summary>
        private string releaseNotePath = string.Empty;
        /// <summary>
        /// Set as a side effect of the selection lookup and handed to InstallServicePack; it stays
        /// empty until a lookup runs.
        /// </summary>
        private string guidString = string.Empty;
        /// <summary>
        /// Empty until Form1_Load picks the 64- or 32-bit key.
        /// </summary>
        private string sVxUpdateBasePath = string.Empty;
        private string title = LandeRix.Resources.StringTable.GetString("TITLE_SELECT_SERVICE_PACK");
        private string cancelMessage = LandeRix.Resources.StringTable.GetString("MESSAGE_DO_YOU_WANT_TO_CANCEL");
        private string messageboxTitle = LandeRix.Resources.StringTable.GetString("TITLE_GARDETEC_UPDATE");
        private string name = LandeRix.Resources.StringTable.GetString("STRING_NAME");
        private string releaseDate = LandeRix.Resources.StringTable.GetString("STRING_RELEASE_DATE");

        public SelectServicePack()
        {
            InitializeComponent();
            LoadStrings();
            FormClosing += new FormClosingEventHandler(Form1_FormClosing);
        }

        void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                System.Diagnostics.Process.GetCurrentProcess().Kill();
        }

        private void LoadStrings()
        {
            lbl_AvailableUpdate.Text = LandeRix.Resources.StringTable.GetString("LABEL_VXUPDATE_AVAILABLE_UPDATES");
            lbl_GALNODEX.Text = LandeRix.Resources.StringTable.GetString("LABEL_VXUPDATE_GARDETEC_SYSTEM_RECOVERY");
            lbl_ReleaseNote.Text = LandeRix.Resources.StringTable.GetString("LABEL_VXUPDATE_RELEASE_NOTES");
            helpBtn.Text = LandeRix.Resources.StringTable.GetString("BUTTON_VXUPDATE_HELP");
            installUpdateBtn.Text = LandeRix.Resources.StringTable.GetString("BUTTON_VXUPDATE_INSTALL_UPDATE");
            cancelBtn.Text = LandeRix.Resources.StringTable.GetString("BUTTON_VXUPDATE_CANCEL"); 
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            string sNoUpdateMessage = LandeRix.Resources.StringTable.GetString("STRING_UPTO_DATE");
            try
            {
                if(System.Environment.Is64BitOperatingSystem)
                {
                    sVxUpdateBasePath = "Software\\Gardetec\\Gardetec System Recovery\\Vxupdate_x64";
                }
                else
                {
                    sVxUpdateBasePath = "Software\\Gardetec\\Gardetec System Recovery\\Vxupdate_x32";
                }
                // Passed by reference; its value after the call picks between the list and the
                // up-to-date message.
                int numOfUpdatesFound = 1;
                VxUpdate.VxUpdateImpl vxUpdateObj = new VxUpdate.VxUpdateImpl();
                bool forceUpdate = false;
                int checkResult = vxUpdateObj.VxCheckForUpdates(sVxUpdateBasePath, ref numOfUpdatesFound, forceUpdate);

                if (checkResult != (int)ReturnCode.VXUPDATE_SUCCESS)
                {
                    // A failed check is an error, not "up to date".
                    MessageBox.Show(LandeRix.Resources.StringTable.GetString("LABEL_NO_INTERNET") + "\n\n" + (VxUpdate.VxUpdateErrors)checkResult, messageboxTitle, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    // Application.Exit returns normally, so the rest of this handler still runs
                    // while the application shuts down.
                    Application.Exit();
                }
                else if (numOfUpdatesFound >= 1)
                {
                    // This is the only place the grid gets bound.
                    showListOfUpdatesToUser();
                }
                else
                {
                    // Nothing binds the grid on this path, so the check always passes: the grid is
                    // hidden, installing is disabled and the up-to-date message is shown.
                    if (dataGridView1.DataSource == null)
                    {
                        dataGridView1.Visible = false;
                        installUpdateBtn.Enabled = false;
                        MessageBox.Show(sNoUpdateMessage, messageboxTitle);
                    }
                    Application.Exit();
                }
            }
            catch (System.TypeLoadException)
            {
            }
            // A TypeLoadException from the try block is swallowed, leaving the page open with
            // whatever state it reached.
            KeyPreview = true;
            this.KeyDown+=new KeyEventHandler(viewHelpFile);
            
           
            KeyPreview = true;
            this.KeyDown += new KeyEventHandler(viewHelpFile);
        }
    
        private void viewHelpFile(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.ToString() == "F1") 
            {
                Help.ShowHelp(this,GetLocaleResFullFilename("Help.chm"));
            }                          
        }

        /// <summary>
        /// Looks in the Shared folder beside the startup folder, first for the full culture name,
        /// then for the two-letter language, then for the plain name. Example: Help.chm under de-DE
        /// tries Help_de_DE.chm, then Help_de.chm, and then returns Help.chm without checking that
        /// it exists.
        /// </summary>
        public String GetLocaleResFullFilename(string sFilename)
        {
            string sLocaleFullPath = "";
            string sTemplateDir = Path.Combine(Application.StartupPath, "..\\Shared\\");
            string sXfilename = Path.GetFileNameWithoutExtension(sFilename);
            string sXfilename_extention = Path.GetExtension(sFilename);
            CultureInfo oLocaleNow = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // Neutral cultures such as de carry no region, so the full-name step is skipped for
            // them.
            if (!oLocaleNow.IsNeutralCulture)
            {
                sLocaleFullPath = sTemplateDir + sXfilename + "_" + oLocaleNow.Name.Replace("-", "_") + sXfilename_extention;
                if (File.Exists(sLocaleFullPath))
                    return sLocaleFullPath;
            }

            sLocaleFullPath = sTemplateDir + sXfilename + "_" + oLocaleNow.TwoLetterISOLanguageName + sXfilename_extention;
            if (File.Exists(sLocaleFullPath))
                return sLocaleFullPath;

            return sTemplateDir + sFilename;
        }

        /// <summary>
        /// Only Yes exits, through Application.Exit, which avoids the kill in Form1_FormClosing.
        /// </summary>
        private void cancelBtn_Click(object sender, EventArgs e)
        {
            DialogResult crossCheck = MessageBox.Show(cancelMessage, messageboxTitle, MessageBoxButtons.YesNo);
          
            if (crossCheck == DialogResult.Yes)
            {
                Application.Exit();
                return;
            }
        }

        /// <summary>
        /// guidString holds whatever the last row selection looked up. This form is hidden rather
        /// than closed, since a close would kill the process.
        /// </summary>
        private void installUpdateBtn_Click(object sender, EventArgs e)
        {
            InstallServicePack installSPObj = new InstallServicePack();
            installSPObj.setGUIDFromPrevPage(ref guidString);
        
            installSPObj.setBasePathFromPrevPage(ref sVxUpdateBasePath);
            installSPObj.Show();
            this.Hide();
        }

        /// <summary>
        /// Reads Available Updates File from the Settings subkey for this bitness. It returns an
        /// empty string when the key or value is missing or anything throws; XmlDocument.Load then
        /// fails on that empty path, and every caller swallows the failure.
        /// </summary>
        public string getAvailableUpdateFilePath()
        {
            string availableUpdatePath = "";
            try
            {
                RegistryKey updateKey;
                if (Environment.Is64BitOperatingSystem)
                {
                    updateKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Gardetec\\Gardetec System Recovery\\Vxupdate_x64\\Settings");
                }
                else
                {
                    updateKey = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Gardetec\\Gardetec System Recovery\\Vxupdate_x32\\Settings");
                }

                using (updateKey)
                {
                    if (updateKey != null)
                    {
                        Object o = updateKey.GetValue("Available Updates File");
                        if (o != null)
                        {
                            availableUpdatePath = o.ToString();
                        }
                    }
                }
            }
            catch
            {
            }
            return availableUpdatePath;
        }

        /// <summary>
        /// Has no null checks or catch, so a missing key or value raises NullReferenceException in
        /// the caller.
        /// </summary>
        public string GetVxUpdateInstallPath()
        {
            string settingsKeyPath = "";

            if (System.Environment.Is64BitOperatingSystem)
            {
                settingsKeyPath = "Software\\Gardetec\\Gardetec System Recovery\\Vxupdate_x64\\Settings";
            }
            else
            {
                settingsKeyPath = "Software\\Gardetec\\Gardetec System Recovery\\Vxupdate_x32\\Settings";
            }

            return Microsoft.Win32.Registry.LocalMachine.OpenSubKey(settingsKeyPath).GetValue("VxUpdate Base Path").ToString();
        }

        /// <summary>
        /// Pairs every title with the pubDate at the same document position and binds them as rows.
        /// The loop body ignores the current update node, so each pass rebuilds and rebinds the
        /// same table; with no update elements the grid stays unbound.
        /// </summary>
        private void showListOfUpdatesToUser()
        {
            XmlDocument xmlDocAvailableUpdate = new XmlDocument();
            xmlDocAvailableUpdate.XmlResolver = null;
            string availableUpdateFilePath = getAvailableUpdateFilePath();
            try
            {
                xmlDocAvailableUpdate.Load(availableUpdateFilePath);
            }
            catch
            {
            }
            XmlNodeList updateNodes = xmlDocAvailableUpdate.GetElementsByTagName("update");
            foreach (XmlNode XNode in updateNodes)
            {
                XmlNodeList titleOfThePatch = xmlDocAvailableUpdate.GetElementsByTagName("title");

                List<string> arrayListTitle = new List<string>();
                foreach (XmlNode xmlNode in titleOfThePatch)
                {
                    arrayListTitle.Add(xmlNode.InnerText);
                }

                XmlNodeList timeStampOfPatch = xmlDocAvailableUpdate.GetElementsByTagName("pubDate");

                List<string> timeStamplist = new List<string>();
                foreach (XmlNode xmlTimeStampList in timeStampOfPatch)
                {
                    timeStamplist.Add(xmlTimeStampList.InnerText);
                }

                try
                {
                    DataTable dataTable1 = new DataTable();
                    dataTable1.Columns.Add(name);
                    dataTable1.Columns.Add(releaseDate);

                    // Fewer pubDate than title elements makes the indexer throw before binding;
                    // the catch swallows it and the grid keeps its previous source.
                    for (int i = 0; i < arrayListTitle.Count; i++)
                    {
                        dataTable1.Rows.Add(arrayListTitle[i], timeStamplist[i]);
                    } 

                    dataGridView1.DataSource = null;
                    dataGridView1.DataSource = dataTable1;                  
                    
                    // Programmatic sort mode stops header clicks from reordering the rows.
                    foreach (DataGridViewColumn column in dataGridView1.Columns)
                    {
                        column.SortMode = DataGridViewColumnSortMode.Programmatic;
                    }

                }
                catch
                {
                }
            } 
        }

        /// <summary>
        /// Looks up the selected entry's guid, which also updates guidString. It reads LANGUAGE
        /// from the product's version key, lower-cased and empty if missing, and lets
        /// VxGetOneReleaseNote fill releaseNotePath by reference.
        /// </summary>
        private void callToVxGetOneReleaseNote()
        {
            string languageOfGALNODEX = "";          
            VxUpdate.VxUpdateImpl vxObj = new VxUpdate.VxUpdateImpl();
           
            string guidOfInterest = getGuidProductIDOfInterest();
            string basePath="";

            if (System.Environment.Is64BitOperatingSystem)
            {
                basePath = "Software\\Gardetec\\Gardetec System Recovery\\Vxupdate_x64";
            }
            else
            {
                basePath = "Software\\Gardetec\\Gardetec System Recovery\\Vxupdate_x32";
            }
            
            RegistryKey galnodex = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software\\Gardetec\\Gardetec System Recovery\\24.0");
               
            using (galnodex)
            {
                if (galnodex != null)
                {
                    Object o = galnodex.GetValue("LANGUAGE");
                    if (o != null)
                    {
                        languageOfGALNODEX = o.ToString();
                        languageOfGALNODEX = languageOfGALNODEX.ToLower();
                    }
                }
              }
            vxObj.VxGetOneReleaseNote(basePath, guidOfInterest, languageOfGALNODEX, ref releaseNotePath);
        }
        
        private void dataGridView1_SelectionChanged(object sender, EventArgs e)
        { 
            // No row index is -1, so the comparison below always passes and row ends as the
            // current row index.
            int row = -1;

            if (dataGridView1.CurrentRow == null)
            {
                return;
            }

            if (dataGridView1.CurrentRow.Index != row)
            {
                row = dataGridView1.CurrentRow.Index;
            }

            // Cell 0 is the name column bound from the title elements.
            nameOfPatch = dataGridView1.Rows[row].Cells[0].Value.ToString();
            // Only TypeLoadException is caught; other failures from the lookup or navigation
            // propagate from this handler.
            try
            {
                callToVxGetOneReleaseNote();
                webBrowser1.Navigate(releaseNotePath);
            }
            catch (System.TypeLoadException)
            {
            }
        }
 
        /// <summary>
        /// Finds the position of nameOfPatch among all title elements and returns the guid at that
        /// position, also storing it in guidString. With no match the index stays 0 and the first
        /// guid is used; with duplicate titles the last one wins. Example: titles A, B, C and the
        /// name B give index 1, the second guid.
        /// </summary>
        private string getGuidProductIDOfInterest()
        {
            int lstIndex = 0;
            XmlDocument availableXmlDoc = new XmlDocument();
            availableXmlDoc.XmlResolver = null;
            string availableUpdatePath = getAvailableUpdateFilePath();
      
            try
            {
                availableXmlDoc.Load(availableUpdatePath);
            }
            catch
            {
            }
            XmlNodeList update = availableXmlDoc.GetElementsByTagName("update");
            foreach (XmlNode XNode in update)
            {
                XmlNodeList titles = availableXmlDoc.GetElementsByTagName("title");
               
                foreach (XmlNode titleNode in titles)
                {
                    if (nameOfPatch == titleNode.InnerText)
                    {
                        for (int index = 0; index < titles.Count; index++)
                        {
                            if (titleNode == titles.Item(index))
                            {
                                lstIndex = index;
                            }
                        }
                    }
                }
            }
 
            // With no update elements neither loop runs, and the previous guidString is returned
            // unchanged.
            foreach (XmlNode XNode in update)
            {
                XmlNodeList guids = availableXmlDoc.GetElementsByTagName("guid");

                for (int i = 0; i < guids.Count; i++)
                {
                    XmlNode guidNodeValue = guids.Item(lstIndex);
                    guidString = guidNodeValue.InnerText;
                }
            }

            return guidString;
        }

        /// <summary>
        /// Uses the same localized Help.chm lookup as the F1 key.
        /// </summary>
        private void helpBtn_click(object sender, EventArgs e)
        {
            Help.ShowHelp(this, GetLocaleResFullFilename("Help.chm"));
        }

    }
}
