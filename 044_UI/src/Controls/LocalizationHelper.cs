/*
 * Adds TextStringId and ToolTipTextStringId properties to other components in the designer and
 * records the string ids assigned to each. Ids live in a Hashtable keyed by component, which holds
 * an entry only while at least one id is non-empty. CurrentMode is stored for callers; switching
 * into Martian mode rewrites the Text of every component with an entry, reading and writing it by
 * reflection. CanExtend also captures the first ToolTip it is asked about and holds it weakly.
 */
namespace UI.Controls {
    using System.Reflection;
    using System.Collections;
    using System;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Drawing;

    using UI.Localization;

    [ProvideProperty("TextStringId", typeof(Component))]
    [ProvideProperty("ToolTipTextStringId", typeof(Component))]
    [ToolboxBitmap(typeof(ErrorProvider))]
    public class LocalizationHelper : Component, IExtenderProvider {
        public enum Mode {Normal, StringIds, Martian, Translations};

        /// <summary>
        /// Per-component record of both ids; SameAsDefault tells when the entry can be dropped from
        /// the map.
        /// </summary>
        private class Properties {
            public string TextStringId = string.Empty;
            public string ToolTipTextStringId = string.Empty;

            public Properties() {
                TextStringId = string.Empty;
                ToolTipTextStringId = string.Empty;
            }

            public bool SameAsDefault {
                get {
                    return
                        TextStringId == string.Empty &&
                        ToolTipTextStringId == string.Empty;
                }
            }
        }

        private WeakReference mToolTip;
        private Mode mMode;
        private Hashtable mMap;

        public LocalizationHelper() {
            // Initial capacity 30 and load factor 0.7; the keys are the extended components
            // themselves.
            mMap = new Hashtable(30, 0.7F);
        }

        /// <summary>
        /// Any object with a public Text property can be extended, except another
        /// LocalizationHelper; an object that is not extended but is a ToolTip is remembered if
        /// none is held yet.
        /// </summary>
        bool IExtenderProvider.CanExtend(object target) {

            //We want the target to have the Text property and
            // not be a Localization Object.
            if (!(target is LocalizationHelper) &&
                (target.GetType().GetProperty("Text") != null)) {

                return true;
            }

            // If it is a tooltip, we are to take control of it.
            if (target is ToolTip && ToolTip == null) {
                ToolTip = (ToolTip)target;
            }

            return false;
        }

        /// <summary>
        /// Null becomes empty and surrounding blanks are trimmed, so " abc " and "abc" store the
        /// same id.
        /// </summary>
        public void SetTextStringId(Component c, string value) {
            if(value == null) {
                value = String.Empty;
            }

            value = value.Trim();

            if(!mMap.ContainsKey(c)) {
                // Clearing the id of a component that has no entry does nothing, so no empty
                // entries are created.
                if(value == string.Empty) {
                    return;
                }

                Properties prop = new Properties();
                prop.TextStringId = value;
                mMap[c] = prop;
            }
            else {
                Properties prop = (Properties)mMap[c];
                prop.TextStringId = value;
                // When both ids are now empty the entry is removed, so the map holds only
                // components that have ids.
                if(prop.SameAsDefault) {
                    mMap.Remove(c);
                }
            }
        }

        /// <summary>
        /// With an empty default, the designer treats an unset id as the default value and leaves
        /// it out of generated code.
        /// </summary>
        [DefaultValue("")]
        public string GetTextStringId(Component c) {
            string result = string.Empty;

            if(mMap.ContainsKey(c)) {
                result = ((Properties)mMap[c]).TextStringId;
            }

            return result;
        }

        /// <summary>
        /// Unlike SetTextStringId, the value is stored exactly as given, without trimming.
        /// </summary>
        public void SetToolTipTextStringId(Component c, string value) {
            if(!mMap.ContainsKey(c)) {
                if(value == string.Empty) {
                    return;
                }

                Properties prop = new Properties();
                prop.ToolTipTextStringId = value;
                mMap[c] = prop;
            }
            else {
                Properties prop = (Properties)mMap[c];
                prop.ToolTipTextStringId = value;
                if(prop.SameAsDefault) {
                    mMap.Remove(c);
                }
            }
        }

        [DefaultValue("")]
        public string GetToolTipTextStringId(Component c) {
            string result = string.Empty;

            if(mMap.ContainsKey(c)) {
                result = ((Properties)mMap[c]).ToolTipTextStringId;
            }

            return result;
        }

        /// <summary>
        /// Sets a public property by name through reflection, and does nothing if the property is
        /// missing, read-only or has no public setter; exceptions from the setter arrive wrapped in
        /// TargetInvocationException.
        /// </summary>
        private void InvokePropertySetter(
            object o, string propertyName, object value) {

            PropertyInfo prop = o.GetType().GetProperty(propertyName);

            if(prop != null && prop.CanWrite) {
                MethodInfo method = prop.GetSetMethod();
                if(method != null) {
                    object[] parameters = new object[1];
                    parameters[0] = value;
                    method.Invoke(o, parameters);
                }
            }
        }

        /// <summary>
        /// Returns null both when the property is missing or unreadable and when its value is null,
        /// so callers cannot tell these cases apart.
        /// </summary>
        private object InvokePropertyGetter(object o, string propertyName) {

            PropertyInfo prop = o.GetType().GetProperty(propertyName);

            if(prop != null && prop.CanRead) {
                MethodInfo method = prop.GetGetMethod();
                if(method != null) {
                    return method.Invoke(o, null);
                }
            }

            return null;
        }

        public Mode CurrentMode {
            get {
                return mMode;
            }

            set {
                Mode oldMode = mMode;
                mMode = value;

                // Only a switch into Martian mode rewrites the texts: each mapped component's
                // non-null Text is replaced with Martian.Generate of its current Text. Text must be
                // a string, or the cast throws.
                if(value != Mode.Martian || oldMode == Mode.Martian) {
                    return;
                }

                // Only components that currently have a string id are keys, so components without
                // ids keep their text.
                foreach(object item in mMap.Keys) {
                    object data = InvokePropertyGetter(item, "Text");
                    if(data != null) {
                        data = Martian.Generate((string)data);
                        InvokePropertySetter(item, "Text", data);
                    }
                }
            }
        }

        ToolTip ToolTip {
            get {
                // A weak reference does not keep the ToolTip alive; once the ToolTip is collected
                // this returns null, and CanExtend can capture another.
                if(mToolTip != null && mToolTip.IsAlive) {
                    return mToolTip.Target as ToolTip;
                }
                else {
                    return null;
                }
            }

            set {
                if(value == null) {
                    mToolTip = null;
                }
                else {
                    mToolTip = new WeakReference(value);
                }
            }
        }
    }
}
