/*
 * Builds one telemetry record as name=value fields joined with ampersands. The constructor fills a
 * fixed list of default fields from its arguments, product version data, the UI culture, the
 * product registry and the Windows version key. Callers add more with AddCustomTelemetryField.
 * ToString writes the default fields first and then the custom ones, skipping any field whose
 * IsEnabled is false.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using Framework.Types;
using Microsoft.Win32;

namespace UI.Common
{
    public abstract class TelemetryData
    {
        public const string REG_VALUE_PRODUCT_NAME = "ProductName";
        public const string REG_VALUE_CURRENT_BUILD = "CurrentBuild";
        public const string REG_PATH_CURRENT_VERSION = @"HKEY_LOCAL_MACHINE\SOFTWARE\Microsoft\Windows NT\CurrentVersion";
        /// <summary>
        /// Resolved from ServiceContainer in the constructor; used to report the OS lookup failure
        /// and null custom fields.
        /// </summary>
        protected ILogger logger;

        private List<TelemetryField> defaultTelemtryFields;
        private List<TelemetryField> customTelemtryFields;

        public TelemetryData(string productName, string moduleName, string messageType)
        {
            defaultTelemtryFields = new List<TelemetryField>();
            customTelemtryFields = new List<TelemetryField>();

            logger = ServiceContainer.Instance.GetService<ILogger>();
            defaultTelemtryFields.Add(new TelemetryField<string>("product", productName));
            defaultTelemtryFields.Add(new TelemetryField<string>("version", Product.ShortVersion));
            // Language, Upgrade, Addon and Hotfix are kept as properties as well as list entries,
            // so callers can switch their IsEnabled after construction. Upgrade, Addon and Hotfix
            // start with empty values and render as, for example, upgrade= while enabled.
            Language = new TelemetryField<string>("language", CultureInfo.CurrentUICulture.Name);
            defaultTelemtryFields.Add(Language);
            defaultTelemtryFields.Add(new TelemetryField<string>("module", moduleName));
            defaultTelemtryFields.Add(new TelemetryField<string>("error", messageType));
            Upgrade = new TelemetryField<string>("upgrade", string.Empty);
            defaultTelemtryFields.Add(Upgrade);
            defaultTelemtryFields.Add(new TelemetryField<string>("build", Product.Version));
            Addon = new TelemetryField<string>("addon", string.Empty);
            defaultTelemtryFields.Add(Addon);
            Hotfix = new TelemetryField<string>("hotfix", string.Empty);
            defaultTelemtryFields.Add(Hotfix);
            // Read from the unversioned product key; a missing key or value renders as MID= with
            // nothing after it.
            defaultTelemtryFields.Add(new TelemetryField<string>("MID", RegistryHelper.ReadProductRegistryString("TelemetryID")));
            string osDetails = "";
            try
            {
                // Registry.GetValue returns null when the CurrentVersion key cannot be opened, and
                // the ToString call then throws. The catch logs this and keeps whatever osDetails
                // held so far, so OS may be empty or only the product name.
                osDetails += Registry.GetValue(REG_PATH_CURRENT_VERSION, REG_VALUE_PRODUCT_NAME, "").ToString();
                osDetails += " ";
                osDetails += Registry.GetValue(REG_PATH_CURRENT_VERSION, REG_VALUE_CURRENT_BUILD, "").ToString();

            }
            catch(Exception ex)
            {
                logger.WriteToLog("Exception in getting OS Details from registry." + ex.Message);
                logger.WriteToLog(ex.StackTrace);
            }
            defaultTelemtryFields.Add(new TelemetryField<string>("OS", osDetails));
        }

        public TelemetryField Language { get; private set; }
        public TelemetryField Upgrade { get; private set; }
        public TelemetryField Addon { get; private set; }
        public TelemetryField Hotfix { get; private set; }

        public void AddCustomTelemetryField(TelemetryField telemetryField)
        {
            // A null field is logged, when a logger exists, and ignored instead of thrown.
            if (telemetryField == null)
            {
				if(logger!=null)
				{
                	logger.WriteToLog("Parameter \"telemetryField\" cannot be null");
				}
                return;
            }
            customTelemtryFields.Add(telemetryField);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            // Union drops repeats by reference, since TelemetryField does not override equality,
            // so a field instance added twice is written once. Order is defaults, then customs in
            // the order they were added.
            foreach (TelemetryField telemetryField in defaultTelemtryFields.Union(customTelemtryFields))
            {
                // Disabled fields are skipped before the separator is added, so no empty segments
                // or doubled ampersands appear, for example product=A&version=B.
                if (telemetryField.IsEnabled)
                {
                    if (builder.Length > 0)
                    {
                        builder.Append("&");
                    }
                    // Append(object) calls the field's ToString, which produces name=value.
                    builder.Append(telemetryField);
                }
            }
            return builder.ToString();
        }
    }
}
