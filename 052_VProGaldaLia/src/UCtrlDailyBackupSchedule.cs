/*
 * Lets the user set how long to wait between backups and how many backups to run per day, and
 * shows when the last backup of the day will run. The start time, the interval and the per-day
 * count are all held by the embedded picker, and the properties below read them back from it.
 * Setting StartTime, changing the interval or changing the count each pushes the new value into
 * the picker and then refreshes the count limits and the last-backup label. The count limits are
 * refreshed before the label so that the label shows the time for the count after any clamping.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// user control for daily backup schedule, used by CreateScheduleJobWizard
	/// </summary>
	public class UCtrlDailyBackupSchedule : System.Windows.Forms.UserControl
	{
		#region FIELDS
		private DateTime startTime;
		/// <summary>
		/// Needs a {0} placeholder, which receives the picker's last run time as a short time
		/// string.
		/// </summary>
		private string lastBackupTimeFormatString;
		#endregion

		#region COMPONENTS
		private System.Windows.Forms.Label timeBetweenBackupsLabel;
		private VPro.GaldaLia.TimeBetweenBackupsPicker timeBetweenBackupsPicker;
		private System.Windows.Forms.Label numberBackupsPerDayLabel;
		private System.Windows.Forms.NumericUpDown numberBackupsPerDayPicker;
		private System.Windows.Forms.Label lastBackupOfDayLabel;
		private System.ComponentModel.IContainer components = null;
		#endregion

		#region PROPERTIES
		public string LocalizedString_LastBackupTimeFormatString
		{
			get{ return lastBackupTimeFormatString; }
			set{ lastBackupTimeFormatString = value; }
		}
		public string LocalizedString_TimeBetweenBackupsLabelText
		{
			get{ return this.timeBetweenBackupsLabel.Text; }
			set{ this.timeBetweenBackupsLabel.Text = value; }
		}
		public string LocalizedString_NumberBackupsPerDayLabelText
		{
			get{ return this.numberBackupsPerDayLabel.Text; }
			set{ this.numberBackupsPerDayLabel.Text = value; }
		}
		public string LocalizedString_HoursText
		{
			get{ return this.timeBetweenBackupsPicker.LocalizedHoursText; }
			set{ this.timeBetweenBackupsPicker.LocalizedHoursText = value; }
		}
		public string LocalizedString_MinutesText
		{
			get{ return this.timeBetweenBackupsPicker.LocalizedMinutesText; }
			set{ this.timeBetweenBackupsPicker.LocalizedMinutesText = value; }
		}
		public System.DateTime StartTime
		{
			get{ return startTime; }
			set
			{
				startTime = value;
				this.timeBetweenBackupsPicker.StartTime = startTime;

				UpdateNumberBackups();
				UpdateLastBackupTime();
			}
		}
		public int NumberBackupsToRunPerDay
		{
			get{ return this.timeBetweenBackupsPicker.NumberBackupsToRunPerDay; }
		}
		public DateTime LastBackupTime
		{
			get{ return this.timeBetweenBackupsPicker.LastBackupRunTime; }
		}
		public System.TimeSpan TimeBetweenBackups
		{
			get{ return this.timeBetweenBackupsPicker.TimeBetweenBackups; }
		}
		#endregion

		/// <summary>
		/// ctor
		/// sets up value chang event handlers
		/// </summary>
		public UCtrlDailyBackupSchedule()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// UI String Properties
			this.lastBackupTimeFormatString = "*Last backup will be run at {0}";

			// default start time is 7:00pm
			DateTime now = DateTime.Now;
			// Only the time of day is chosen. The date part is whatever today's date is when the
			// control is built.
			startTime = new DateTime( now.Year, now.Month, now.Day, 19, 0, 0 );

			// event handlers
			this.timeBetweenBackupsPicker.TimeBetweenChanged += new EventHandler( timeBetweenBackupsPicker_TimeBetweenChanged );
			this.numberBackupsPerDayPicker.ValueChanged += new EventHandler( numberBackupsPerDayPicker_ValueChanged );
			// Assigning through the property instead of the field pushes the time into the picker
			// and runs both updates. This replaces the designer's placeholder label text. The
			// handlers are attached first, so any clamping done here also reaches the picker.
			this.StartTime = startTime;
		}

		/* FORM EVENT HANDLERS */

		private void timeBetweenBackupsPicker_TimeBetweenChanged( object sender, EventArgs e )
		{
			UpdateNumberBackups();
			UpdateLastBackupTime();
		}
		private void numberBackupsPerDayPicker_ValueChanged(object sender, EventArgs e)
		{
			// The cast is exact because the spinner's Minimum is 1 and its Maximum is set from an
			// int.
			this.timeBetweenBackupsPicker.NumberBackupsToRunPerDay = (int)this.numberBackupsPerDayPicker.Value;
			this.UpdateLastBackupTime();
		}

		/* FORM UPDATE FUNCTIONS */

		/// <summary>
		/// if time between backups is changes, # of backups per day might exceed
		/// the max possible # of backups.  if so, update the numberBackupsPerDayPicker	
		/// </summary>
		private void UpdateNumberBackups()
		{
			// The spinner's upper bound follows the picker's MaximumPossiblePoints and is
			// reassigned only when it differs.
			int maxNumBackups = this.timeBetweenBackupsPicker.MaximumPossiblePoints;
			if( this.numberBackupsPerDayPicker.Maximum != maxNumBackups )
			{
				this.numberBackupsPerDayPicker.Maximum = maxNumBackups;
			}

			// A count above what fits in one day at the current interval is lowered. For example,
			// a result of 3 with the spinner at 5 sets the spinner to 3. That raises ValueChanged,
			// which passes 3 to the picker and rewrites the label. A result of zero or less leaves
			// the spinner unchanged.
			int maxNumberBackups = this.timeBetweenBackupsPicker.CalculateMaximumNumberOfPointsPerDay();
			if( maxNumberBackups < this.numberBackupsPerDayPicker.Value && maxNumberBackups > 0 )
			{
				this.numberBackupsPerDayPicker.Value = maxNumberBackups;
			}
		}
		private void UpdateLastBackupTime()
		{
			// The time shown comes from the picker's LastBackupRunTime, not from values computed
			// here.
			this.lastBackupOfDayLabel.Text = string.Format( 
				this.lastBackupTimeFormatString, 
				this.timeBetweenBackupsPicker.LastBackupRunTime.ToShortTimeString() );
		}

		#region WINDOWS FORM INITIALIZER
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

		#region Windows Form Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.timeBetweenBackupsLabel = new System.Windows.Forms.Label();
			this.timeBetweenBackupsPicker = new VPro.GaldaLia.TimeBetweenBackupsPicker();
			this.numberBackupsPerDayLabel = new System.Windows.Forms.Label();
			this.numberBackupsPerDayPicker = new System.Windows.Forms.NumericUpDown();
			this.lastBackupOfDayLabel = new System.Windows.Forms.Label();
			((System.ComponentModel.ISupportInitialize)(this.numberBackupsPerDayPicker)).BeginInit();
			this.SuspendLayout();
			// 
			// timeBetweenBackupsLabel
			// 
			this.timeBetweenBackupsLabel.AutoSize = true;
			this.timeBetweenBackupsLabel.Location = new System.Drawing.Point(3, 4);
			this.timeBetweenBackupsLabel.Name = "timeBetweenBackupsLabel";
			this.timeBetweenBackupsLabel.Size = new System.Drawing.Size(125, 13);
			this.timeBetweenBackupsLabel.TabIndex = 0;
			this.timeBetweenBackupsLabel.Text = "*Time &between backups:";
			// 
			// timeBetweenBackupsPicker
			// 
			this.timeBetweenBackupsPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.timeBetweenBackupsPicker.LocalizedHoursText = "*hours";
			this.timeBetweenBackupsPicker.LocalizedMinutesText = "*minutes";
			this.timeBetweenBackupsPicker.Location = new System.Drawing.Point( 179, 0 );
			this.timeBetweenBackupsPicker.MaximumSize = new System.Drawing.Size( 1029, 21 );
			this.timeBetweenBackupsPicker.MinimumSize = new System.Drawing.Size( 85, 21 );
			this.timeBetweenBackupsPicker.Name = "timeBetweenBackupsPicker";
			this.timeBetweenBackupsPicker.NumberBackupsToRunPerDay = 1;
			this.timeBetweenBackupsPicker.Size = new System.Drawing.Size( 121, 21 );
			this.timeBetweenBackupsPicker.StartTime = new System.DateTime(2006, 2, 9, 14, 59, 50, 242);
			this.timeBetweenBackupsPicker.TabIndex = 1;
			this.timeBetweenBackupsPicker.TimeBetweenBackups = System.TimeSpan.Parse("01:00:00");
			// 
			// numberBackupsPerDayLabel
			// 
			this.numberBackupsPerDayLabel.AutoSize = true;
			this.numberBackupsPerDayLabel.Location = new System.Drawing.Point(3, 31);
			this.numberBackupsPerDayLabel.Name = "numberBackupsPerDayLabel";
			this.numberBackupsPerDayLabel.Size = new System.Drawing.Size(112, 13);
			this.numberBackupsPerDayLabel.TabIndex = 2;
			this.numberBackupsPerDayLabel.Text = "*Backups run &per day:";
			// 
			// numberBackupsPerDayPicker
			// 
			this.numberBackupsPerDayPicker.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.numberBackupsPerDayPicker.Location = new System.Drawing.Point(180, 27);
			this.numberBackupsPerDayPicker.Minimum = new System.Decimal(new int[] {
																					  1,
																					  0,
																					  0,
																					  0});
			this.numberBackupsPerDayPicker.Name = "numberBackupsPerDayPicker";
			this.numberBackupsPerDayPicker.Size = new System.Drawing.Size(120, 20);
			this.numberBackupsPerDayPicker.TabIndex = 3;
			this.numberBackupsPerDayPicker.Value = new System.Decimal(new int[] {
																					1,
																					0,
																					0,
																					0});
			// 
			// lastBackupOfDayLabel
			// 
			this.lastBackupOfDayLabel.AutoSize = true;
			this.lastBackupOfDayLabel.Location = new System.Drawing.Point(3, 57);
			this.lastBackupOfDayLabel.Name = "lastBackupOfDayLabel";
			this.lastBackupOfDayLabel.Size = new System.Drawing.Size(149, 13);
			this.lastBackupOfDayLabel.TabIndex = 4;
			this.lastBackupOfDayLabel.Text = "*Last backup will be run at {0}";
			// 
			// UCtrlDailyBackupSchedule
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6, 13);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.lastBackupOfDayLabel);
			this.Controls.Add(this.numberBackupsPerDayPicker);
			this.Controls.Add(this.numberBackupsPerDayLabel);
			this.Controls.Add(this.timeBetweenBackupsPicker);
			this.Controls.Add(this.timeBetweenBackupsLabel);
			this.Name = "UCtrlDailyBackupSchedule";
			this.Size = new System.Drawing.Size(300, 75);
			((System.ComponentModel.ISupportInitialize)(this.numberBackupsPerDayPicker)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
		#endregion
	}
}
