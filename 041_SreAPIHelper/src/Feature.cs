/*
 * Feature pairs a feature kind with a time estimate and a selection flag, and every change to
 * IsSelected publishes a FeatureSelectionChangedEvent through the EventAggregator singleton.
 * SrdFeature holds one shared Feature per kind, each created on first access with a fixed estimate
 * in minutes. Its nested ISO_MEDIA and LANGUAGE classes keep static counters that publish the same
 * event when set. The event arguments carry only the feature kind, so listeners must read the
 * current state back from these statics.
 */
using System;
using Framework.Types;

namespace SreAPI.Helper
{
    public class Feature
    {
        private SrdFeatures _featureType;
        private bool _isSelected;

        /// <summary>
        /// Looks the event up by the FeatureSelectionChangedEventHandler key and casts it with as;
        /// if the result is null or of another type, nothing is raised and no error is thrown.
        /// </summary>
        public static void RaiseFeatureSelectionChangedEvent(SrdFeatures feature)
        {
            FeatureSelectionChangedEvent featureSelectionChangedEvent = EventAggregator.Instance.GetEvent<FeatureSelectionChangedEventHandler>() as FeatureSelectionChangedEvent;
            if( featureSelectionChangedEvent != null )
                featureSelectionChangedEvent.Raise(new FeatureSelectionChangedEventArgs(feature));
                
        }


        /// <summary>
        /// Storing the kind and time raises no event; only later IsSelected assignments do.
        /// </summary>
        public Feature(SrdFeatures featureType, TimeSpan span)
        {
            _featureType = featureType;
            RequiredTime = span;
        }

        public TimeSpan RequiredTime { get; private set; }
        public bool IsSelected
        {
            get { return _isSelected; }
            set
            {
                // The field is set before the event is raised, so listeners already see the new
                // value; the event fires on every assignment, even when the value is unchanged.
                _isSelected = value;
                RaiseFeatureSelectionChangedEvent(_featureType);
            }
        }
    }

    public static class SrdFeature
    {
        private static Feature _ADK_MINIMUM;
        public static Feature ADK_MINIMUM
        {
            get
            {
                // Built once and then reused, so every caller shares this single instance and its
                // selection state.
                if (_ADK_MINIMUM == null)
                {
                    _ADK_MINIMUM = new Feature(SrdFeatures.ADK_MINIMUM, TimeSpan.FromMinutes(12));
                }
                return _ADK_MINIMUM;
            }

        }

        public static Feature _DVD_MEDIA;
        public static Feature DVD_MEDIA
        {
            get
            {
                if (_DVD_MEDIA == null)
                {
                    _DVD_MEDIA = new Feature(SrdFeatures.DVD_MEDIA, TimeSpan.FromMinutes(7));
                }
                return _DVD_MEDIA;
            }
        }

        public static Feature _SETUP_LOR_MINIUMUN;
        public static Feature SETUP_LOR_MINIUMUN
        {
            get
            {
                if (_SETUP_LOR_MINIUMUN == null)
                {
                    _SETUP_LOR_MINIUMUN = new Feature(SrdFeatures.SETUP_LOR_MINIMUM, TimeSpan.FromMinutes(4));
                }
                return _SETUP_LOR_MINIUMUN;
            }
        }

        public static Feature _USB_DEVICE;
        public static Feature USB_DEVICE
        {
             get
            {
                if (_USB_DEVICE == null)
                {
                    _USB_DEVICE = new Feature(SrdFeatures.USB_DEVICE, TimeSpan.FromMinutes(5));
                }
                return _USB_DEVICE;
            }
        }

        public static Feature _WINRE_MINIMUM;
        public static Feature WINRE_MINIMUM
        {
            get
            {
                if (_WINRE_MINIMUM == null)
                {
                    _WINRE_MINIMUM = new Feature(SrdFeatures.WINRE_MINIMUM, TimeSpan.FromMinutes(4));
                }
                return _WINRE_MINIMUM;
            }
        }

        public static class ISO_MEDIA
        {
            public static TimeSpan RequiredTime = TimeSpan.FromMinutes(3);
            private static int _totalISOImages;
            public static int TotalISOImages
            {
                get { return _totalISOImages; }
                set
                {
                    // Any value is accepted here, including a negative one, and each assignment
                    // raises the event.
                    _totalISOImages = value;
                    Feature.RaiseFeatureSelectionChangedEvent(SrdFeatures.ISO_MEDIA);
                }
            }
        }
        
        public static class LANGUAGE
        {
            public static TimeSpan RequiredTimePerLanguage = TimeSpan.FromMinutes(10);
            private static int _totalLanguagesSelected;
            public static int TotalLanguagesSelected
            {
                get { return _totalLanguagesSelected; }
                set
                {
                    // Negative counts are ignored silently: setting -1 after 3 leaves 3 and raises
                    // no event.
                    if (value >= 0)
                    {
                        _totalLanguagesSelected = value;
                        Feature.RaiseFeatureSelectionChangedEvent(SrdFeatures.LANGUAGE);
                    }

                }
            }
        }
    }  
}
