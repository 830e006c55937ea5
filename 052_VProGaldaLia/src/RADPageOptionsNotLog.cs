/*
 * Edits the log-file notification handler of the Protector reached through a VProConnection. Load
 * reads the handler stored under a fixed class id into three type checkboxes, a minimum-priority
 * drop-down, a folder text box and a maximum size in KB, and Apply validates those controls and
 * writes them back. The flag initialized stays false until Load ends, so changes the code makes
 * while filling the controls do not call DlgParent.NotifyDataChanged, while user edits afterwards
 * do. OnPriorityChanged ties the drop-down to the checkboxes: picking the "none" item saves,
 * clears and disables the three boxes, and any other item re-enables and restores them. After a
 * successful save, Apply sends a low-priority test notification and clears isDirty.
 */
using System;
using System.Windows.Forms;
using System.Reflection;
using VPro;
using VPro.Resources;
using VProAuto;
using VProObj;
using VPro.GaldaLia;
using UI.Forms;
using UI.Controls;
using NotifyHandler;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Options page for log file notifications.
	/// </summary>
	public class RADPageOptionsNotLog : RandomAccessDialogPage
    {
        /// <summary>
        /// Key into Protector.NotificationHandler, used both to read the handler in Load and to
        /// store it back at the end of Apply.
        /// </summary>
        private const string    CLSID_NOTIFY_HANDLER_LOGFILE    = "{DEA10B34-4AC8-4EF6-8D29-2EB23F552FC9}";    

		/// <summary>
		/// Set at the end of Load; until then OnChanged, OnPriorityChanged and the size handlers do
		/// not report changes, and Apply returns true without saving.
		/// </summary>
		private bool			initialized                     = false;
		/// <summary>
		/// Passed unchanged to ShellBrowseForFolder by the Browse button.
		/// </summary>
		private bool			browseHidden					= true;
		protected VProConnection m_Connection;

		/// <summary>
		/// Filled in Load from the connection; stays null if the lookup or the cast there fails,
		/// and Apply then skips saving.
		/// </summary>
		protected INotifyHandler	m_Handler = null;
        
        private System.Windows.Forms.CheckBox m_checkInformation;
        private System.Windows.Forms.CheckBox m_checkWarnings;
        private System.Windows.Forms.CheckBox m_checkErrors;
        private System.Windows.Forms.ComboBox m_cbPriority;
        private System.Windows.Forms.Label m_labelPriority;
        private System.Windows.Forms.Label m_labelFile;
        private System.Windows.Forms.TextBox m_tbFile;        
        private System.Windows.Forms.Label m_labelMaxSize;
        private System.Windows.Forms.Label m_labelKB;       
        private System.Windows.Forms.NumericUpDown m_nudMaxSize;
        private SymButton m_btnBrowse;
        private System.Windows.Forms.GroupBox m_gbPriorityLevel;
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// The four drop-down entries, built in LoadStrings and added to the combo box in Load;
        /// OnPriorityChanged and Apply compare the selection against m_npiNone by reference.
        /// </summary>
        private NotificationPriorityItem m_npiNone;
        private NotificationPriorityItem m_npiHigh;
        private NotificationPriorityItem m_npiMedium;
        private NotificationPriorityItem m_npiLow;        
        /// <summary>
        /// Holds the number of decimal digits of the loaded MaxSize, e.g. 2048 gives 4.
        /// </summary>
        private int m_iMaxSize; 

        bool m_bErrorCheck = true;     /* used to remember the state of the Error checkbox */
        bool m_bWarningCheck = true;   /* used to remember the state of the Warning checkbox */
        bool m_bInfoCheck = true;      /* used to remember the state of the Info checkbox */

        //====================================================================
		public RADPageOptionsNotLog(VProConnection conn)
		{
			// Stored first because Load and Apply reach the Protector through this connection.
			m_Connection = conn;
			
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			//
			// Localize strings
			//
			LoadStrings();
		}

        //====================================================================
        public override void LocalizeText()
        {
        }

        //====================================================================
        private void LoadStrings()
        {
            // Called after InitializeComponent because it writes Text on controls that only exist
            // once that method has created them.
            PageTitle = StringTable.GetString( "SHORT_NAME_LOG_FILE_NOTIFICATION" );
            PageGroup = StringTable.GetString( "TAB_AGENTPP_NOTIFICATIONS" );
            HeaderTitle = StringTable.GetString( "SHORT_NAME_LOG_FILE_NOTIFICATION" );
            HeaderDescription = StringTable.GetString( "LABEL_OPTIONS_NOTIFY_LOGFILE_DESC" );
            m_gbPriorityLevel.Text = StringTable.GetString("LABEL_NOTIFY_PRIORITY_LEVEL");
            m_labelPriority.Text = StringTable.GetString("LABEL_NOTIFY_MIN_PRIORITY_LEVEL");
            m_checkErrors.Text =  StringTable.GetString("LABEL_NOTIFY_ERRORS");
            m_checkWarnings.Text = StringTable.GetString("LABEL_NOTIFY_WARNINGS");
            m_checkInformation.Text = StringTable.GetString("LABEL_NOTIFY_INFORMATION");
            // Each item carries the set of priority flags it stands for; lower levels add flags,
            // so Low covers HI, MED and LO while None carries only the NONE value.
            m_npiNone = new NotificationPriorityItem(StringTable.GetString("LABEL_NO_MESSAGES"),  NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_NONE);
            m_npiHigh = new NotificationPriorityItem(StringTable.GetString("LABEL_HIGH"),  NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_HI);
            m_npiMedium = new NotificationPriorityItem(StringTable.GetString("LABEL_MEDIUM"), NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_HI | NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_MED);
            m_npiLow = new NotificationPriorityItem(StringTable.GetString("LABEL_LOW"),  NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_HI | NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_MED | NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_LO);
            Text = StringTable.GetString( "TITLE_LOG_FILE_NOTIFICATION_PROP" );
            m_labelFile.Text = StringTable.GetString("LABEL_LOG_FILE_LOCATION");
            m_labelMaxSize.Text = StringTable.GetString("LABEL_MAX_FILE_SIZE");
            m_labelKB.Text = StringTable.GetString("LABEL_KB");
            m_btnBrowse.Text = StringTable.GetString("BUTTON_BROWSE");
        }
        //====================================================================
        private void RADPageOptionsNotLog_Load(object sender, System.EventArgs e)
        {
            // Any exception here, including one from the NumericUpDown, shows an error and leaves
            // the rest of the page unfilled.
            try
            {
                // Items are added here rather than in the constructor, in order Low, Medium, High,
                // None.
                m_cbPriority.Items.AddRange(new object[] { m_npiLow, m_npiMedium, m_npiHigh, m_npiNone });
                // The hard cast throws for a handler that is not an INotifyLog; the catch below
                // then runs and m_Handler keeps its null value.
                m_Handler = (INotifyLog)m_Connection.Protector.NotificationHandler[CLSID_NOTIFY_HANDLER_LOGFILE];

                if (m_Handler != null)
                {
                    // Each checkbox mirrors one bit of TypeFilter, tested with a mask so other
                    // bits do not matter.
                    if (m_checkErrors != null)
                    {
                        m_checkErrors.Checked = ((m_Handler.TypeFilter & NotifyHandler.ePQ_NOTIFY_TYPE.VPRONOTIFYTYPE_ERR) == NotifyHandler.ePQ_NOTIFY_TYPE.VPRONOTIFYTYPE_ERR);
                    }
                    if (m_checkWarnings != null)
                    {

                        m_checkWarnings.Checked = ((m_Handler.TypeFilter & NotifyHandler.ePQ_NOTIFY_TYPE.VPRONOTIFYTYPE_WARN) ==
                                             NotifyHandler.ePQ_NOTIFY_TYPE.VPRONOTIFYTYPE_WARN);
                    }
                    if (m_checkInformation != null)
                    {

                        m_checkInformation.Checked = ((m_Handler.TypeFilter & NotifyHandler.ePQ_NOTIFY_TYPE.VPRONOTIFYTYPE_INFO) ==
                                             NotifyHandler.ePQ_NOTIFY_TYPE.VPRONOTIFYTYPE_INFO);
                    }

                    // Tested from the lowest level up, so the widest flag present wins: a filter
                    // of HI|MED has no LO but has MED and selects Medium, while a filter with none
                    // of the three selects None.
                    if ((m_Handler.PriorityFilter & NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_LO) ==
                        NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_LO)
                    {
                        // Setting SelectedItem raises SelectedIndexChanged, so OnPriorityChanged
                        // runs now, while initialized is still false, and sets the checkboxes'
                        // Enabled state.
                        m_cbPriority.SelectedItem = m_npiLow;
                    }
                    else if ((m_Handler.PriorityFilter & NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_MED) ==
                             NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_MED)
                    {
                        m_cbPriority.SelectedItem = m_npiMedium;
                    }
                    else if ((m_Handler.PriorityFilter & NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_HI) ==
                             NotifyHandler.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_HI)
                    {
                        m_cbPriority.SelectedItem = m_npiHigh;
                    }
                    else
                    {
                        // With the checkboxes still enabled, OnPriorityChanged saves the checked
                        // states just loaded and then clears and disables the boxes.
                        m_cbPriority.SelectedItem = m_npiNone;
                    }

                    //intially, when the user opens the window, both the dropdown list and the checkboxes will be disabled if 
                    //they have already selected No Messages. Here's where we handle that case.
                    if (m_checkErrors.Checked == false && m_checkWarnings.Checked == false && m_checkInformation.Checked == false)
                    {
                        // A filter with no types checked is shown as None even if its priority
                        // bits say otherwise.
                        if (m_cbPriority.SelectedItem != m_npiNone)
                        {
                            m_cbPriority.SelectedItem = m_npiNone;
                        }
                    }
                }

                // The log-specific settings are read only when the handler also implements
                // INotifyLog.
                INotifyLog iLogFile = null;
                if (m_Handler != null)
                {
                    iLogFile = m_Handler as INotifyLog;
                }
                if (iLogFile != null)
                {
                    // The text box shows the directory only. Apply later
                    // stores the whole normalized text back into FilePath.
                    m_tbFile.Text = iLogFile.FilePath;
                    // NumericUpDown rejects values outside its 100 to 1048576 range by throwing,
                    // which sends control to the catch below.
                    m_nudMaxSize.Value = Convert.ToInt32(iLogFile.MaxSize);
                    m_iMaxSize = iLogFile.MaxSize.ToString().Length;
                }
                // Subscribed after the value above is set, so loading it does not raise this
                // handler from this subscription.
                this.m_nudMaxSize.ValueChanged += new EventHandler(m_nudMaxSize_ValueChanged);
            }
            catch (Exception exc)
            {
                Result r = new Result("ERR_AGENT_PROPERTIES");
                VProUtils.ShowErrorMessage(this.Handle, Text, r, exc.Message, VProUtils.MessageFlags.Error);
            }
            // This is set even when loading failed, so later edits still mark the page dirty.
            initialized = true;
        }

        //====================================================================
        public override bool Apply()
        {
            // If the page was never loaded, or no handler was loaded, the controls hold designer
            // defaults. Returning true keeps the dialog from saving those over the real settings.
            if (!initialized || null == m_Handler)
            {
                // True means nothing failed; the page simply has nothing to write.
                return true;
            }

            // The call decides whether this connection may change settings; a false result aborts
            // Apply.
            if (!UIMainUtils.CheckControlAccess(m_Connection, null))
            {
                return false;
            }

            // Text boxes should not be empty
            if (m_tbFile.Text.Length == 0)
            {
                UI.Forms.AlertDialog.Show(StringTable.GetString("ERR_LOG_FILE_LOCATION_REQUIRED"), Text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_tbFile.Focus();
                // Each validation failure focuses the offending control and returns false so the
                // settings are left unsaved.
                return false;
            }

            // Validate the log file location.  This function will return false only if the location specified
            // is a location that can and should be corrected/fixed by the user.
            // The function returns true if the location was validated, and also if an unknown error occured.
            string path = m_tbFile.Text;

            // Log files are not supported under network locations
            if (path.StartsWith("\\"))
            {
                UI.Forms.AlertDialog.Show(StringTable.GetString("ERR_LOG_FILE_NETWORK_LOCATION"), Text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_tbFile.Focus();
                return false;
            }

            // path is passed by ref, so the later steps use whatever value this call leaves in it.
            FolderLocation loc = ProtectorUtils.GetLocationType(m_Connection, ref path);

            if (loc == null)
            {
                // When no location type matches the path, the static template is used instead.
                loc = ProtectorUtils.s_FolderLocTemplate;
            }

            if (loc != null)
            {
                // The path is set on the object returned by Copy rather than on the static
                // template reference.
                loc = loc.Copy() as FolderLocation;
                loc.Path = path;
            }

            bool bDirExist = false;
            LocationConstraints reqs = new LocationConstraintsClass();
            reqs.Context = eLOCATION_CONTEXT.LOCATIONCONTEXT_USERDEFINED;
            // A fresh GUID string each time Apply runs, so the file name handed to
            // ValidateLocation differs on every call.
            loc.FileSpec = Guid.NewGuid().ToString();
            reqs.Filename = (loc is ExternalLocation) ? loc.DisplayFilename : loc.NextFilename;

            // bDirExist is filled by the call but not read afterwards in this method.
            if (!ProtectorUtils.ValidateLocation(m_Connection, ParentForm, loc, reqs, ref bDirExist, null))
            {
                    m_tbFile.Focus();
                    return false;
            }

            //BUG FIX: was not preventing illegal characters at OK time
            if (!ProtectorUtils.AreFolderCharactersValid(path, Text))
            {
                m_tbFile.Focus();
                return false;
            }

            //BUG FIX: this will catch any thing Framework doesn't like
            try
            {
                // GetFullPath turns a relative entry such as logs into an absolute path resolved
                // against this process's current directory, and throws on text it cannot parse,
                // which the catch reports.
                m_tbFile.Text = System.IO.Path.GetFullPath(path); //the tbFile will be used for path later on 
            }
            catch
            {
                UI.Forms.AlertDialog.Show(this, StringTable.Format("UIM_ERR_INVALID_PATH_SPECIFIED", m_tbFile.Text), Text,
                                            MessageBoxButtons.OK, MessageBoxIcon.Error);
                m_tbFile.Focus();
                return false;
            }

            try
            {
                //make sure that the choices are in appropriate positions
                if (!m_checkErrors.Checked && !m_checkWarnings.Checked && !m_checkInformation.Checked)
                {
                    m_cbPriority.SelectedItem = m_npiNone;
                }


                // Save level setting
                NotificationPriorityItem item = m_cbPriority.SelectedItem as NotificationPriorityItem;
                // The drop-down is a DropDownList, so it holds null only when no item is selected;
                // the stored PriorityFilter is then left as it was.
                if (item != null)
                {
                    m_Handler.PriorityFilter = item.Priority;
                }

                // Rebuilt from scratch from the three boxes, e.g. only Errors and Information
                // checked gives ERR|INFO, and none checked gives zero.
                m_Handler.TypeFilter = (m_checkErrors.Checked ? NotifyHandler.ePQ_NOTIFY_TYPE.VPRONOTIFYTYPE_ERR : 0) |
                                       (m_checkWarnings.Checked ? NotifyHandler.ePQ_NOTIFY_TYPE.VPRONOTIFYTYPE_WARN : 0) |
                                       (m_checkInformation.Checked ? NotifyHandler.ePQ_NOTIFY_TYPE.VPRONOTIFYTYPE_INFO : 0);

                NotifyHandler.INotifyLog iLogFile = null;
                if (m_Handler != null)
                {
                    iLogFile = m_Handler as NotifyHandler.INotifyLog;
                }
                if (iLogFile != null)
                {
                    try
                    {
                        // Limits in KB, matching the control's own Minimum and Maximum.
                        uint minSize = 100;
                        uint maxSize = 1048576;
                        uint numValue = Convert.ToUInt32(m_nudMaxSize.Value);
                        // An empty text part also counts as out of range even when Value still
                        // holds a number.
                        if ((numValue < minSize) || (numValue > maxSize) || (m_nudMaxSize.Text.Length == 0))
                        {
                            UI.Forms.AlertDialog.Show(
                                StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", minSize, maxSize), Text,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
                            m_nudMaxSize.Focus();
                            // The stored MaxSize stays as it was and the control shows it again;
                            // Apply carries on and saves the remaining settings.
                            m_nudMaxSize.Value = Convert.ToInt32(iLogFile.MaxSize);
                        }
                        else
                        {
                            // Only a value within range reaches the handler.
                            iLogFile.MaxSize = numValue;
                        }
                    }
                    catch
                    {
                        UI.Forms.AlertDialog.Show(
                                    StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 1, 999999999), Text,                                    
                                    MessageBoxButtons.OK, MessageBoxIcon.Error);
                        m_nudMaxSize.Focus();
                        // Reached when the conversion or the control assignment throws; here Apply
                        // stops before FilePath or the handler are saved.
                        return false;
                    }
                    
                    
                    // FilePath receives the whole normalized folder path from the text box.
                    iLogFile.FilePath = m_tbFile.Text;
                }
            }

            catch (Exception exc)
            {
                Result r = new Result("ERR_VALIDATING_SETTINGS");
                VProUtils.ShowErrorMessage(this.Handle, Text, r, exc.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            try
            {
                // Stores the edited handler back under the same key; until this runs the changes
                // exist only on the local object.
                m_Connection.Protector.NotificationHandler[CLSID_NOTIFY_HANDLER_LOGFILE] = m_Handler;
            }
            catch (Exception exc)
            {
                Result r = new Result("ERR_UPDATING_SETTINGS");
                VProUtils.ShowErrorMessage(this.Handle, Text, r, exc.Message, VProUtils.MessageFlags.Error);
                return false;
            }

            try
            {
                // Sends a test notification through the Protector using the VProAuto enums, not
                // the NotifyHandler ones used for the filters.
                m_Connection.Protector.Notify(VProAuto.ePQ_NOTIFY_TYPE.VPRONOTIFYTYPE_USER8,
                                              VProAuto.ePQ_NOTIFY_PRIORITY.VPRONOTIFYPRI_LO,
                                              0,
                                              StringTable.GetString("NOTIFY_TEST_SUBJECT"),
                                              StringTable.GetString("NOTIFY_TEST_SOURCE"));

            }
            catch (Exception exc)
            {
                // On failure the user is asked whether to keep the saved settings; answering Yes
                // lets Apply succeed anyway.
                if (DialogResult.Yes !=
                    UI.Forms.AlertDialog.Show(
                        StringTable.Format("ERR_TESTING_NOTIFY_SETTINGS", VProUtils.GetErrorMessage(exc.Message, false)),
                        Text,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return false;
                }
            }

            // Cleared only after the handler was stored and the test either passed or was
            // accepted.
            isDirty = false;
            return true;
        }
		
        //====================================================================
        private void OnChanged(object sender, System.EventArgs e) 
		{
            // Skips the programmatic checkbox and text changes made during Load.
            if (initialized)
            {            
			    DlgParent.NotifyDataChanged(this);
            }
		}

        //====================================================================
        //method that lets you check, uncheck all the notifications and disable/enable the individual
        //priority level when the level to notify drop down is changed.
        private void OnPriorityChanged(object sender, System.EventArgs e)
        {
            // True when a real level is chosen, and applied below to the Enabled state of all
            // three checkboxes.
            bool ch = false;
            // Compared by reference with the item built in LoadStrings.
            if (m_cbPriority.SelectedItem as NotificationPriorityItem == m_npiNone)
            {
                ch = false;
                //this is just bugproofing here: we need to preserve a user's selection even if they 
                //go in and set the drop down to anything EXCEPT none.  That means that we need to remember the
                //checkbox states and set them after we bring the dropdown back...
                if (this.m_checkErrors.Enabled == true)
                {
                    //remember the state
                    m_bErrorCheck = this.m_checkErrors.Checked;
                    m_bWarningCheck = this.m_checkWarnings.Checked;
                    m_bInfoCheck = this.m_checkInformation.Checked;

                    //uncheck the checkboxes
                    this.m_checkErrors.Checked = false;
                    this.m_checkWarnings.Checked = false;
                    this.m_checkInformation.Checked = false;
                }          
              
            }
            else
            {
                ch = true;

                //we need to preserve the user's selection
                if (this.m_checkErrors.Enabled == false)
                {
                    this.m_checkErrors.Checked = m_bErrorCheck;
                    this.m_checkWarnings.Checked = m_bWarningCheck;
                    this.m_checkInformation.Checked = m_bInfoCheck;

                }
            }

            this.m_checkErrors.Enabled = ch;
            this.m_checkWarnings.Enabled = ch;
            this.m_checkInformation.Enabled = ch;
            
            // Unlike OnChanged, this handler still sets the checkboxes while initialized is false;
            // only the change report is held back.
            if (initialized)
            {
                DlgParent.NotifyDataChanged(this);
            }
        }
        //====================================================================
        private void m_nudMaxSize_ValueChanged(object sender, System.EventArgs e)
        {
            if (initialized)
            {
                DlgParent.NotifyDataChanged(this);
            }
        }
        //====================================================================
        private void m_btnBrowse_Click(object sender, System.EventArgs e)
        {
            try
            {
                // Case-insensitive name comparison decides whether the Protector runs on this
                // machine.
                bool localdir = (string.Compare(System.Environment.MachineName, m_Connection.Protector.ConnectedComputer, true) == 0);
                FolderID browseRoot = FolderID.Desktop;
                if (!localdir)
                {
                    // For a remote Protector the dialog starts at the network root instead of the
                    // desktop.
                    browseRoot = FolderID.NetworkNeighborhood;
                }

                string browseTitle = StringTable.GetString("LABEL_IMAGEJOBFOLDERSEDITOR_LOCATION");
                // The current text is passed as the folder to start from.
                string path = ProtectorUtils.ShellBrowseForFolder(this.ParentForm, browseTitle, 
                    BrowseFlags.RestrictToFilesystem | BrowseFlags.NewDialogStyle,
                    browseRoot, browseHidden, m_tbFile.Text.ToString());

                // A null result leaves the text box as it was.
                if (path != null)
                {
                    m_tbFile.Text = path;
                }
            }
            catch (Exception e1)
            {
                Result r = new Result("ERR_GENERIC");
                VProUtils.ShowErrorMessage(this.Handle, ParentForm.Text, r, e1.Message, VProUtils.MessageFlags.Error);
            }
        }
        //====================================================================
        private void m_nudMaxSize_Leave(object sender, System.EventArgs e)
        {
            // Read before any check, because an empty text part must be handled apart from Value.
            int length = m_nudMaxSize.Text.Length;
            // Pulls the value back into 100 to 1048576: empty text becomes 100, below range
            // becomes 100, above becomes 1048576, and then the range error is shown.
            if ((m_nudMaxSize.Value < 100) || (m_nudMaxSize.Value > 1048576) || (length == 0))
            {
                if (length == 0)
                {
                    // Both Text and Value are set so the displayed text and the value agree.
                    m_nudMaxSize.Text = "100";
                    m_nudMaxSize.Value = 100;
                } 
                else if (m_nudMaxSize.Value < 100)
                {
                    m_nudMaxSize.Value = 100;
                }
                else
                {
                    m_nudMaxSize.Value = 1048576;
                }
                UI.Forms.AlertDialog.Show(
                         StringTable.Format("ERR_NUMBER_NOT_IN_RANGE", 100, 1048576), Text,
                         MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Focus is put back on the control so the user sees the corrected value.
                m_nudMaxSize.Focus();                
                return;
            }
        }

        //====================================================================
        private void m_nudMaxSize_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Reports a change on every key press, since typing in the text part does not raise
            // ValueChanged until the control validates its text.
            if (initialized)
            {
                DlgParent.NotifyDataChanged(this);
            }
        }
        //====================================================================
        protected override void Dispose( bool disposing )
		{
			// Only on an explicit dispose are the designer components released; the base class
			// disposes the child controls.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

        //====================================================================
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_checkInformation = new System.Windows.Forms.CheckBox();
            this.m_checkWarnings = new System.Windows.Forms.CheckBox();
            this.m_checkErrors = new System.Windows.Forms.CheckBox();
            this.m_cbPriority = new System.Windows.Forms.ComboBox();
            this.m_labelPriority = new System.Windows.Forms.Label();
            this.m_labelFile = new System.Windows.Forms.Label();
            this.m_tbFile = new System.Windows.Forms.TextBox();
            this.m_labelMaxSize = new System.Windows.Forms.Label();
            this.m_labelKB = new System.Windows.Forms.Label();
            this.m_nudMaxSize = new System.Windows.Forms.NumericUpDown();
            this.m_btnBrowse = new UI.Controls.SymButton();
            this.m_gbPriorityLevel = new System.Windows.Forms.GroupBox();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudMaxSize)).BeginInit();
            this.m_gbPriorityLevel.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_checkInformation
            // 
            this.m_checkInformation.AutoSize = true;
            this.m_checkInformation.Location = new System.Drawing.Point(21, 118);
            this.m_checkInformation.Name = "m_checkInformation";
            this.m_checkInformation.Size = new System.Drawing.Size(83, 18);
            this.m_checkInformation.TabIndex = 9;
            this.m_checkInformation.Text = "*Information";
            this.m_checkInformation.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_checkWarnings
            // 
            this.m_checkWarnings.AutoSize = true;
            this.m_checkWarnings.Location = new System.Drawing.Point(21, 94);
            this.m_checkWarnings.Name = "m_checkWarnings";
            this.m_checkWarnings.Size = new System.Drawing.Size(76, 18);
            this.m_checkWarnings.TabIndex = 8;
            this.m_checkWarnings.Text = "*Warnings";
            this.m_checkWarnings.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_checkErrors
            // 
            this.m_checkErrors.AutoSize = true;
            this.m_checkErrors.Location = new System.Drawing.Point(21, 70);
            this.m_checkErrors.Name = "m_checkErrors";
            this.m_checkErrors.Size = new System.Drawing.Size(60, 18);
            this.m_checkErrors.TabIndex = 7;
            this.m_checkErrors.Text = "*Errors";
            this.m_checkErrors.CheckedChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_cbPriority
            // 
            this.m_cbPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.m_cbPriority.FormattingEnabled = true;
            this.m_cbPriority.Location = new System.Drawing.Point(7, 38);
            this.m_cbPriority.Name = "m_cbPriority";
            this.m_cbPriority.Size = new System.Drawing.Size(250, 22);
            this.m_cbPriority.TabIndex = 6;
            this.m_cbPriority.SelectedIndexChanged += new System.EventHandler(this.OnPriorityChanged);
            // 
            // m_labelPriority
            // 
            this.m_labelPriority.AutoSize = true;
            this.m_labelPriority.Location = new System.Drawing.Point(7, 21);
            this.m_labelPriority.Name = "m_labelPriority";
            this.m_labelPriority.Size = new System.Drawing.Size(115, 14);
            this.m_labelPriority.TabIndex = 5;
            this.m_labelPriority.Text = "*Minimum priority level:";
            // 
            // m_labelFile
            // 
            this.m_labelFile.AutoSize = true;
            this.m_labelFile.Location = new System.Drawing.Point(7, 166);
            this.m_labelFile.Name = "m_labelFile";
            this.m_labelFile.Size = new System.Drawing.Size(89, 14);
            this.m_labelFile.TabIndex = 10;
            this.m_labelFile.Text = "*Log file location:";
            // 
            // m_tbFile
            // 
            this.m_tbFile.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_tbFile.Location = new System.Drawing.Point(10, 183);
            this.m_tbFile.Name = "m_tbFile";
            this.m_tbFile.Size = new System.Drawing.Size(221, 20);
            this.m_tbFile.TabIndex = 11;
            this.m_tbFile.TextChanged += new System.EventHandler(this.OnChanged);
            // 
            // m_labelMaxSize
            // 
            this.m_labelMaxSize.AutoSize = true;
            this.m_labelMaxSize.Location = new System.Drawing.Point(7, 213);
            this.m_labelMaxSize.Name = "m_labelMaxSize";
            this.m_labelMaxSize.Size = new System.Drawing.Size(98, 14);
            this.m_labelMaxSize.TabIndex = 12;
            this.m_labelMaxSize.Text = "*Maximum file size:";
            // 
            // m_labelKB
            // 
            this.m_labelKB.AutoSize = true;
            this.m_labelKB.Location = new System.Drawing.Point(96, 233);
            this.m_labelKB.Name = "m_labelKB";
            this.m_labelKB.Size = new System.Drawing.Size(25, 14);
            this.m_labelKB.TabIndex = 14;
            this.m_labelKB.Text = "*KB";
            // 
            // m_nudMaxSize
            // 
            this.m_nudMaxSize.Location = new System.Drawing.Point(10, 230);
            this.m_nudMaxSize.Maximum = new decimal(new int[] {
            1048576,
            0,
            0,
            0});
            this.m_nudMaxSize.Minimum = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_nudMaxSize.Name = "m_nudMaxSize";
            this.m_nudMaxSize.Size = new System.Drawing.Size(82, 20);
            this.m_nudMaxSize.TabIndex = 15;
            this.m_nudMaxSize.Value = new decimal(new int[] {
            100,
            0,
            0,
            0});
            this.m_nudMaxSize.ValueChanged += new System.EventHandler(this.m_nudMaxSize_ValueChanged);
            this.m_nudMaxSize.Leave += new System.EventHandler(this.m_nudMaxSize_Leave);
            this.m_nudMaxSize.KeyDown += new System.Windows.Forms.KeyEventHandler(this.m_nudMaxSize_KeyDown);
            // 
            // m_btnBrowse
            // 
            this.m_btnBrowse.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_btnBrowse.Location = new System.Drawing.Point(238, 182);
            this.m_btnBrowse.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnBrowse.Name = "m_btnBrowse";
            this.m_btnBrowse.Size = new System.Drawing.Size(96, 23);
            this.m_btnBrowse.TabIndex = 16;
            this.m_btnBrowse.Text = "*Bro&wse...";
            this.m_btnBrowse.UseVisualStyleBackColor = false;
            this.m_btnBrowse.Click += new System.EventHandler(this.m_btnBrowse_Click);
            // 
            // m_gbPriorityLevel
            // 
            this.m_gbPriorityLevel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbPriorityLevel.Controls.Add(this.m_checkErrors);
            this.m_gbPriorityLevel.Controls.Add(this.m_checkWarnings);
            this.m_gbPriorityLevel.Controls.Add(this.m_checkInformation);
            this.m_gbPriorityLevel.Controls.Add(this.m_cbPriority);
            this.m_gbPriorityLevel.Controls.Add(this.m_labelPriority);
            this.m_gbPriorityLevel.Location = new System.Drawing.Point(7, 7);
            this.m_gbPriorityLevel.Name = "m_gbPriorityLevel";
            this.m_gbPriorityLevel.Size = new System.Drawing.Size(322, 147);
            this.m_gbPriorityLevel.TabIndex = 17;
            this.m_gbPriorityLevel.TabStop = false;
            this.m_gbPriorityLevel.Text = "*Priority Level";
            // 
            // RADPageOptionsNotLog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_gbPriorityLevel);
            this.Controls.Add(this.m_btnBrowse);
            this.Controls.Add(this.m_nudMaxSize);
            this.Controls.Add(this.m_labelKB);
            this.Controls.Add(this.m_labelMaxSize);
            this.Controls.Add(this.m_tbFile);
            this.Controls.Add(this.m_labelFile);
            this.HeaderDescription = "LABEL_OPTIONS_NOTIFY_LOGFILE_DESC";
            this.HeaderTitle = "SHORT_NAME_LOG_FILE_NOTIFICATION";
            this.Name = "RADPageOptionsNotLog";
            this.PageGroup = "TAB_AGENTPP_NOTIFICATIONS";
            this.PageTitle = "SHORT_NAME_LOG_FILE_NOTIFICATION";
            this.Size = new System.Drawing.Size(340, 278);
            this.Load += new System.EventHandler(this.RADPageOptionsNotLog_Load);
            ((System.ComponentModel.ISupportInitialize)(this.m_nudMaxSize)).EndInit();
            this.m_gbPriorityLevel.ResumeLayout(false);
            this.m_gbPriorityLevel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
	#endregion

    }//end of class
}
