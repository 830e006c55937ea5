/*
 * Runs the install step of the wizard. The update GUID and registry base path arrive through the
 * two setters, which SelectServicePack calls before showing this form. When the user clicks
 * update, they go to VxUpdateImpl. On success, it reads the available-updates XML named in the
 * registry and picks the entry whose buildVersion equals the installed DisplayVersion. It writes
 * that entry's fields to a Product.xml file, passes the file to the inventory call and then
 * deletes it. Every update click ends the application, and closing the window any other way kills
 * the process.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace LandeRix
{
    public partial class InstallServicePack : Form
    {
        /// <summary>
        /// Both fields stay empty strings until the setters run, and updateBtn_Click passes them on
        /// unchanged.
        /// </summary>
        private string sVxupdateBasePathToInstall = string.Empty;
        private string guidToInstall = string.Empty;

        /// <summary>
        /// Field initializers run before the constructor body, so title is already set when
        /// InitializeComponent assigns it to the window text.
        /// </summary>
        private string title = LandeRix.Resources.StringTable.GetString("TITLE_INSTALL_SERVICE_PACK");
        private string messageboxTitle = LandeRix.Resources.StringTable.GetString("TITLE_GARDETEC_UPDATE");
        private string cancelMessage = LandeRix.Resources.StringTable.GetString("MESSAGE_DO_YOU_WANT_TO_CANCEL");

        /// <summary>
        /// InitializeComponent must come first, because LoadStrings writes to the controls it
        /// creates.
        /// </summary>
        public InstallServicePack()
        {
            InitializeComponent();
            LoadStrings();

            FormClosing += new FormClosingEventHandler(Form1_FormClosing);
        }

        /// <summary>
        /// A close started by Application.Exit goes through normally; any other close, such as the
        /// window's close box, kills the process at once. Hide does not raise FormClosing, so
        /// moving between pages is unaffected.
        /// </summary>
        void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason != CloseReason.ApplicationExitCall)
                System.Diagnostics.Process.GetCurrentProcess().Kill();
        }
        
        /// <summary>
        /// Runs after the designer resources are applied, so these string-table texts replace
        /// whatever text the resources gave the controls.
        /// </summary>
        public void LoadStrings()
        {
            lbl_Welcome.Text = LandeRix.Resources.StringTable.GetString("LABEL_VXUPDATE_WELCOME_TO_INSTALL");
            lbl_UserNote.Text = LandeRix.Resources.StringTable.GetString("LABEL_VXUPDATE_INSTALL_DISCLAIMER");
            backBtn.Text = LandeRix.Resources.StringTable.GetString("BUTTON_VXUPDATE_BACK");
            updateBtn.Text = LandeRix.Resources.StringTable.GetString("BUTTON_VXUPDATE_UPDATE");
            cancelBtn.Text = LandeRix.Resources.StringTable.GetString("BUTTON_VXUPDATE_CANCEL");
        }

        public void setGUIDFromPrevPage(ref string guid)
        {
            guidToInstall = guid;
        }

        public void setBasePathFromPrevPage(ref string sVxupdateBasePath)
        {
            sVxupdateBasePathToInstall = sVxupdateBasePath;
        }

        /// <summary>
        /// Hides instead of closing, since a close would reach the kill in Form1_FormClosing. The
        /// new SelectServicePack runs its update check again in its Load handler when shown.
        /// </summary>
        private void backButton_Click(object sender, EventArgs e)
        {
            this.Hide();
            SelectServicePack backToSelectSPObj = new SelectServicePack();
            backToSelectSPObj.Show();
        }

        /// <summary>
        /// Only a Yes answer exits; Application.Exit closes with ApplicationExitCall, so the
        /// process kill is skipped.
        /// </summary>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            DialogResult crossCheck = MessageBox.Show(cancelMessage, messageboxTitle, MessageBoxButtons.YesNo);
            
            if (crossCheck == DialogResult.Yes)
            {
                Application.Exit();
                return;
            }
        }
        
        private void updateBtn_Click(object sender, EventArgs e)
        {
            VxUpdate.VxUpdateImpl vxUpdateObj = new VxUpdate.VxUpdateImpl();          
            SelectServicePack selectSPObj = new SelectServicePack();
            // The integer result is compared with ReturnCode.VXUPDATE_SUCCESS; any other value
            // counts as failure.
            int installResult = vxUpdateObj.VxDownloadAuthenticateInstallUpdate_BE_GALNODEX(sVxupdateBasePathToInstall,guidToInstall,null);
           
            WelcomePage welcomeServ = new WelcomePage();
            // Connectivity is checked on both paths but only used on the failure path.
            bool isConnected = welcomeServ.CheckForInternetConnection();
            if (installResult == (int)ReturnCode.VXUPDATE_SUCCESS)
            {
                // The registry-named XML is reduced to a one-entry Product.xml, reported to the
                // inventory call with success codes, and then deleted.
                string availableUpdatePath = selectSPObj.getAvailableUpdateFilePath();
                string availableUpdatePathToPass = getValueFromXMLFile(availableUpdatePath);
                vxUpdateObj.VxInstallerUpdateProductInventoryStatus(sVxupdateBasePathToInstall, availableUpdatePathToPass, (int)DelayUpdateOptions.INSTALL_SUCCESS, (int)UpdateStatusCode.UPDATES_SUCCESS);
                File.Delete(availableUpdatePathToPass);
            }
            else
            {
                string noInternetMessage = Resources.StringTable.GetString("LABEL_NO_INTERNET");
                
                // A failure while connected shows no message; both paths fall through to
                // Application.Exit.
                if (!isConnected)
                {
                    MessageBox.Show(noInternetMessage, messageboxTitle);
                }
            }
            Application.Exit();
        }

        /// <summary>
        /// Returns DisplayVersion from the uninstall key below, or an empty string when the key or
        /// value is missing. A using block with a null key disposes nothing and does not throw.
        /// </summary>
        private string getRegistryDisplayVersion()
        {
            string uninstallPath = "SOFTWARE\\Microsoft\\Windows\\CurrentVersion\\Uninstall\\Gardetec System Recovery";
            String installProductVersion= "";
            RegistryKey key = Registry.LocalMachine.OpenSubKey(uninstallPath);
         
            using (key)
            {
                if (key != null)
                {
                    Object o = key.GetValue("DisplayVersion");
                    if (o != null)
                    {
                        installProductVersion = o.ToString();
                    }
                }
                return installProductVersion;
            }
        }

        /// <summary>
        /// Returns the path of the written Product.xml, not a value from the file. Entries are
        /// matched by element position in document order across the whole file, not by the update
        /// element they sit in: the index found among buildVersion elements is used to pick guid,
        /// featurepackNumber, hotfixNumber, type, pubDate and sequenceNumber.
        /// </summary>
        private string getValueFromXMLFile(string availableUpdatePath)
        {
            XmlDocument availableXmlDoc = new XmlDocument();
            availableXmlDoc.XmlResolver = null;
            SelectServicePack selectObj = new SelectServicePack();
           
            try
            {
                // A load failure leaves the document empty, so no update elements are found and
                // Product.xml is still written with every field empty.
                availableXmlDoc.Load(availableUpdatePath);
            }
            catch
            {
            }

            XmlNodeList update = availableXmlDoc.GetElementsByTagName("update");
            
            string GUIDStr = string.Empty;
            string fpNumStr = string.Empty;
            string hfNumStr = string.Empty;
            string typeStr = string.Empty;
            string pubdateStr = string.Empty;
            string seqStr = string.Empty;
               
            // XNode is not used, so each pass repeats the same whole-document lookup and yields
            // the same values as a single pass.
            foreach (XmlNode XNode in update)
            {
                XmlNodeList productVersion = availableXmlDoc.GetElementsByTagName("buildVersion");
                // buildIndex stays 0 when nothing matches, so the first entry is taken. With
                // several matches the last one wins: buildVersion texts 1.0, 2.0, 2.0 and
                // DisplayVersion 2.0 give index 2.
                int buildIndex = 0;
                
                foreach (XmlNode buildVersionNode in productVersion)
                {
                    if (getRegistryDisplayVersion() == buildVersionNode.InnerText)
                    {
                        for (int index = 0; index < productVersion.Count; index++)
                        {
                            if (buildVersionNode == productVersion.Item(index))
                            {
                                buildIndex = index;     
                            }
                        }
                    }
                }
                
                // Every pass reads the item at buildIndex, so each string ends as that one
                // element's text or stays empty for an empty list. XmlNodeList.Item returns null
                // past the end, so a non-empty list shorter than buildIndex + 1 makes InnerText
                // throw.
                XmlNodeList guid = availableXmlDoc.GetElementsByTagName("guid");
                for (int index = 0; index < guid.Count; index++)
                {
                    GUIDStr = guid.Item(buildIndex).InnerText;
                }

                XmlNodeList fpNum = availableXmlDoc.GetElementsByTagName("featurepackNumber");
                for (int index = 0; index < fpNum.Count; index++)
                {
                    fpNumStr = fpNum.Item(buildIndex).InnerText;
                }
                
                XmlNodeList hfNum = availableXmlDoc.GetElementsByTagName("hotfixNumber");
                for (int index = 0; index < hfNum.Count; index++)
                {
                    hfNumStr = hfNum.Item(buildIndex).InnerText;
                }
                
                // With no type elements the loop does not run and typeStr stays empty instead of
                // becoming 3.
                XmlNodeList typeNode = availableXmlDoc.GetElementsByTagName("type");
                for (int index = 0; index < typeNode.Count; index++)
                {
                    typeStr = typeNode.Item(buildIndex).InnerText;
                
                    // "FeaturePack" becomes "2" and "HotFix" "1". Any other type text becomes "3".
                    if (typeStr == "FeaturePack")
                    {
                        typeStr = "2";
                    }
                    else if (typeStr == "HotFix")
                    {
                        typeStr = "1";
                    }
                    else
                    {
                        typeStr = "3";
                    }
                }

                XmlNodeList pubdate = availableXmlDoc.GetElementsByTagName("pubDate");
                for (int index = 0; index < pubdate.Count; index++)
                {
                    pubdateStr = pubdate.Item(buildIndex).InnerText;
                }

                XmlNodeList seqnum = availableXmlDoc.GetElementsByTagName("sequenceNumber");
                for (int index = 0; index < seqnum.Count; index++)
                {
                    seqStr = seqnum.Item(buildIndex).InnerText;
                }                
            }
            
            // The name is appended directly to the registry value, so that value must end with a
            // path separator for the file to land inside the folder.
            string installedPathToFile = selectObj.GetVxUpdateInstallPath() + "Product.xml";
           
            XmlTextWriter writer = new XmlTextWriter(installedPathToFile,System.Text.Encoding.UTF8);
          
            // createNode closes the writer, and nothing here touches it afterwards.
            createNode(GUIDStr, fpNumStr, hfNumStr, typeStr, pubdateStr, seqStr, writer);
   
            return installedPathToFile;
        }

       /// <summary>
       /// Writes one channel element with children patchguid, featurepack, hotfix, executable,
       /// updatetype, pubdate and sequence, in that order. Executable is the fixed text
       /// PatchSetup.exe, and empty arguments give empty elements. WriteStartDocument is not
       /// called, so no XML declaration is written.
       /// </summary>
       private void createNode(string guidNodeString,string fpNumberString,string hfNumberString,string typeNodeString,string pubdateNodeString, string sequenceNodeString,XmlTextWriter writer)
        {
            //create the root node element
            writer.Formatting = System.Xml.Formatting.Indented;
            writer.Indentation = 2;
            writer.WriteStartElement("channel");
            
            writer.WriteStartElement("patchguid");
            writer.WriteString(guidNodeString);
            writer.WriteEndElement();
            
            writer.WriteStartElement("featurepack");
            writer.WriteString(fpNumberString);
            writer.WriteEndElement();
            
            writer.WriteStartElement("hotfix");
            writer.WriteString(hfNumberString);
            writer.WriteEndElement();

            writer.WriteStartElement("executable");
            writer.WriteString("PatchSetup.exe");
            writer.WriteEndElement();

            writer.WriteStartElement("updatetype");
            writer.WriteString(typeNodeString);
            writer.WriteEndElement();

            writer.WriteStartElement("pubdate");
            writer.WriteString(pubdateNodeString);
            writer.WriteEndElement();

            writer.WriteStartElement("sequence");
            writer.WriteString(sequenceNodeString);
            writer.WriteEndElement();

            writer.WriteEndElement();
            
            // Closing flushes the file before updateBtn_Click hands its path to the inventory call
            // and deletes it.
            writer.Close();
        }

        /// <summary>
        /// KeyPreview routes key presses to the form before the focused control, so F1 reaches
        /// viewHelpFile whichever button has focus.
        /// </summary>
        private void InstallServicePack_Load(object sender, EventArgs e)
        {          
            KeyPreview = true;
            this.KeyDown += new KeyEventHandler(viewHelpFile);
            
            KeyPreview = true;
            this.KeyDown += new KeyEventHandler(viewHelpFile);
        }

        /// <summary>
        /// Builds a SelectServicePack only to reuse its localized help-file lookup. That form is
        /// never shown, so its Load handler and update check do not run.
        /// </summary>
        private void viewHelpFile(object sender, KeyEventArgs e)
        {
            SelectServicePack selectSPObj = new SelectServicePack();

            // KeyCode carries no modifier bits, so Shift+F1 or Ctrl+F1 also match.
            if (e.KeyCode.ToString() == "F1")
            {
                Help.ShowHelp(this, selectSPObj.GetLocaleResFullFilename("Help.chm"));
            }
        }
    }
}
