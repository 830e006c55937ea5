/*
 * Shows a dialog after an easy setup that lists one or two backup jobs with their next scheduled
 * run and asks whether to back up now or by schedule. The constructor stores the jobs, builds the
 * designer controls, bolds the job-name labels and calls LoadStrings, which picks a two-row,
 * image-only or file/folder-only layout by which jobs are non-null. Each row's time text comes
 * from SetNextRunText, and ResizeJobName narrows the name before ControlAligner lays out the pair.
 * OK copies the Run now radio state into m_bRunNow, exposed through RunNow.
 */
using System;
using VPro.GaldaLia.Resources;
using System.Windows.Forms;
using UI.Controls;
using VProObj;
using UI.Forms;

namespace VPro.GaldaLia
{
	public class DlgEasySetupComplete : UI.Forms.BaseDialog
	{

		private ImageJob				m_ijImage;
		private ImageJob				m_ijFileFolder;
		/// <summary>
		/// Set only in OK_Click, so it stays false when the dialog closes any other way.
		/// </summary>
		private Boolean					m_bRunNow;
		private ToolTip					m_tooltip1;
		private ToolTip					m_tooltip2;

		private System.ComponentModel.IContainer components = null;

		#region Designer Controls
		private UI.Controls.SymButton m_btnOK;
		private System.Windows.Forms.Label m_lblWhatNow;
		private System.Windows.Forms.RadioButton m_rbRunLater;
		private System.Windows.Forms.RadioButton m_rbRunNow;
		private System.Windows.Forms.Label m_lblDesc;
		private System.Windows.Forms.PictureBox pictureBox2;
		private System.Windows.Forms.PictureBox m_pbSched1;
		private System.Windows.Forms.Label m_lblJob2;
		private System.Windows.Forms.Label m_lblJob1;
		private System.Windows.Forms.PictureBox m_pbSched2;
		private System.Windows.Forms.Label m_lblNextRun1;
		private System.Windows.Forms.Label m_lblNextRun2;
		private UI.Controls.SymButton m_btnCancelHidden;
		#endregion
		

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		public DlgEasySetupComplete(ImageJob ijImage, ImageJob ijFileFolder)
		{
			// m_ijFileFolder may be null when only m_ijImage is passed
			m_ijImage = ijImage;										
			m_ijFileFolder = ijFileFolder;
            // Must run before the font changes and LoadStrings, which use the designer labels.
            InitializeComponent();

			// Replaces each job label's font with a bold copy of the same family and size.
			m_lblJob1.Font = new System.Drawing.Font( m_lblJob1.Font.FontFamily, m_lblJob1.Font.Size, System.Drawing.FontStyle.Bold );
			m_lblJob2.Font = new System.Drawing.Font( m_lblJob2.Font.FontFamily, m_lblJob2.Font.Size, System.Drawing.FontStyle.Bold );

			LoadStrings();

			m_tooltip1 = new ToolTip();
			m_tooltip2 = new ToolTip();
		}
		#endregion

		#region Public Overrides

		public override void LocalizeText()
		{

		}
		#endregion

		#region Public Methods

		private void LoadStrings()
		{
			// Any exception here is swallowed, so controls not reached yet keep their designer
			// text.
			try 
			{		
				this.Text = StringTable.GetString("UIM_TITLE_FIRST_BACKUP");

				m_lblDesc.Text = StringTable.Format("UIM_MSG_EASY_SETUP_SUCCESS", UIMainUtils.GetProductName());
				m_lblWhatNow.Text = StringTable.GetString("UIM_MSG_EASY_SETUP_WHAT_NOW");
				m_rbRunNow.Text = StringTable.GetString("UIM_LABEL_RUN_NOW");
				m_rbRunLater.Text = StringTable.GetString("UIM_LABEL_RUN_LATER");
				m_btnOK.Text = StringTable.GetString("BUTTON_OK");

				// If both jobs are null, no branch runs and both rows keep their designer
				// placeholders.
				if( ( m_ijImage != null ) && ( m_ijFileFolder != null ) )
				{
			
					// Job1 - IMAGE
					// Name
					m_lblJob1.Text = m_ijImage.DisplayName + " - ";
					// Next Run Time
					SetNextRunText( m_lblNextRun1, m_ijImage );
					// Size the name so that the next run time is always visible.
					ResizeJobName( m_lblJob1, m_lblNextRun1 );
				
					ControlAligner ca1 = new ControlAligner( );
					ca1.AddControls( m_lblJob1, m_lblNextRun1 );
					ca1.LayoutColumn2( false );
					
					// Job2 - FILE/FOLDER
					// Name
					m_lblJob2.Text = m_ijFileFolder.DisplayName + " - ";
					// Next Run Time
					SetNextRunText( m_lblNextRun2, m_ijFileFolder );
					// Size the name so that the next run time is always visible.
					ResizeJobName( m_lblJob2, m_lblNextRun2 );

					ControlAligner ca2 = new ControlAligner( );
					ca2.AddControls( m_lblJob2, m_lblNextRun2 );
					ca2.LayoutColumn2( false );
				}
				else if( ( m_ijImage != null ) )
				{
					//Image Only EasySetup page
					//Job info
					m_pbSched2.Visible = false;
					// A single job reuses row 1; row 2's icon, name and time labels are hidden.
					m_lblJob1.Text = m_ijImage.DisplayName + " - ";
					m_lblJob2.Visible = false;
					SetNextRunText( m_lblNextRun1, m_ijImage );
					ResizeJobName( m_lblJob1, m_lblNextRun1 );
					m_lblNextRun2.Visible = false;
					//Align the name and time column
					ControlAligner ca = new ControlAligner( );
					ca.AddControls( m_lblJob1, m_lblNextRun1 );
					ca.LayoutColumn2( );
				}
				else if( ( m_ijFileFolder != null ) )
				{
					//File/Folder Only EasySetup page
					//Job info
					m_pbSched2.Visible = false;
					// Same as the image-only case, but row 1 also takes row 2's folder icon below.
					m_lblJob1.Text = m_ijFileFolder.DisplayName + " - ";
					m_lblJob2.Visible = false;
					SetNextRunText( m_lblNextRun1, m_ijFileFolder );
					ResizeJobName( m_lblJob1, m_lblNextRun1 );
					m_lblNextRun2.Visible = false;
					//Align the name and time column
					ControlAligner ca = new ControlAligner( );
					ca.AddControls( m_lblJob1, m_lblNextRun1 );
					ca.LayoutColumn2( );
					//Change the icon to the correct one
					m_pbSched1.Image = m_pbSched2.Image;
				}
			
			}
			catch 
			{
				//no error display for now.
			}
		}

		private void SetNextRunText( Control ctrl, ImageJob ij )
		{
			// The as cast gives null when the incremental task is missing or not a
			// VProScheduler.Task, and that case shows the not-scheduled text.
			VProScheduler.Task task = ((IImageJob)ij).IncrementalTask as VProScheduler.Task;

            if( task != null )
			{
				DateTime nextRunTime = task.NextRunTime;
				// NextRunTime is converted to local time, and only its DateString goes into the
				// message.
				DateTimeString dateTimeConv = new DateTimeString( nextRunTime.ToLocalTime() );
				ctrl.Text = StringTable.Format( "UIM_MSG_NEXT_RUN", dateTimeConv.DateString );
			}
			else
			{
				ctrl.Text = StringTable.GetString( "IMAGEJOB_NOT_SCHEDULED" );
			}
		}

		private void ResizeJobName( Control ctrlJobName, Control ctrlNextRun )
		{
			// The label contains the name of the job and it would be good to resize it if its too big just so that the
			// Next Run Time is always visible.
            int currWidth = this.Width - ctrlJobName.Location.X - 7;
			// Example: name 300 + time 120 = 420 > 374, so the name becomes 374 - 120 = 254 wide;
			// a 370-wide time would give 4, raised to the floor of 10.
			if( (ctrlJobName.Width + ctrlNextRun.Width) > currWidth )
			{
				// AutoSize must be off or the label would grow back to fit its text; AutoEllipsis
				// then marks the cut.
				ctrlJobName.AutoSize = false;
				int newJob1Width = currWidth - ctrlNextRun.Width;
				if(newJob1Width < 10) 
				{
					newJob1Width = 10;
				}
				ctrlJobName.Width = newJob1Width;
			}
		}

		private void OK_Click(object sender, System.EventArgs e)
		{		
			// Read before Close so RunNow reflects the choice.
			m_bRunNow = m_rbRunNow.Checked;
			this.Close();
		}
		
		#endregion

		#region Accessors
		private void EasySetupCompleteForm_Load(object s, EventArgs e)
		{

		}

		public Boolean RunNow
		{
			get{ return m_bRunNow; }
		}

		/// <summary>
		/// Bound to the off-screen button that is the form's CancelButton, so Escape closes without
		/// setting m_bRunNow.
		/// </summary>
		private void Cancel_Click( object sender, System.EventArgs e )
		{
			this.Close();
		}

		#endregion

		#region Events

		private void Job1_MouseHover( object sender, System.EventArgs e )
		{
			// The tooltip joins the full name and time so a truncated name stays readable; it
			// attaches to whichever icon or label was hovered.
			string tipText = m_lblJob1.Text + m_lblNextRun1.Text;
			Control ctrl = sender as Control;
			
			if( ctrl != null )
			{
				m_tooltip1.SetToolTip( ctrl, tipText );
			}
		}

		private void Job2_MouseHover( object sender, System.EventArgs e )
		{
			string tipText = m_lblJob2.Text + m_lblNextRun2.Text;
			Control ctrl = sender as Control;
			
			if( ctrl != null )
			{
				m_tooltip2.SetToolTip( ctrl, tipText );
			}
		}

		#endregion
		#region Windows Designer Code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// The Run later radio starts checked, so RunNow is false unless the user picks Run now.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_btnOK = new UI.Controls.SymButton();
			this.m_lblWhatNow = new System.Windows.Forms.Label();
			this.m_rbRunLater = new System.Windows.Forms.RadioButton();
			this.m_rbRunNow = new System.Windows.Forms.RadioButton();
			this.m_lblDesc = new System.Windows.Forms.Label();
			this.pictureBox2 = new System.Windows.Forms.PictureBox();
			this.m_pbSched1 = new System.Windows.Forms.PictureBox();
			this.m_pbSched2 = new System.Windows.Forms.PictureBox();
			this.m_lblJob1 = new System.Windows.Forms.Label();
			this.m_lblJob2 = new System.Windows.Forms.Label();
			this.m_lblNextRun1 = new System.Windows.Forms.Label();
			this.m_lblNextRun2 = new System.Windows.Forms.Label();
			this.m_btnCancelHidden = new UI.Controls.SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbSched1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbSched2)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_btnCancelHidden);
			this.BaseButtonBar.Controls.Add(this.m_btnOK);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 178);
			this.BaseButtonBar.Size = new System.Drawing.Size(473, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lblNextRun2);
			this.ContentArea.Controls.Add(this.m_lblNextRun1);
			this.ContentArea.Controls.Add(this.m_lblJob2);
			this.ContentArea.Controls.Add(this.m_lblJob1);
			this.ContentArea.Controls.Add(this.m_pbSched2);
			this.ContentArea.Controls.Add(this.m_pbSched1);
			this.ContentArea.Controls.Add(this.m_lblWhatNow);
			this.ContentArea.Controls.Add(this.m_rbRunLater);
			this.ContentArea.Controls.Add(this.m_rbRunNow);
			this.ContentArea.Controls.Add(this.m_lblDesc);
			this.ContentArea.Controls.Add(this.pictureBox2);
			this.ContentArea.Size = new System.Drawing.Size(473, 178);
			// 
			// m_btnOK
			// 
			this.m_btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnOK, true);
			this.m_btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.m_btnOK.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
			this.m_btnOK.Location = new System.Drawing.Point(390, 10);
			this.m_btnOK.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnOK.Name = "m_btnOK";
			this.m_btnOK.Size = new System.Drawing.Size(75, 23);
			this.m_btnOK.TabIndex = 1;
			this.m_btnOK.Text = "*OK";
			this.m_btnOK.UseVisualStyleBackColor = false;
			this.m_btnOK.Click += new System.EventHandler(this.OK_Click);
			// 
			// m_lblWhatNow
			// 
			this.m_lblWhatNow.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblWhatNow.Location = new System.Drawing.Point(63, 57);
			this.m_lblWhatNow.Name = "m_lblWhatNow";
			this.m_lblWhatNow.Size = new System.Drawing.Size(409, 16);
			this.m_lblWhatNow.TabIndex = 9;
			this.m_lblWhatNow.Text = "*What would you like to do?";
			// 
			// m_rbRunLater
			// 
			this.m_rbRunLater.AutoSize = true;
			this.m_rbRunLater.Checked = true;
			this.m_rbRunLater.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbRunLater.Location = new System.Drawing.Point(63, 77);
			this.m_rbRunLater.Name = "m_rbRunLater";
			this.m_rbRunLater.Size = new System.Drawing.Size(202, 18);
			this.m_rbRunLater.TabIndex = 10;
			this.m_rbRunLater.TabStop = true;
			this.m_rbRunLater.Text = "*Run backup according to schedule";
			// 
			// m_rbRunNow
			// 
			this.m_rbRunNow.AutoSize = true;
			this.m_rbRunNow.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.m_rbRunNow.Location = new System.Drawing.Point(63, 147);
			this.m_rbRunNow.Name = "m_rbRunNow";
			this.m_rbRunNow.Size = new System.Drawing.Size(193, 18);
			this.m_rbRunNow.TabIndex = 11;
			this.m_rbRunNow.Text = "*Run backup now (recommended)";
			// 
			// m_lblDesc
			// 
			this.m_lblDesc.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lblDesc.Location = new System.Drawing.Point(63, 9);
			this.m_lblDesc.Name = "m_lblDesc";
			this.m_lblDesc.Size = new System.Drawing.Size(407, 48);
			this.m_lblDesc.TabIndex = 6;
			this.m_lblDesc.Text = "*<ProductName> has successfully applied a new backup strategy. However, until the" +
				" backup is run, your data is not protected.";
			this.m_lblDesc.UseMnemonic = false;
			// 
			// pictureBox2
			// 
			this.pictureBox2.Image = global::VPro.GaldaLia.Properties.Resources.Success_48x48;
			this.pictureBox2.Location = new System.Drawing.Point(7, 9);
			this.pictureBox2.Name = "pictureBox2";
			this.pictureBox2.Size = new System.Drawing.Size(48, 48);
			this.pictureBox2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox2.TabIndex = 8;
			this.pictureBox2.TabStop = false;
			// 
			// m_pbSched1
			// 
			this.m_pbSched1.Image = global::VPro.GaldaLia.Properties.Resources.icon_image_increm_backup;
			this.m_pbSched1.Location = new System.Drawing.Point(77, 104);
			this.m_pbSched1.Name = "m_pbSched1";
			this.m_pbSched1.Size = new System.Drawing.Size(16, 16);
			this.m_pbSched1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_pbSched1.TabIndex = 13;
			this.m_pbSched1.TabStop = false;
			this.m_pbSched1.MouseHover += new System.EventHandler(this.Job1_MouseHover);
			// 
			// m_pbSched2
			// 
			this.m_pbSched2.Image = global::VPro.GaldaLia.Properties.Resources.icon_folder_backup;
			this.m_pbSched2.Location = new System.Drawing.Point(77, 125);
			this.m_pbSched2.Name = "m_pbSched2";
			this.m_pbSched2.Size = new System.Drawing.Size(16, 16);
			this.m_pbSched2.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.m_pbSched2.TabIndex = 14;
			this.m_pbSched2.TabStop = false;
			this.m_pbSched2.MouseHover += new System.EventHandler(this.Job2_MouseHover);
			// 
			// m_lblJob1
			// 
			this.m_lblJob1.AutoEllipsis = true;
			this.m_lblJob1.AutoSize = true;
			this.m_lblJob1.Location = new System.Drawing.Point(98, 105);
			this.m_lblJob1.Name = "m_lblJob1";
			this.m_lblJob1.Size = new System.Drawing.Size(37, 13);
			this.m_lblJob1.TabIndex = 15;
			this.m_lblJob1.Text = "*Job 1";
			this.m_lblJob1.MouseHover += new System.EventHandler(this.Job1_MouseHover);
			// 
			// m_lblJob2
			// 
			this.m_lblJob2.AutoEllipsis = true;
			this.m_lblJob2.AutoSize = true;
			this.m_lblJob2.Location = new System.Drawing.Point(98, 126);
			this.m_lblJob2.Name = "m_lblJob2";
			this.m_lblJob2.Size = new System.Drawing.Size(37, 13);
			this.m_lblJob2.TabIndex = 16;
			this.m_lblJob2.Text = "*Job 2";
			this.m_lblJob2.MouseHover += new System.EventHandler(this.Job2_MouseHover);
			// 
			// m_lblNextRun1
			// 
			this.m_lblNextRun1.AutoEllipsis = true;
			this.m_lblNextRun1.AutoSize = true;
			this.m_lblNextRun1.Location = new System.Drawing.Point(406, 105);
			this.m_lblNextRun1.Name = "m_lblNextRun1";
			this.m_lblNextRun1.Size = new System.Drawing.Size(60, 13);
			this.m_lblNextRun1.TabIndex = 17;
			this.m_lblNextRun1.Text = "*Next run 1";
			this.m_lblNextRun1.MouseHover += new System.EventHandler(this.Job1_MouseHover);
			// 
			// m_lblNextRun2
			// 
			this.m_lblNextRun2.AutoEllipsis = true;
			this.m_lblNextRun2.AutoSize = true;
			this.m_lblNextRun2.Location = new System.Drawing.Point(406, 126);
			this.m_lblNextRun2.Name = "m_lblNextRun2";
			this.m_lblNextRun2.Size = new System.Drawing.Size(60, 13);
			this.m_lblNextRun2.TabIndex = 18;
			this.m_lblNextRun2.Text = "*Next run 2";
			this.m_lblNextRun2.MouseHover += new System.EventHandler(this.Job2_MouseHover);
			// 
			// m_btnCancelHidden
			// 
			this.m_btnCancelHidden.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancelHidden, true);
			this.m_btnCancelHidden.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_btnCancelHidden.Location = new System.Drawing.Point(-1000, 10);
			this.m_btnCancelHidden.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_btnCancelHidden.Name = "m_btnCancelHidden";
			this.m_btnCancelHidden.Size = new System.Drawing.Size(75, 23);
			this.m_btnCancelHidden.TabIndex = 100;
			this.m_btnCancelHidden.Text = "*Cancel";
			this.m_btnCancelHidden.UseVisualStyleBackColor = false;
			this.m_btnCancelHidden.Click += new System.EventHandler(this.Cancel_Click);
			// 
			// DlgEasySetupComplete
			// 
			this.AcceptButton = this.m_btnOK;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancelHidden;
			this.ClientSize = new System.Drawing.Size(473, 218);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgEasySetupComplete";
			this.Text = "*Easy Setup";
			this.Load += new System.EventHandler(this.EasySetupCompleteForm_Load);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbSched1)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.m_pbSched2)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion		
    }
}
