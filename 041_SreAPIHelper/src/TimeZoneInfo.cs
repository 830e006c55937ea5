using System;

namespace SreAPI.Helper
{
    /// <summary>
    /// Time zone info class.
    /// </summary>
    public class TimeZoneInfo
    {
        /// <summary>
        /// Backing Field.
        /// </summary>
        private SreAPIComEx.TimeZoneInfo comTimezoneInfo;

        /// <summary>
        /// Initializes a new instance of the TimeZoneInfo class.
        /// </summary>
        /// <param name="timezoneInfo">Time zone Info.</param>
        public TimeZoneInfo(SreAPIComEx.TimeZoneInfo timezoneInfo)
        {
            // Not null-checked; DisplayName throws later if timezoneInfo is null.
            this.comTimezoneInfo = timezoneInfo;
        }

        /// <summary>
        /// Gets DisplayName.
        /// </summary>
        public string DisplayName 
        {
            get
            {
                return this.comTimezoneInfo.DisplayName;
            }
        }

        /// <summary>
        /// Gets Timezone.
        /// </summary>
        internal SreAPIComEx.TimeZoneInfo Timezone
        {
            get
            {
                return this.comTimezoneInfo;
            }
        }
    }
}
