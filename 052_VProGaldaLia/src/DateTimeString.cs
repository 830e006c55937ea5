/*
 * Formats one DateTime as localized text relative to the current local time, such as today or
 * yesterday with hours or minutes ago, or tomorrow, a weekday or a month and day for future times.
 * Both text properties branch on iDaysFromToday, a calendar-day count, and compare against
 * DateTime.Now, so the stored time should be local; ConvertOtherJobItem passes values through
 * ToLocalTime first. The format info is fetched on the first construction and shared by all
 * instances.
 */
using System.Globalization;
using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{
	public class DateTimeString
	{
		public DateTimeString(System.DateTime dTime)
		{
			// Filled lazily on the first construction; every later instance reuses the same static
			// value.
			if (m_fmt == null)
				m_fmt = VProUtils.GetFixedDateTimeFormatInfo();
			
			m_dTime = dTime;
		}

		public string DateString
		{
			get
			{
				int iDays;
				System.DateTime dtNow;
                
                dtNow = System.DateTime.Now;
				iDays = iDaysFromToday;
				
				if (dtNow.Ticks >= m_dTime.Ticks)
				{
					if (iDays == 0)
					{
						string sResult;
						int iHours;
						
						sResult = StringTable.Format("UIM_MSG_TODAY_AT_TIME", m_dTime.ToString("t", m_fmt));
						// Hours and minutes come from clock fields, not elapsed spans. At 14:10, a
						// time of 13:50 gives iHours 1 and iMinutes 10 + (60 - 50) = 20, shown as
						// 20 minutes ago. At 14:55, the same time gives 65, shown as one hour ago.
						iHours = dtNow.Hour - m_dTime.Hour;
						if (iHours > 1)
							sResult += " (" + StringTable.Format("UIM_MSG_HOURS_AGO", iHours) + ")";
						else	
							if (iHours == 1)
							{
								int iMinutes;
								
								iMinutes = dtNow.Minute + (60 - m_dTime.Minute);
								if (iMinutes > 59)
									sResult += " (" + StringTable.GetString("UIM_MSG_ONE_HOUR_AGO") + ")";
								else
									if (iMinutes == 1)
										sResult += " (" + StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO") + ")";
									else
										sResult += " (" + StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutes) + ")";
							}
							else
							{
								int iMinutes;
								
								iMinutes = dtNow.Minute - m_dTime.Minute;
								if (iMinutes == 1)
									sResult += " (" + StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO") + ")";
								else
									sResult += " (" + StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutes) + ")";
							}
						return (sResult);
					}
					else
						if (iDays == 1)
						{
							string sResult;
							int iHours;
							
							sResult = StringTable.Format("UIM_MSG_YESTERDAY_AT_TIME", m_dTime.ToString("t", m_fmt));
							// The yesterday hour count wraps the day: 23:00 yesterday seen at
							// 01:00 gives 1 + (24 - 23) = 2 hours ago.
							iHours = dtNow.Hour + (24 - m_dTime.Hour);
							if (iHours > 1)
								sResult += " (" + StringTable.Format("UIM_MSG_HOURS_AGO", iHours) + ")";
							else
								if (iHours == 1)
								{
									int iMinutes;
								
                                    iMinutes = dtNow.Minute + (60 - m_dTime.Minute);
								    if (iMinutes > 59)
									    sResult += " (" + StringTable.GetString("UIM_MSG_ONE_HOUR_AGO") + ")";
								    else
									    if (iMinutes == 1)
										    sResult += " (" + StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO") + ")";
									    else
										    sResult += " (" + StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutes) + ")";
								}
								else
								{
									int iMinutes;
								
                                    iMinutes = dtNow.Minute - m_dTime.Minute;
									if (iMinutes == 1)
										sResult += " (" + StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO") + ")";
									else
										sResult += " (" + StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutes) + ")";
								}
							return (sResult);
						}
						else
						{
							// Two or more days back shows the general date and time plus the day
							// count.
							return (m_dTime.ToString("g", m_fmt) + " (" + StringTable.Format("UIM_MSG_DAYS_AGO", iDays) + ")");
						}
				}
				else
				{
					if (iDays == 0)
						return (StringTable.Format("UIM_MSG_TODAY_AT_TIME", m_dTime.ToString("t", m_fmt)));
					if (iDays == 1)
						return (StringTable.Format("UIM_MSG_TOMORROW_AT_TIME", m_dTime.ToString("t", m_fmt)));
					// Weekday names and month-day text use the current culture, since these
					// ToString calls pass no format provider, while the times use the shared
					// format info.
					if (iDays < 7)
						return (m_dTime.ToString("dddd") + " " + m_dTime.ToString("t", m_fmt));
					if (iDays < 365)
						return (m_dTime.ToString("m") + " " + m_dTime.ToString("t", m_fmt));
					return(m_dTime.ToString("g", m_fmt));
				}
			}
		}

		/// <summary>
		/// Chooses by day count like DateString, but past times return only the relative phrase
		/// without a clock time. Yesterday uses its own hours-ago message and older times only the
		/// day count, while future times are formatted as in DateString.
		/// </summary>
		public string RecoveryDateString
		{
			get
			{
				int iDays;
				System.DateTime dtNow;

                dtNow = System.DateTime.Now;
				iDays = iDaysFromToday;
				
				if (dtNow.Ticks >= m_dTime.Ticks)
				{
					if (iDays == 0)
					{
						int iHours;
						
						iHours = dtNow.Hour - m_dTime.Hour;
						if (iHours > 1)
							return StringTable.Format("UIM_MSG_HOURS_AGO", iHours);
						else	

						   if (iHours == 1)
						   {
								int iMinutes;
								
								iMinutes = dtNow.Minute + (60 - m_dTime.Minute);
								if (iMinutes > 59)
									return StringTable.GetString("UIM_MSG_ONE_HOUR_AGO");
								else
									if (iMinutes == 1)
										return StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO");
									else
										return StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutes);
						   }
						   else
						   {
								int iMinutes;
								
								iMinutes = dtNow.Minute - m_dTime.Minute;
								if (iMinutes == 1)
									return StringTable.GetString("UIM_MSG_ONE_MINUTE_AGO");
								else
									return StringTable.Format("UIM_MSG_MINUTES_AGO", iMinutes);
						   }
					}
					else
						if (iDays == 1)
						{
							int iHours;
							
							iHours = dtNow.Hour + (24 - m_dTime.Hour);
							return StringTable.Format("UIM_MSG_YESTERDAY_HOURS_AGO", iHours);
						}
						else
						{
							return (StringTable.Format("UIM_MSG_DAYS_AGO", iDays));
						}
				}
				else
				{
					if (iDays == 0)
						return (StringTable.Format("UIM_MSG_TODAY_AT_TIME", m_dTime.ToString("t", m_fmt)));
					if (iDays == 1)
						return (StringTable.Format("UIM_MSG_TOMORROW_AT_TIME", m_dTime.ToString("t", m_fmt)));
					if (iDays < 7)
						return (m_dTime.ToString("dddd") + " " + m_dTime.ToString("t", m_fmt));
					if (iDays < 365)
						return (m_dTime.ToString("m") + " " + m_dTime.ToString("t", m_fmt));
					return(m_dTime.ToString("g", m_fmt));
				}
			}
		}

		/// <summary>
		/// Counts calendar days, not 24-hour periods, between now and the stored time in either
		/// direction. In the checked cases of both branches the result is non-negative.
		/// </summary>
		public int iDaysFromToday
		{
			get 
			{
				int iRetVal;
                System.DateTime dtNow;
                
                dtNow = System.DateTime.Now;
				if (dtNow.Ticks >= m_dTime.Ticks)
				{	// Time in the past.
					if (dtNow.Year == m_dTime.Year)
						return (dtNow.DayOfYear - m_dTime.DayOfYear);
					else
					{
						// Intervening full years count 365 days each, and only the earlier year's
						// leap status is checked. Day 365 of a non-leap year, seen on day 2 of the
						// next year, gives 0 + 2 + (365 - 365) = 2.
						iRetVal = (dtNow.Year - m_dTime.Year - 1) * 365;
						iRetVal += dtNow.DayOfYear;

						if (System.DateTime.IsLeapYear(m_dTime.Year))
							iRetVal += 366 - m_dTime.DayOfYear;
						else
							iRetVal += 365 - m_dTime.DayOfYear;

						return (iRetVal);
					}
				}
				else
				{	// Time in the future.
					if (dtNow.Year == m_dTime.Year)
						return (m_dTime.DayOfYear - dtNow.DayOfYear);
					else
					{
						iRetVal = (m_dTime.Year - dtNow.Year - 1) * 365;
						iRetVal += m_dTime.DayOfYear;

						if (System.DateTime.IsLeapYear(dtNow.Year))
							iRetVal += 366 - dtNow.DayOfYear;
						else
							iRetVal += 365 - dtNow.DayOfYear;

						return (iRetVal);
					}
				}
			}
		}

        public System.DateTime dTime
        {
            get
            {
                return m_dTime;
            }
        }


		private System.DateTime m_dTime;
		/// <summary>
		/// Static, so all instances share the format info that the first constructor call loads.
		/// </summary>
		private static DateTimeFormatInfo m_fmt;
	}
}
