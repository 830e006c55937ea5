using System;
namespace Framework.Types
{
    /// <summary>
    /// SRD Features enumerator.
    /// </summary>
    public enum SrdFeatures
    {
        /// <summary>
        /// Advance ADK Feature.
        /// </summary>
        ADK_MINIMUM = 0,
        /// <summary>
        /// DVD Burning feature.
        /// </summary>
        DVD_MEDIA = 1,
        /// <summary>
        /// ISO Feature.
        /// </summary>
        ISO_MEDIA = 2,
        /// <summary>
        /// Language Feature.
        /// </summary>
        LANGUAGE = 3,
        /// <summary>
        /// USB device feature.
        /// </summary>
        USB_DEVICE = 4,
        /// <summary>
        /// Setup LOR minimum feature.
        /// </summary>
        SETUP_LOR_MINIMUM = 5,
        /// <summary>
        /// WinRE minimum feature.
        /// </summary>
        WINRE_MINIMUM = 6,
    }

    /// <summary>
    /// Feature Selection Changed Event handler.
    /// </summary>
    public delegate void FeatureSelectionChangedEventHandler(object sender, FeatureSelectionChangedEventArgs e);

    /// <summary>
    /// Feature Selection Changed Event arguments.
    /// </summary>
    public class FeatureSelectionChangedEventArgs : EventArgs
    {
        /// <summary>
        /// Gets the feature.
        /// </summary>
        public SrdFeatures Feature { get; private set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureSelectionChangedEventArgs"/> class.
        /// </summary>
        public FeatureSelectionChangedEventArgs(SrdFeatures srdFeatures)
        {
            // Any SrdFeatures value is accepted, including numbers outside the declared members,
            // since enums are not range-checked.
            this.Feature = srdFeatures;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FeatureSelectionChangedEventArgs"/> class.
        /// </summary>
        public FeatureSelectionChangedEventArgs()
        {

        }
    }

    /// <summary>
    /// Implements Feature Selection Change Event.
    /// </summary>
    public class FeatureSelectionChangedEvent : IEvent<FeatureSelectionChangedEventHandler>
    {
        /// <summary>
        /// Events the handler.
        /// </summary>
        private static FeatureSelectionChangedEventHandler _featureSelectionChangedHandler;

        /// <summary>
        /// Object used for syncing threads.
        /// </summary>
        private static object _syncLock = new object();

        /// <summary>
        /// Fired when the feature selection changes.
        /// </summary>
        private static event FeatureSelectionChangedEventHandler FeatureSelectionChanged
        {
            add
            {
                // The field is static, so all FeatureSelectionChangedEvent instances share one
                // subscriber list, guarded by this lock for add and remove.
                lock (_syncLock)
                {
                    // A duplicate subscription is kept, so that handler runs once per
                    // subscription.
                    _featureSelectionChangedHandler = Delegate.Combine(_featureSelectionChangedHandler, value) as FeatureSelectionChangedEventHandler;
                }
            }
            remove
            {
                lock (_syncLock)
                {
                    // Delegate.Remove drops the last matching entry and leaves null once no
                    // handlers remain.
                    _featureSelectionChangedHandler = Delegate.Remove(_featureSelectionChangedHandler, value) as FeatureSelectionChangedEventHandler;
                }
            }
        }

        /// <summary>
        /// Subscribes the specified feature selection changed event handler.
        /// </summary>
        /// <param name="handler">Handler of type FeatureSelectionChangedEventHandler.</param>
        public void Subscribe(FeatureSelectionChangedEventHandler handler)
        {
            FeatureSelectionChanged += handler;
        }

        /// <summary>
        /// Unsubscribes the specified feature selection changed event handler.
        /// </summary>
        /// <param name="handler">The handler.</param>
        public void Unsubscribe(FeatureSelectionChangedEventHandler handler)
        {
            FeatureSelectionChanged -= handler;
        }

        /// <summary>
        /// Raises the specified arguments.
        /// </summary>
        /// <param name="arguments">The arguments.</param>
        public void Raise(EventArgs arguments)
        {
            // Null is rejected even when nobody is subscribed.
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }

            // Arguments of another EventArgs type are not rejected. They become a default instance
            // whose Feature is ADK_MINIMUM, the zero value.
            FeatureSelectionChangedEventArgs featureArgs = arguments as FeatureSelectionChangedEventArgs;

            // With no subscribers the call does nothing.
            if (_featureSelectionChangedHandler != null)
            {
                // Handlers run in subscription order on the caller's thread, and a throwing
                // handler prevents later ones from running.
                _featureSelectionChangedHandler(this, featureArgs == null ? new FeatureSelectionChangedEventArgs() : featureArgs);
            }
        }
    }
}
