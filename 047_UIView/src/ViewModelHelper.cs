/*
 * Estimates, in whole minutes, how long building the selected recovery environment will take. Each
 * call resets a shared static TimeSpan and then, by selection mode, adds the required time of each
 * selected feature. Destination media are added by a helper that writes into the same field, so
 * the helper only gives a correct result after that reset. The total is rounded up to whole
 * minutes.
 */
using SreAPI.Helper;
using System;

namespace UI.View
{
    internal static class ViewModelHelper
    {
        /// <summary>
        /// Running total shared by both methods; GetEstimatedTimeInMinutes resets it before each
        /// estimate.
        /// </summary>
        static TimeSpan estimatedTime = new TimeSpan(0);

        internal static int GetEstimatedTimeInMinutes(global::Framework.Types.SelectionMode recoveryEnvironmentMode)
        {
            // The field keeps the previous call's total, so without this reset successive
            // estimates would pile up.
            estimatedTime = new TimeSpan(0);

            switch (recoveryEnvironmentMode)
            {
                case global::Framework.Types.SelectionMode.MetroADK:

                    if (SrdFeature.ADK_MINIMUM.IsSelected)
                    {
                        estimatedTime = estimatedTime.Add(SrdFeature.ADK_MINIMUM.RequiredTime);
                    }

                    AddEstimatedTimeForDestinations();

                    // The first selected language adds no time: with 3 selected, 2 ×
                    // RequiredTimePerLanguage is added, and with 0 or 1 selected nothing is added.
                    int additionalLanguages = SrdFeature.LANGUAGE.TotalLanguagesSelected - 1;

                    if (additionalLanguages > 0)
                    {
                        estimatedTime = estimatedTime.Add(new TimeSpan(additionalLanguages * SrdFeature.LANGUAGE.RequiredTimePerLanguage.Ticks));
                    }

                    if (SrdFeature.SETUP_LOR_MINIUMUN.IsSelected)
                    {
                        estimatedTime = estimatedTime.Add(SrdFeature.SETUP_LOR_MINIUMUN.RequiredTime);
                    }

                    break;

                case global::Framework.Types.SelectionMode.Winre:

                    if (SrdFeature.WINRE_MINIMUM.IsSelected)
                    {
                        estimatedTime = estimatedTime.Add(SrdFeature.WINRE_MINIMUM.RequiredTime);
                    }

                    AddEstimatedTimeForDestinations();

                    if (SrdFeature.SETUP_LOR_MINIUMUN.IsSelected)
                    {
                        estimatedTime = estimatedTime.Add(SrdFeature.SETUP_LOR_MINIUMUN.RequiredTime);
                    }

                    break;

                case global::Framework.Types.SelectionMode.AdkPeLor:

                    // This mode counts only the destination media, with no base or language time.
                    AddEstimatedTimeForDestinations();

                    break;

                case global::Framework.Types.SelectionMode.AdkPeOnly:

                    if (SrdFeature.SETUP_LOR_MINIUMUN.IsSelected)
                    {
                        estimatedTime = estimatedTime.Add(SrdFeature.SETUP_LOR_MINIUMUN.RequiredTime);
                    }

                    break;

                // Any other mode adds nothing, so the total stays zero and 0 is returned.
                default:
                    break;
            }

            // Rounds up, so a total of 90 seconds is 1.5 minutes and returns 2.
            return Convert.ToInt32(Math.Ceiling(estimatedTime.TotalMinutes));
        }

        private static void AddEstimatedTimeForDestinations()
        {
            if (SrdFeature.DVD_MEDIA.IsSelected)
            {
                estimatedTime = estimatedTime.Add(SrdFeature.DVD_MEDIA.RequiredTime);
            }

            if (SrdFeature.USB_DEVICE.IsSelected)
            {
                estimatedTime = estimatedTime.Add(SrdFeature.USB_DEVICE.RequiredTime);
            }

            // Time scales with the number of ISO images: 3 images add three times the per-image
            // time, and 0 adds nothing.
            if (SrdFeature.ISO_MEDIA.TotalISOImages > 0)
            {
                estimatedTime = estimatedTime.Add(new TimeSpan(SrdFeature.ISO_MEDIA.TotalISOImages * SrdFeature.ISO_MEDIA.RequiredTime.Ticks));
            }
        }
    }
}
