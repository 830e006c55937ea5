namespace VPro.GaldaLia {
    using System.Globalization;
    using System.Resources;

    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    internal partial class Strings {

        private static ResourceManager resourceMan;

        private static CultureInfo resourceCulture;

        internal Strings() {
        }

        internal static ResourceManager ResourceManager {
            get {
                // The manager is created on first use and then reused.
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new ResourceManager("VPro.GaldaLia.Strings", typeof(Strings).Assembly);
                }
                return resourceMan;
            }
        }

        /// <summary>
        /// When this is null, lookups that pass it use the thread's current UI culture.
        /// </summary>
        internal static CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
    }
}
