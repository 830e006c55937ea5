using System;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Picks the time between the backups of a day (15 and 30 minutes, 1 to 12 hours) and works
	/// out, from the day's first backup (StartTime), when the last one runs and how many fit.
	/// </summary>
	public class TimeBetweenBackupsPicker : UserControl
	{
		private static readonly int[] s_minutes = { 15, 30, 60, 120, 180, 240, 300, 360, 480, 720 };
		private ComboBox m_cbx = new ComboBox();
		private string m_sHours = "hours", m_sMinutes = "minutes";
		private int m_iBackups = 1;

		public event EventHandler TimeBetweenChanged;

		public TimeBetweenBackupsPicker()
		{
			m_cbx.Dock = DockStyle.Fill;
			m_cbx.DropDownStyle = ComboBoxStyle.DropDownList;
			Controls.Add(m_cbx);
			FillItems(60);
			m_cbx.SelectedIndexChanged += delegate { if (TimeBetweenChanged != null) TimeBetweenChanged(this, EventArgs.Empty); };
		}

		private void FillItems(int selectedMinutes)
		{
			m_cbx.Items.Clear();
			foreach (int m in s_minutes)
				m_cbx.Items.Add(new TimeBetweenItem(m < 60 ? m + " " + m_sMinutes : (m / 60) + " " + m_sHours, m));
			m_cbx.SelectedIndex = Math.Max(0, Array.IndexOf(s_minutes, selectedMinutes));
		}

		public string LocalizedHoursText
		{
			get { return m_sHours; }
			set { m_sHours = value; FillItems((int)TimeBetweenBackups.TotalMinutes); }
		}

		public string LocalizedMinutesText
		{
			get { return m_sMinutes; }
			set { m_sMinutes = value; FillItems((int)TimeBetweenBackups.TotalMinutes); }
		}

		/// <summary>The time of the day's first backup.</summary>
		public DateTime StartTime { get; set; }

		public TimeSpan TimeBetweenBackups
		{
			get { return TimeSpan.FromMinutes(((TimeBetweenItem)m_cbx.SelectedItem).MinutesBetween); }
			set { m_cbx.SelectedIndex = Math.Max(0, Array.IndexOf(s_minutes, (int)value.TotalMinutes)); }
		}

		public int NumberBackupsToRunPerDay
		{
			get { return m_iBackups; }
			set { m_iBackups = Math.Max(1, value); }
		}

		/// <summary>StartTime plus (NumberBackupsToRunPerDay - 1) times the time between.</summary>
		public DateTime LastBackupRunTime
		{
			get { return StartTime.AddTicks(TimeBetweenBackups.Ticks * (NumberBackupsToRunPerDay - 1)); }
		}

		/// <summary>How many backups a whole day holds at this time between.</summary>
		public int MaximumPossiblePoints
		{
			get { return (int)(TimeSpan.FromDays(1).Ticks / TimeBetweenBackups.Ticks); }
		}

		/// <summary>How many backups fit between StartTime and the end of its day.</summary>
		public int CalculateMaximumNumberOfPointsPerDay()
		{
			TimeSpan left = StartTime.Date.AddDays(1) - StartTime;
			return (int)((left.Ticks - 1) / TimeBetweenBackups.Ticks) + 1;
		}
	}
}
