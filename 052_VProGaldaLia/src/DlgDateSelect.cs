using System;
using System.Drawing;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>A month calendar to pick the date the timeline goes to; selectedDate holds it after OK.</summary>
	public class DlgDateSelect : Form
	{
		public DateTime selectedDate;
		private MonthCalendar m_Calendar;

		public DlgDateSelect(DateTime date)
		{
			selectedDate = date;
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ShowInTaskbar = false;
			Text = Resources.StringTable.GetString("UIM_MENU_ITEM_GOTO");
			m_Calendar = new MonthCalendar { MaxSelectionCount = 1, Location = new Point(0, 0) };
			// SetDate throws outside MinDate..MaxDate. Such a date leaves the calendar on its
			// default while selectedDate keeps the given value.
			if (date >= m_Calendar.MinDate && date <= m_Calendar.MaxDate)
				m_Calendar.SetDate(date);
			m_Calendar.DateSelected += delegate(object sender, DateRangeEventArgs e)
			{
				selectedDate = e.Start;
				// Picking a date closes at once with OK. Esc, seen first through KeyPreview,
				// closes with Cancel and leaves selectedDate as given.
				DialogResult = DialogResult.OK;
			};
			Controls.Add(m_Calendar);
			ClientSize = m_Calendar.Size;
			KeyPreview = true;
			KeyDown += delegate(object sender, KeyEventArgs e) { if (e.KeyCode == Keys.Escape) DialogResult = DialogResult.Cancel; };
		}
	}
}
