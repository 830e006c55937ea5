/*
 * A WinForms panel that shows one image job: a property list, its description, a row per backed-up
 * volume and a schedule tab. Setting JobItem or Volumes re-runs ShowProperties, which moves itself
 * onto the UI thread, clears every field and fills them again by job type. Connection decides
 * whether the schedule tab is shown, and is also where a fresh volume list comes from when a job's
 * volume ID is missing from the cached list. Each drive row is a VolumeLocationItem that builds
 * its own three columns when it is constructed.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Drawing;
using System.Windows.Forms;

using UI.Controls;
using UI.Themes;

using VPro.Resources;


namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for UCtrlJobDetails.
	/// </summary>
	public class UCtrlJobDetails : SymUserControl
	{

        private System.Windows.Forms.TextBox m_tbDescription;
        private System.Windows.Forms.Label m_labelDescription;
        private System.Windows.Forms.ListView m_listDrives;
        private System.Windows.Forms.ColumnHeader m_colVolume;
        private System.Windows.Forms.ColumnHeader m_colLocation;
        private System.Windows.Forms.ToolStrip m_tsJobs;
        private System.Windows.Forms.ToolStripLabel m_lblJobDetailsTitle;
        private System.Windows.Forms.TabControl m_tabControl;
        private System.Windows.Forms.TabPage m_tpGeneral;
        private System.Windows.Forms.TabPage m_tpSchedule;
		private System.Windows.Forms.TextBox m_txtBottomSchedule;
		private System.Windows.Forms.TextBox m_txtTopSchedule;
		private System.Windows.Forms.Label m_lblBottomSchedule;
		private System.Windows.Forms.Label m_lblTopSchedule;
        private System.Windows.Forms.ColumnHeader m_colFilename;
        private System.Windows.Forms.ListView m_listProperties;
        private System.Windows.Forms.ColumnHeader m_colPropName;
        private System.Windows.Forms.ColumnHeader m_colPropValue;
        /// <summary>
        /// Kept in step with m_ImageJob by the JobItem setter: m_ImageJob is non-null only while
        /// this is non-null, which ShowProperties relies on when it reads OffsiteStatus.
        /// </summary>
        private OtherJobItem m_JobItem = null;
        private VProObj.ImageJob m_ImageJob = null;
        /// <summary>
        /// Cached volume list used to resolve the job's volume IDs; ShowProperties may replace it
        /// with the connection's list when an ID is not found.
        /// </summary>
        private object[] m_Volumes = null;
        /// <summary>
        /// Needed both for the licensing check in the Connection setter and for re-reading volumes
        /// in ShowProperties, so it must be set before a volume lookup can miss.
        /// </summary>
        private VProConnection  m_Connection; //module level member so we know connection/site
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

		public UCtrlJobDetails()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            m_lblJobDetailsTitle.Font =
                    Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TOOL_STRIP_TEXT, FontStyle.Bold);
            LoadStrings();
		}


        public override void LocalizeText()
        {
        }


        private void LoadStrings()
        {
            m_colPropName.Text = StringTable.GetString("COL_PROPERTY");
            m_colPropValue.Text = StringTable.GetString("COL_VALUE");
            m_lblJobDetailsTitle.Text = StringTable.GetString("HEADER_DETAILS");
            m_labelDescription.Text = StringTable.GetString("UIM_LABEL_EVENTPROPERTY_DESCRIPTION");

			m_colVolume.Text = StringTable.GetString("COL_VOLUMES_DRIVENAME");
			m_colLocation.Text = StringTable.GetString("COL_LOCATION");
			m_colFilename.Text = StringTable.GetString("COL_IMAGEJOBFOLDERSEDITOR_FILE");
			m_lblBottomSchedule.Text = StringTable.GetString("LABEL_POINT_SCHEDULE");
			m_lblTopSchedule.Text = StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");
            m_tpGeneral.Text = StringTable.GetString("LABEL_GENERAL");
            m_tpSchedule.Text = StringTable.GetString("TITLE_SCHEDULE");
            m_txtTopSchedule.Text = "";
            m_txtBottomSchedule.Text = "";
        }

        /// <summary>
        /// Write-only; each assignment, including null, redraws the whole panel, and null leaves
        /// every field empty.
        /// </summary>
        public OtherJobItem JobItem
        {
            set
            {
                m_JobItem = value;

                if(m_JobItem != null)
                    m_ImageJob = m_JobItem.ImageJob;
                else
                    m_ImageJob = null;

                ShowProperties();
            }
        }

        /// <summary>
        /// Write-only; assigning a new list redraws the panel so drive rows can resolve against it.
        /// </summary>
        public object[] Volumes
        {
            set
            {
                m_Volumes = value;
                ShowProperties();
            }
        }

        public VProConnection Connection
        {
            set
            {
                m_Connection = value;
				
				// The schedule page is removed first so that setting Connection more than once
				// never adds it twice; when licensing allows it, it is added back as the last tab.
				m_tabControl.TabPages.Remove( m_tpSchedule );
				if ( (new LicensingAbilities( m_Connection )).IsBackupSchedulingEnabled )
				{
					m_tabControl.TabPages.Add( m_tpSchedule );
				}
            }
        }

        private void ShowProperties()
        {
            // Setters may be called off the UI thread; the call is queued with BeginInvoke and
            // returns at once, and the queued run reads the fields as they are when it executes.
            if(this.InvokeRequired)
            {
                this.BeginInvoke(new MethodInvoker(ShowProperties));
                return;
            }

            try
            {
                // Layout is held off while many controls change; ResumeLayout(false) in finally
                // releases it even after an error, without forcing an immediate layout pass.
                this.SuspendLayout();

                // Everything is cleared before anything is filled, so a null job or an exception
                // part way through never leaves the previous job's values on screen.
                m_listProperties.Items.Clear();
                m_txtTopSchedule.Text = "";
                m_txtBottomSchedule.Text = "";
                m_tbDescription.Text = "";
                m_lblBottomSchedule.Visible = false;
                m_txtBottomSchedule.Visible = false;
                m_listDrives.Items.Clear();

                if(m_ImageJob != null)
                {
                    String sType = null;
                    String sCompression = null;
                    String sQuota = null;
                    String sVerify = null;
                    String sManaged = null;
					String sOffsiteMsg = null;

                    // NORMAL and BALANCE both show the medium label; any value not listed,
                    // including unknown ones, falls through to the "none" label.
                    switch( m_ImageJob.Compression )
                    {
						case VProObj.eIMAGE_COMPRESSION.IMAGE_COMPRESSION_HIGH:
                            sCompression = StringTable.GetString("IMAGE_COMPRESSION_HIGH");
                            break;
                        case VProObj.eIMAGE_COMPRESSION.IMAGE_COMPRESSION_NORMAL:
						case VProObj.eIMAGE_COMPRESSION.IMAGE_COMPRESSION_BALANCE:
                            sCompression = StringTable.GetString("IMAGE_COMPRESSION_MEDIUM");
                            break;
						case VProObj.eIMAGE_COMPRESSION.IMAGE_COMPRESSION_LOW:
                            sCompression = StringTable.GetString("IMAGE_COMPRESSION_LOW");
                            break;
                        default:
                            sCompression = StringTable.GetString("IMAGE_COMPRESSION_NONE");
                            break;
                    }

                    // This default key is overwritten in every branch below; it chooses the label
                    // of the quota row added later.
                    String sSchedule = "LABEL_IMAGEJOBPROPERTY_QUOTA_FULL";

                    // The full-backup task and the incremental task are read once here; either may
                    // be null, in which case its schedule box stays empty.
                    VProScheduler.Task tsk = m_ImageJob.Task as VProScheduler.Task;
                    VProScheduler.Task incTask = m_ImageJob.IncrementalTask as VProScheduler.Task;

                    // Job type picks which task feeds each box: file/folder and seed jobs show the
                    // incremental task on top, full backup shows the main task on top, and every
                    // other type shows the incremental task on top and the main task below.
                    if(m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_FILE_FOLDER)
                    {
                        sSchedule = "LABEL_IMAGEJOBPROPERTY_QUOTA_FF";
                        sType = StringTable.GetString("IMAGEJOB_TYPE_FILE_FOLDER");
						m_lblTopSchedule.Text = StringTable.GetString("LABEL_FF_SCHEDULE_DESC");
						if ( incTask != null )
						{
							m_txtTopSchedule.Text = ProtectorUtils.FixLineFeeds(
							 StringTable.Format( "SCHEDULE_DESCRIPTION_FORMAT2", incTask.DisplayName, ProtectorUtils.GetNextRunTimeString( m_ImageJob, incTask ) ));
						}
						m_lblBottomSchedule.Visible = false;
						m_txtBottomSchedule.Visible = false;
                    }
                    else if( m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_SEED_FAST_BACKUP )
                    {
						sSchedule = "LABEL_IMAGEJOBPROPERTY_QUOTA_SET";
                        sType = StringTable.GetString("UIM_TYPE_BASE_AND_INCREMENTAL");
						m_lblTopSchedule.Text = StringTable.GetString("LABEL_POINT_SCHEDULE");
						if ( incTask != null )
						{
							m_txtTopSchedule.Text = ProtectorUtils.FixLineFeeds(
							 StringTable.Format( "SCHEDULE_DESCRIPTION_FORMAT2", incTask.DisplayName, ProtectorUtils.GetNextRunTimeString( m_ImageJob, incTask ) ));
						}
						m_lblBottomSchedule.Visible = true;
						m_txtBottomSchedule.Visible = true;
						
						m_lblBottomSchedule.Text = StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");
						String sBaseInterval = null;
						// Only jobs that implement IImageJob2 expose BaseInterval; otherwise the
						// bottom box keeps the empty text set above.
						VProObj.IImageJob2 ij2 = m_ImageJob as VProObj.IImageJob2;
						if ( ij2 != null )
						{
							sBaseInterval = VProUtils.GetBaseIntervalString( ij2.BaseInterval );
						}
						if ( sBaseInterval != null )
						{
							m_txtBottomSchedule.Text = sBaseInterval;
						}
                    }
                    else if( m_ImageJob.Type == VProObj.eIMAGE_TYPE.IMAGE_TYPE_FULL_BACKUP )
                    {
                        sSchedule = "LABEL_IMAGEJOBPROPERTY_QUOTA_FULL";
                        sType = StringTable.GetString("UIM_TYPE_FULL_BACKUP");
						m_lblTopSchedule.Text = StringTable.GetString("LABEL_FULL_SCHEDULE_DESC");
						if ( tsk != null )
						{
							m_txtTopSchedule.Text = ProtectorUtils.FixLineFeeds(
							 StringTable.Format( "SCHEDULE_DESCRIPTION_FORMAT2", tsk.DisplayName, ProtectorUtils.GetNextRunTimeString( m_ImageJob, tsk ) ));
						}
						m_lblBottomSchedule.Visible = false;
						m_txtBottomSchedule.Visible = false;
                    }
                    else
                    {
                        // Any type not matched above, including ones added later, is shown as base
                        // plus incremental with both schedules visible.
                        sSchedule = "LABEL_IMAGEJOBPROPERTY_QUOTA_SET";
                        sType = StringTable.GetString("UIM_TYPE_BASE_AND_INCREMENTAL");

						m_lblTopSchedule.Text = StringTable.GetString("LABEL_POINT_SCHEDULE");
						if ( incTask != null )
						{
							m_txtTopSchedule.Text = ProtectorUtils.FixLineFeeds(
							 StringTable.Format( "SCHEDULE_DESCRIPTION_FORMAT2", incTask.DisplayName, ProtectorUtils.GetNextRunTimeString( m_ImageJob, incTask ) ));
						}
 
						m_lblBottomSchedule.Text = StringTable.GetString("UIM_LABEL_RECOVERY_POINT_SET");
						if ( tsk != null )
						{
							m_txtBottomSchedule.Text = ProtectorUtils.FixLineFeeds(
							 StringTable.Format( "SCHEDULE_DESCRIPTION_FORMAT2", tsk.DisplayName, ProtectorUtils.GetNextRunTimeString( m_ImageJob, tsk ) ));
						}
						m_lblBottomSchedule.Visible = true;
						m_txtBottomSchedule.Visible = true;
                    }
                    
                    // A quota of zero is shown as a text message instead of the number 0; for
                    // example, quota 5 shows "5".
                    if(m_ImageJob.Quota != 0)
                        sQuota = m_ImageJob.Quota.ToString() ?? "";
					else
						sQuota = StringTable.GetString( "MSG_RECOVERY_POINT_SET_LIMIT" );
                    
                    // File/folder jobs leave sVerify and sOffsiteMsg null, and AddJobProperty
                    // skips null values, so those two rows do not appear for them.
                    if(m_ImageJob.Type != VProObj.eIMAGE_TYPE.IMAGE_TYPE_FILE_FOLDER)
                    {
                        if(m_ImageJob.VerifyImage == true)
                            sVerify = StringTable.GetString("LABEL_ENABLED");
                        else
                            sVerify = StringTable.GetString("LABEL_NOT_LICENSED");

                        sOffsiteMsg = m_JobItem.OffsiteStatus;
                    }
					else
					{
						sVerify = null;
					}

                    // The "is" test guards the cast, so jobs that do not implement IImageJob5
                    // simply get no managed row.
                    if(m_ImageJob is VProObj.IImageJob5 && ((VProObj.IImageJob5)m_ImageJob).Managed == true)
                    {
                        sManaged = StringTable.GetString("MSG_MANAGED_REMOTELY");
                    }

                    // Rows appear in this order; the name column is a string-table key resolved in
                    // AddJobProperty, while the value is shown as given.
                    AddJobProperty("COL_NAME", m_ImageJob.DisplayName);
                    AddJobProperty("COL_TYPE", sType);
                    AddJobProperty("LABEL_IMAGEPROPERTY_COMPRESSION", sCompression);
                    AddJobProperty(sSchedule, sQuota);
                    AddJobProperty("LABEL_VERIFY_IMAGE", sVerify);
					AddJobProperty("COL_OFFSITE", sOffsiteMsg);
                    if(sManaged != null) AddJobProperty("MSG_MANAGED_LABEL", sManaged);

                    m_tbDescription.Text = ProtectorUtils.FixLineFeeds(m_ImageJob.Description);

                    // Each entry is cast to string by the foreach; a null Volumes array throws,
                    // and the catch below reports it as an error.
                    object[] volIDs = m_ImageJob.Volumes;
                    foreach(string volID in volIDs)
                    {
                        VProObj.Volume vol = null;
                        
                        // With no cached list there is no lookup at all, and the row is added with
                        // a null volume, which shows a blank volume name.
                        if( m_Volumes != null )
                        {
                            // The loop does not stop at a match, so if several entries accept the
                            // same ID the last one wins.
                            foreach( VProObj.IVolume4 v in m_Volumes )
                            {
                                if(v.IsID(volID))
                                    vol = (VProObj.Volume)v;
                            }
                            
                            // We need to look again to make sure
                            // we have the correct "Volumes" object.
                            if(vol == null)
                            {
                                // On a miss the cache is replaced by the connection's current list
                                // and searched again; the new list stays cached for later IDs and
                                // later redraws.
                                m_Volumes = m_Connection.Volumes;
                                if(m_Volumes != null)
                                {
                                    foreach( VProObj.IVolume4 v in m_Volumes )
                                    {
                                        if(v.IsID(volID))
                                            vol = (VProObj.Volume)v;
                                    }
                                }
                            }
                        }

                        // A row is added for every volume ID, even one that could not be resolved,
                        // so the drive list always has one row per ID.
                        m_listDrives.Items.Add(new VolumeLocationItem(volID, vol, m_ImageJob));
                    }
                }
            }
            catch(Exception e)
            {
                // Any failure while filling the panel is reported in an error dialog owned by this
                // control's window instead of being thrown to the caller.
                Result rmsg = new Result("ERR_IMAGEJOB_PROPERTIES");
                VProUtils.ShowErrorMessage(this.Handle,
                                      StringTable.GetString("TITLE_ERROR"),
                                      rmsg, e.Message, VProUtils.MessageFlags.Error);
            }
            finally
            {
                this.ResumeLayout(false);
            }
        }

        /// <summary>
        /// When focus enters the drive list, the first row is selected if nothing is, so keyboard
        /// users always have a focused row; an empty list is left alone.
        /// </summary>
        private void m_listDrives_Enter(object sender, System.EventArgs e)
        {
            if( m_listDrives.Items.Count > 0)
            {
                if( m_listDrives.SelectedItems.Count > 0 )
                {
                    m_listDrives.SelectedItems[0].EnsureVisible();
                    m_listDrives.SelectedItems[0].Focused = true;
                }
                else
                {
                    m_listDrives.Items[0].Selected = true;
                    m_listDrives.Items[0].Focused = true;
                }
            }
        }

        /// <summary>
        /// Strings are loaded again on Load, after the constructor already did so.
        /// </summary>
        private void UCtrlJobDetails_Load(object sender, System.EventArgs e)
        {
            LoadStrings();
            // All jazz that only needs to happen once goes here.
            m_tbDescription.BackColor = this.BackColor;
            m_txtTopSchedule.BackColor = this.BackColor;
            m_txtBottomSchedule.BackColor = this.BackColor;
            m_listDrives.BackColor = this.BackColor;
        }

        /// <summary>
        /// Rows with a null name key or a null value are skipped, which is how the optional rows
        /// above are left out.
        /// </summary>
        private void AddJobProperty(String sNameId, String sValue)
        {
            if(sNameId != null && sValue != null)
            {
                m_listProperties.Items.Add(new ListViewItem(
                    new string[] {StringTable.GetString(sNameId), sValue}));
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }

		#region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlJobDetails));
            this.m_tbDescription = new System.Windows.Forms.TextBox();
            this.m_listDrives = new System.Windows.Forms.ListView();
            this.m_colVolume = new System.Windows.Forms.ColumnHeader();
            this.m_colLocation = new System.Windows.Forms.ColumnHeader();
            this.m_colFilename = new System.Windows.Forms.ColumnHeader();
            this.m_tsJobs = new System.Windows.Forms.ToolStrip();
            this.m_lblJobDetailsTitle = new System.Windows.Forms.ToolStripLabel();
            this.m_tabControl = new System.Windows.Forms.TabControl();
            this.m_tpGeneral = new System.Windows.Forms.TabPage();
            this.m_listProperties = new System.Windows.Forms.ListView();
            this.m_colPropName = new System.Windows.Forms.ColumnHeader();
            this.m_colPropValue = new System.Windows.Forms.ColumnHeader();
            this.m_labelDescription = new System.Windows.Forms.Label();
            this.m_tpSchedule = new System.Windows.Forms.TabPage();
            this.m_txtBottomSchedule = new System.Windows.Forms.TextBox();
            this.m_txtTopSchedule = new System.Windows.Forms.TextBox();
            this.m_lblTopSchedule = new System.Windows.Forms.Label();
            this.m_lblBottomSchedule = new System.Windows.Forms.Label();
            this.m_tsJobs.SuspendLayout();
            this.m_tabControl.SuspendLayout();
            this.m_tpGeneral.SuspendLayout();
            this.m_tpSchedule.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tbDescription
            // 
            resources.ApplyResources(this.m_tbDescription, "m_tbDescription");
            this.m_tbDescription.BackColor = System.Drawing.SystemColors.Window;
            this.m_tbDescription.Name = "m_tbDescription";
            this.m_tbDescription.ReadOnly = true;
            // 
            // m_listDrives
            // 
            resources.ApplyResources(this.m_listDrives, "m_listDrives");
            this.m_listDrives.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colVolume,
            this.m_colLocation,
            this.m_colFilename});
            this.m_listDrives.FullRowSelect = true;
            this.m_listDrives.GridLines = true;
            this.m_listDrives.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_listDrives.MultiSelect = false;
            this.m_listDrives.Name = "m_listDrives";
            this.m_listDrives.UseCompatibleStateImageBehavior = false;
            this.m_listDrives.View = System.Windows.Forms.View.Details;
            this.m_listDrives.Enter += new System.EventHandler(this.m_listDrives_Enter);
            // 
            // m_colVolume
            // 
            resources.ApplyResources(this.m_colVolume, "m_colVolume");
            // 
            // m_colLocation
            // 
            resources.ApplyResources(this.m_colLocation, "m_colLocation");
            // 
            // m_colFilename
            // 
            resources.ApplyResources(this.m_colFilename, "m_colFilename");
            // 
            // m_tsJobs
            // 
            this.m_tsJobs.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.m_tsJobs.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.m_lblJobDetailsTitle});
            resources.ApplyResources(this.m_tsJobs, "m_tsJobs");
            this.m_tsJobs.Name = "m_tsJobs";
            // 
            // m_lblJobDetailsTitle
            // 
            resources.ApplyResources(this.m_lblJobDetailsTitle, "m_lblJobDetailsTitle");
            this.m_lblJobDetailsTitle.Name = "m_lblJobDetailsTitle";
            // 
            // m_tabControl
            // 
            this.m_tabControl.Controls.Add(this.m_tpGeneral);
            this.m_tabControl.Controls.Add(this.m_tpSchedule);
            resources.ApplyResources(this.m_tabControl, "m_tabControl");
            this.m_tabControl.Name = "m_tabControl";
            this.m_tabControl.SelectedIndex = 0;
            // 
            // m_tpGeneral
            // 
            this.m_tpGeneral.BackColor = System.Drawing.SystemColors.Window;
            this.m_tpGeneral.Controls.Add(this.m_listProperties);
            this.m_tpGeneral.Controls.Add(this.m_tbDescription);
            this.m_tpGeneral.Controls.Add(this.m_labelDescription);
            this.m_tpGeneral.Controls.Add(this.m_listDrives);
            resources.ApplyResources(this.m_tpGeneral, "m_tpGeneral");
            this.m_tpGeneral.Name = "m_tpGeneral";
            // 
            // m_listProperties
            // 
            resources.ApplyResources(this.m_listProperties, "m_listProperties");
            this.m_listProperties.CausesValidation = false;
            this.m_listProperties.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colPropName,
            this.m_colPropValue});
            this.m_listProperties.FullRowSelect = true;
            this.m_listProperties.GridLines = true;
            this.m_listProperties.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_listProperties.MultiSelect = false;
            this.m_listProperties.Name = "m_listProperties";
            this.m_listProperties.UseCompatibleStateImageBehavior = false;
            this.m_listProperties.View = System.Windows.Forms.View.Details;
            // 
            // m_colPropName
            // 
            resources.ApplyResources(this.m_colPropName, "m_colPropName");
            // 
            // m_colPropValue
            // 
            resources.ApplyResources(this.m_colPropValue, "m_colPropValue");
            // 
            // m_labelDescription
            // 
            resources.ApplyResources(this.m_labelDescription, "m_labelDescription");
            this.m_labelDescription.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_labelDescription.Name = "m_labelDescription";
            // 
            // m_tpSchedule
            // 
            this.m_tpSchedule.BackColor = System.Drawing.SystemColors.Window;
            this.m_tpSchedule.Controls.Add(this.m_txtBottomSchedule);
            this.m_tpSchedule.Controls.Add(this.m_txtTopSchedule);
            this.m_tpSchedule.Controls.Add(this.m_lblTopSchedule);
            this.m_tpSchedule.Controls.Add(this.m_lblBottomSchedule);
            resources.ApplyResources(this.m_tpSchedule, "m_tpSchedule");
            this.m_tpSchedule.Name = "m_tpSchedule";
            // 
            // m_txtBottomSchedule
            // 
            resources.ApplyResources(this.m_txtBottomSchedule, "m_txtBottomSchedule");
            this.m_txtBottomSchedule.Name = "m_txtBottomSchedule";
            this.m_txtBottomSchedule.ReadOnly = true;
            // 
            // m_txtTopSchedule
            // 
            resources.ApplyResources(this.m_txtTopSchedule, "m_txtTopSchedule");
            this.m_txtTopSchedule.Name = "m_txtTopSchedule";
            this.m_txtTopSchedule.ReadOnly = true;
            // 
            // m_lblTopSchedule
            // 
            resources.ApplyResources(this.m_lblTopSchedule, "m_lblTopSchedule");
            this.m_lblTopSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_lblTopSchedule.Name = "m_lblTopSchedule";
            // 
            // m_lblBottomSchedule
            // 
            resources.ApplyResources(this.m_lblBottomSchedule, "m_lblBottomSchedule");
            this.m_lblBottomSchedule.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.m_lblBottomSchedule.Name = "m_lblBottomSchedule";
            // 
            // UCtrlJobDetails
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.m_tabControl);
            this.Controls.Add(this.m_tsJobs);
            resources.ApplyResources(this, "$this");
            this.Name = "UCtrlJobDetails";
            this.Load += new System.EventHandler(this.UCtrlJobDetails_Load);
            this.m_tsJobs.ResumeLayout(false);
            this.m_tsJobs.PerformLayout();
            this.m_tabControl.ResumeLayout(false);
            this.m_tpGeneral.ResumeLayout(false);
            this.m_tpGeneral.PerformLayout();
            this.m_tpSchedule.ResumeLayout(false);
            this.m_tpSchedule.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
		#endregion
	}

    /// <summary>
    /// One row of the drive list: the volume's display name, the job's backup location and, for
    /// image jobs, the file spec for that volume; all three are computed once in the constructor.
    /// </summary>
    internal class VolumeLocationItem : ListViewItem
    {
        /// <summary>
        /// These indices follow the order of the drive list's columns: volume, location, file name.
        /// </summary>
        public const int COLUMN_VOLUME = 0;
        public const int COLUMN_LOCATION = 1;
        public const int COLUMN_FILENAME = 2;

        private String m_sVolID;
        private VProObj.Volume m_Volume;
        private VProObj.ImageJob m_ImageJob;

        /// <summary>
        /// vol may be null when the ID could not be resolved; the row then shows an empty volume
        /// name and an empty file name.
        /// </summary>
        public VolumeLocationItem( String sVolID, VProObj.Volume vol, VProObj.ImageJob job )
        {
            this.BackColor = SystemColors.Control;
            m_sVolID = sVolID;
            m_Volume = vol;
            m_ImageJob = job;
            ShowProperties();
        }

        private void ShowProperties()
        {
            try
            {
                // Subitems are inserted in column order so each one ends up at its column
                // constant.
                this.SubItems.Insert(VolumeLocationItem.COLUMN_VOLUME,
                    new ListViewItem.ListViewSubItem(this, m_Volume != null ? VProUtils.GetVolumeDisplayText(m_Volume) : ""));

                // The location comes from the job as a whole, so every row of one job shows the
                // same location; null becomes an empty string.
                String sLocation = ProtectorUtils.GetBackupLocation(m_ImageJob);
                if(sLocation == null) sLocation = "";
                this.SubItems.Insert(VolumeLocationItem.COLUMN_LOCATION,
                    new ListViewItem.ListViewSubItem(this, sLocation));

                String sFilename = "";
                // The file name is looked up only for non file/folder jobs with a resolved volume,
                // using the volume ID as the key; a location that is not an IFolderLocation leaves
                // it empty.
                if( m_Volume != null && m_ImageJob.Type != VProObj.eIMAGE_TYPE.IMAGE_TYPE_FILE_FOLDER )
                {
                    VProObj.IFolderLocation folderLocation = m_ImageJob.get_Location( m_sVolID ) as VProObj.IFolderLocation;
                    if ( folderLocation != null )
                    {
                        sFilename = folderLocation.FileSpec;
                    }                    
                }

                this.SubItems.Insert(VolumeLocationItem.COLUMN_FILENAME,
                    new ListViewItem.ListViewSubItem(this, sFilename));
             }
            catch(Exception e)
            {
                // On failure the volume cell is left empty and the location cell shows the error
                // text; no file name cell is added.
                this.SubItems.Insert(VolumeLocationItem.COLUMN_VOLUME,
                    new ListViewItem.ListViewSubItem(this, ""));
                this.SubItems.Insert(VolumeLocationItem.COLUMN_LOCATION,
                    new ListViewItem.ListViewSubItem(this, VProUtils.GetErrorMessage(e.Message, false)));
            }
        }
    }
}
