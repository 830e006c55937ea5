using System.Collections.Generic;

namespace VPro.GaldaLia.WizardCreate
{
	using System;
	using System.Drawing;
	using System.ComponentModel;
	using System.Windows.Forms;

	using UI;
	using GaldaLia;
	using UI.Controls;
	using UI.Wizards;
	using UI.Themes;
	using VProAuto;
	using VProObj;

	// Wizard page for creating a Volume selection list for users to select from
	public class WizPageVolumeRelationships : ClassicWizardPage
	{
		#region Constructors
		//Initialize the control
		public WizPageVolumeRelationships(IImgJobContainer imgJobContainer, VProConnection connection, ImageJob ij)
		{
			m_Connection = connection;
			m_Protector = connection.Protector;
			m_ImageJob = ij;
			m_ImageJobContainer = imgJobContainer;

			InitializeComponent();
			LoadStrings();
		}
		#endregion

		/// <summary>
		/// Static, so every instance of this page and other wizards see the same list. It must be
		/// set before the page loads.
		/// </summary>
		public static List<string> AllVolTags
		{
			get { return mlAllVolTags; }
			set { mlAllVolTags = value; }
		}

		/// <summary>
		/// Must be non-null before Load or Activate runs. A null list makes UpdateVolList throw,
		/// and the user sees the volume-properties error with an empty list.
		/// </summary>
		public static List<Volume> RelatedVolumes
		{
			get { return mlRelatedVolumes; }
			set { mlRelatedVolumes = value; }
		}

		#region Event Handlers
		private void WizPageVolumeRelationships_Load(object sender, System.EventArgs e)
		{
			// Set up image list for volumes
			m_lvSuggestedVolumes.SmallImageList = ImageService.PrimaryImageList16;
			
			// Load runs again on every Activate. Clearing first keeps exactly these three columns,
			// in this order, however often it runs.
			m_lvSuggestedVolumes.Columns.Clear();
			m_lvSuggestedVolumes.Columns.Insert(0, m_colName);
			m_lvSuggestedVolumes.Columns.Insert(1, m_colSize);
			m_lvSuggestedVolumes.Columns.Insert(2, m_colUsedSpace);			

			// UpdateVolList only appends, so without this each Back/Next visit would add the
			// related drives again.
			m_lvSuggestedVolumes.Items.Clear();
			UpdateVolList();

			m_colName.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
			m_colUsedSpace.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
			
			// Every visit resets the choice to include all drives, so an earlier custom selection
			// is lost. New items are already checked, so the list matches this mode even when
			// CheckedChanged does not fire.
			m_rbIncludeVolumes.Checked = true;
			m_rbIncludeVolumes.Focus();

		}

		// User is able to localize the content of the wizard.  By default，all text/strings will display as
		// provided by the wizard but developers can override this method to provide the localized
		// version of the strings.
		// IMPORTANT - This must be called AFTER the this.Wizard (parent) has been set!
		public override void LocalizeText()
		{
		}

		#endregion

		#region Members

		private void LoadStrings()
		{
			m_tbNote.ForeColor = SystemColors.WindowText;

			HeaderTitle = Resources.StringTable.GetString("TITLE_VOLUMES_WITH_LIKE_TAGS");
			headerDescription = Resources.StringTable.GetString("DESCRIPTION_VOLUMES_WITH_LIKE_TAGS");
			m_colName.Text = Resources.StringTable.GetString("COL_VOLUMES_DRIVENAME");
			m_colSize.Text = Resources.StringTable.GetString("COL_SIZE");
			m_colUsedSpace.Text = Resources.StringTable.GetString("COL_VOL_APPLICATION");

			m_rtbInfoWindow.Clear();
			m_rtbInfoWindow.Text += Resources.StringTable.GetString("MSG_VOLUMES_WITH_LIKE_TAGS");

			m_rbIncludeVolumes.Text = Resources.StringTable.GetString("RBTN_INCLUDE_VOLUME");
			m_rbCustomSelectVolumes.Text = Resources.StringTable.GetString("RBTN_CUSTOM_SELECTION_VOLUME");
			m_rbDoNotAnyDrives.Text = Resources.StringTable.GetString("RBTN_IGNORE_VOLUME");

			m_llTellMeMore.Text = Resources.StringTable.GetString("CW_SELECT_TELL_ME_MORE_LINK");

			m_tbNote.Text = Resources.StringTable.GetString("NOTE_VOLUMES_WITH_LIKE_TAGS");
		}//end: Load Strings

		//will be called, whenever the activate event/method is called
		public override void Activate()
		{
			// Besides rebuilding the list, this resets the radio choice and checks every drive.
			WizPageVolumeRelationships_Load(null, null); // refresh the list when the user uses Back/Next navigation
			m_lvSuggestedVolumes.ListViewItemSorter = new VolumeItemComparer(0, true);
		}

		public void UpdateVolList()
		{
			// fill volume lists, and update lists appropriately
			try
			{
				m_lvSuggestedVolumes.BeginUpdate();
				// Items are built from the shared static list, not from the job.
				foreach (Volume v in mlRelatedVolumes)
				{
					VolumeItem vi = new VolumeItem(m_Connection, v);
					vi.ShowTagProperties(mlAllVolTags);
					vi.Tag = false;
					vi.Checked = true;
					m_lvSuggestedVolumes.Items.Add(vi);
					
				}

				if (m_lvSuggestedVolumes.Items.Count > 0) 
					m_lvSuggestedVolumes.Items[0].EnsureVisible();
				m_lvSuggestedVolumes.EndUpdate();
			}
			catch (System.Exception e)
			{
				Result result = new Result("ERR_VOLUME_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, e.Message, VProUtils.MessageFlags.Error);
			}
		}

		private void rb_IncludeVolumes_CheckedChanged(object sender, System.EventArgs e)
		{
			setListBoxState();
		}

		private void setListBoxState()
		{
			// Only custom mode lets the user edit the list. The other two modes force every
			// checkbox to match the choice.
			if (m_rbCustomSelectVolumes.Checked)
				m_lvSuggestedVolumes.Enabled = true;
			else if (m_rbIncludeVolumes.Checked)
			{
				m_lvSuggestedVolumes.Enabled = false;
				foreach (VolumeItem vi in m_lvSuggestedVolumes.Items)
					vi.Checked = true;
			}
			else if (m_rbDoNotAnyDrives.Checked)
			{
				m_lvSuggestedVolumes.Enabled = false;
				foreach (VolumeItem vi in m_lvSuggestedVolumes.Items)
					vi.Checked = false;
			}
		}

		// Adds the chosen related drives to the image job, then marks this page as one
		// that the wizard can skip
		public override bool Next()
		{
			try
			{
				// Selection carries the chosen set to the code below. Leftover selection from
				// clicks or an earlier visit would otherwise add drives the mode does not choose.
				foreach (VolumeItem v in m_lvSuggestedVolumes.Items)
					v.Selected = false; // clear any previous selections

				if (m_rbIncludeVolumes.Checked)
				{
					foreach (VolumeItem vi in m_lvSuggestedVolumes.Items)
					{
						vi.Selected = true;
					}
				}
				else if (m_rbCustomSelectVolumes.Checked)
				{
					foreach (VolumeItem vi in m_lvSuggestedVolumes.Items)
					{
						if (vi.Checked)
							vi.Selected = true;
					}
				}
				else
				{
					foreach (VolumeItem vi in m_lvSuggestedVolumes.Items)
					{
						vi.Selected = false;
					}
				}

				// Validation Check
				bool protectNewJob = true;
				// Defaults to true when the parent is another wizard type, so the incremental lock
				// test below is skipped.
				WizardAddProtection s_wizParent = this.WizParent as WizardAddProtection;
				if (s_wizParent != null)
				{
					protectNewJob = s_wizParent.CreateNew;
				}
						
				foreach (VolumeItem vi in m_lvSuggestedVolumes.SelectedItems)
				{
					string sJobID = vi.Volume.TrackingJob;
					// Only checked for incremental jobs. A null or empty ID means the drive is
					// untracked, and this job's own ID is allowed.
					if (m_ImageJob.IncrementalSupport && sJobID != null && sJobID != "" && sJobID != m_ImageJob.ID)
					{
						// Determine the job display name
						string jobName = sJobID;
						// If the lookup throws, the drive is still rejected and reported by its
						// job ID.
						try
						{
							jobName = ((ImageJob)m_Protector.get_ImageJob(sJobID)).DisplayName;
						}
						catch (Exception)
						{
						}					
						UI.Forms.AlertDialog.Show(Resources.StringTable.Format("ERR_VOLUME_ALREADY_TRACKED", VProUtils.GetVolumeDisplayText(vi.Volume), jobName), this.ParentForm.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);

						// All checks finish before Volumes is changed, so returning false
						// keeps the user here with the job untouched.
						return false;
					}
					// Test incremental Lock
					if (!protectNewJob && m_ImageJob.IncrementalSupport)
					{
						// if this is the add protection wizard & we want incremental, do a few checks
						if (s_wizParent != null)
						{
							// test incremental lock
							if (!s_wizParent.IsVolumeSnappable(vi.Volume, true, true))
							{
								// if the drive isn't lockable, let the volume snappable function
								// decide whether or not to present the user with a dialog (it will 
								// do that and abort the operation, hence the return here
								return false;
							}
						}
					}
				} // end: looping through selected volumes

				// add the specified drives to the job
				int index = 0;
				// Room for the existing entries plus the new ones. For example, 2 existing volumes
				// and 3 selected drives make 5 slots, with the new IDs at indexes 2 to 4.
				object[] vols = new object[m_lvSuggestedVolumes.SelectedItems.Count + ((Array)m_ImageJob.Volumes).Length ];
				object[] ar = (object[])m_ImageJob.Volumes;
				foreach (object o in ar)
				{
					vols[index] = o;
					index++;
				}

				foreach (VolumeItem vi in m_lvSuggestedVolumes.SelectedItems)
				{
					// The job stores volume IDs, not Volume objects.
					vols[index++] = VProUtils.GetVolumeID(vi.Volume);
				}
				m_ImageJob.Volumes = vols;

				// if no job name specified, then default one
				if (m_ImageJob.DisplayName == null || m_ImageJob.DisplayName.Length == 0)
					m_ImageJob.DisplayName = ProtectorUtils.GetDefaultDisplayNameForJob(m_Connection, m_ImageJob);
			}
			catch(Exception e)
			{
				Result result = new Result("ERR_VOLUME_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle, this.ParentForm.Text, result, e.Message, VProUtils.MessageFlags.Error);
			}

			// Also reached after a caught error, so only the validation returns above keep the
			// user on this page.
			this.WizParent.SkipPage(this.Name);
			return true;
		}

		private void m_llTellMeMore_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			VPro.GaldaLia.HelpProvider.DisplayHelp("relateddrives.htm");
		}
		#endregion
		#region Dispose & Initialization
		protected override void Dispose( bool disposing )
		{
			if( disposing )
				if ( components != null )
					components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			m_rtbInfoWindow = new RichTextBox();
			m_lvSuggestedVolumes = new ListView();
			m_colName = new ColumnHeader();
			m_colSize = new ColumnHeader();
			m_colUsedSpace = new ColumnHeader();
			m_rbCustomSelectVolumes = new RadioButton();
			m_rbIncludeVolumes = new RadioButton();
			m_rbDoNotAnyDrives = new RadioButton();
			pictureBox1 = new PictureBox();
			m_tbNote = new TextBox();
			m_llTellMeMore = new MnemonicLinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// m_rtbInfoWindow
			// 
			m_rtbInfoWindow.BackColor = SystemColors.Window;
			m_rtbInfoWindow.BorderStyle = BorderStyle.None;
			m_rtbInfoWindow.Location = new Point(45, 10);
			m_rtbInfoWindow.Name = "m_rtbInfoWindow";
			m_rtbInfoWindow.ReadOnly = true;
			m_rtbInfoWindow.Size = new Size(545, 40);
			m_rtbInfoWindow.TabIndex = 0;
			m_rtbInfoWindow.TabStop = false;
			m_rtbInfoWindow.Text = "*Volume Relationship Message";
			// 
			// m_lvSuggestedVolumes
			// 
			m_lvSuggestedVolumes.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
			m_lvSuggestedVolumes.CheckBoxes = true;
			m_lvSuggestedVolumes.Columns.AddRange(new ColumnHeader[] {
            this.m_colName,
            this.m_colSize,
            this.m_colUsedSpace});
			m_lvSuggestedVolumes.Enabled = false;
			m_lvSuggestedVolumes.FullRowSelect = true;
			m_lvSuggestedVolumes.GridLines = true;
			m_lvSuggestedVolumes.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			m_lvSuggestedVolumes.Location = new Point(66, 103);
			m_lvSuggestedVolumes.Name = "m_lvSuggestedVolumes";
			m_lvSuggestedVolumes.Size = new Size(524, 135);
			m_lvSuggestedVolumes.Sorting = SortOrder.Ascending;
			m_lvSuggestedVolumes.TabIndex = 3;
			m_lvSuggestedVolumes.TabStop = false;
			m_lvSuggestedVolumes.UseCompatibleStateImageBehavior = false;
			m_lvSuggestedVolumes.View = View.Details;
			// 
			// m_colName
			// 
			m_colName.Text = "*Drive";
			m_colName.Width = 140;
			// 
			// m_colSize
			// 
			m_colSize.Text = "*Size";
			m_colSize.TextAlign = HorizontalAlignment.Right;
			m_colSize.Width = 75;
			// 
			// m_colUsedSpace
			// 
			m_colUsedSpace.Text = "*Used Space";
			m_colUsedSpace.Width = 159;
			// 
			// m_rbCustomSelectVolumes
			// 
			m_rbCustomSelectVolumes.AutoSize = true;
			m_rbCustomSelectVolumes.Location = new Point(45, 80);
			m_rbCustomSelectVolumes.Name = "m_rbCustomSelectVolumes";
			m_rbCustomSelectVolumes.Size = new Size(184, 17);
			m_rbCustomSelectVolumes.TabIndex = 2;
			m_rbCustomSelectVolumes.Text = "*Add drives I select to backup job";
			m_rbCustomSelectVolumes.UseVisualStyleBackColor = true;
			m_rbCustomSelectVolumes.CheckedChanged += new EventHandler(rb_IncludeVolumes_CheckedChanged);
			// 
			// m_rbIncludeVolumes
			// 
			m_rbIncludeVolumes.AutoSize = true;
			m_rbIncludeVolumes.Checked = true;
			m_rbIncludeVolumes.Location = new Point(45, 57);
			m_rbIncludeVolumes.Name = "m_rbIncludeVolumes";
			m_rbIncludeVolumes.Size = new Size(231, 17);
			m_rbIncludeVolumes.TabIndex = 1;
			m_rbIncludeVolumes.TabStop = true;
			m_rbIncludeVolumes.Text = "*Add drives to backup job as recommended";
			m_rbIncludeVolumes.UseVisualStyleBackColor = true;
			m_rbIncludeVolumes.CheckedChanged += new EventHandler(rb_IncludeVolumes_CheckedChanged);
			// 
			// m_rbDoNotAnyDrives
			// 
			m_rbDoNotAnyDrives.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			m_rbDoNotAnyDrives.AutoSize = true;
			m_rbDoNotAnyDrives.Location = new Point(45, 245);
			m_rbDoNotAnyDrives.Name = "m_rbDoNotAnyDrives";
			m_rbDoNotAnyDrives.Size = new Size(251, 17);
			m_rbDoNotAnyDrives.TabIndex = 4;
			m_rbDoNotAnyDrives.Text = "*Do not add recommended drives to backup job";
			m_rbDoNotAnyDrives.UseVisualStyleBackColor = true;
			m_rbDoNotAnyDrives.CheckedChanged += new EventHandler(rb_IncludeVolumes_CheckedChanged);
			// 
			// pictureBox1
			// 
			pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.status_problem_32;
			pictureBox1.Location = new Point(45, 279);
			pictureBox1.Name = "pictureBox1";
			pictureBox1.Size = new Size(32, 32);
			pictureBox1.SizeMode = PictureBoxSizeMode.AutoSize;
			pictureBox1.TabIndex = 14;
			pictureBox1.TabStop = false;
			// 
			// m_tbNote
			// 
			m_tbNote.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
						| System.Windows.Forms.AnchorStyles.Right)));
			m_tbNote.BackColor = SystemColors.Window;
			m_tbNote.BorderStyle = BorderStyle.None;
			m_tbNote.Font = new Font("Microsoft Sans Serif", 8F);
			m_tbNote.Location = new Point(83, 280);
			m_tbNote.Multiline = true;
			m_tbNote.Name = "m_tbNote";
			m_tbNote.ReadOnly = true;
			m_tbNote.Size = new Size(507, 50);
			m_tbNote.TabIndex = 5;
			m_tbNote.TabStop = false;
			m_tbNote.Text = "*Note: Choosing not to add the recommended drives to this backup job, may result i" +
				"n an invalid restoration.";
			// 
			// m_llTellMeMore
			// 
			m_llTellMeMore.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			m_llTellMeMore.AutoSize = true;
			m_llTellMeMore.LinkBehavior = LinkBehavior.HoverUnderline;
			m_llTellMeMore.Location = new Point(42, 333);
			m_llTellMeMore.Name = "m_llTellMeMore";
			m_llTellMeMore.Size = new Size(80, 13);
			m_llTellMeMore.TabIndex = 6;
			m_llTellMeMore.TabStop = true;
			m_llTellMeMore.Text = "*Tell me more...";
			m_llTellMeMore.LinkClicked += new LinkLabelLinkClickedEventHandler(m_llTellMeMore_LinkClicked);
			// 
			// WizPageVolumeRelationships
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BorderStyle = BorderStyle.FixedSingle;
			this.Controls.Add(this.m_llTellMeMore);
			this.Controls.Add(this.m_tbNote);
			this.Controls.Add(this.pictureBox1);
			this.Controls.Add(this.m_rbDoNotAnyDrives);
			this.Controls.Add(this.m_rbCustomSelectVolumes);
			this.Controls.Add(this.m_rbIncludeVolumes);
			this.Controls.Add(this.m_lvSuggestedVolumes);
			this.Controls.Add(this.m_rtbInfoWindow);
			this.MinimumSize = new Size(633, 359);
			this.Name = "WizPageVolumeRelationships";
			this.Size = new Size(633, 359);
			this.Load += new EventHandler(this.WizPageVolumeRelationships_Load);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion

		#region Members Variables
		// Variables are grouped alphabetically by type.
		private System.ComponentModel.IContainer components;	// required by the designer - use dispose to destroy if needed
		protected VProConnection		m_Connection;
		protected ListView				m_lvDisplayedVolumes;
		private RichTextBox				m_rtbInfoWindow;		// textual message describing wizard
		protected ListView				m_lvSuggestedVolumes;	// UI representation of available volumes
		protected ColumnHeader			m_colName;				// contains drive designator (e.g., C, D, E)
		protected ColumnHeader			m_colSize;				// - contains the total capacity of this volume in mbytes
		protected ColumnHeader			m_colUsedSpace;			// - Application name
		private RadioButton				m_rbCustomSelectVolumes;
		private RadioButton				m_rbIncludeVolumes;
		private RadioButton				m_rbDoNotAnyDrives;		// <== member of the above button group; If selected, empty set of volumes will be returned
		private PictureBox pictureBox1;
		private TextBox m_tbNote;
		private MnemonicLinkLabel m_llTellMeMore;
		protected ImageJob m_ImageJob;							// image job object (data container)
		protected IImgJobContainer m_ImageJobContainer;			// image container class (*Wizard can extend into an image job)
		protected IProtectorAuto m_Protector;					// used to look up the jobs that already track a volume
		// static so that it can be shared with other wizards
		private static List<string>  mlAllVolTags;				// container for volume tags in string form (e.g., "zip:E", "zip:F", etc.)
		private static List<Volume> mlRelatedVolumes;			// container for related volume instances

        #endregion // Members
	}
}
