namespace UI.WpfResources.Properties {
    using System;


    /// <summary>
    ///   A strongly-typed resource class, for looking up the status bitmaps (blank placeholders here).
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {

        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("UI.WpfResources.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static System.Drawing.Bitmap busy16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("busy16"); }
        }

        internal static System.Drawing.Bitmap busy16Red {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("busy16Red"); }
        }

        internal static System.Drawing.Bitmap error_16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("error_16"); }
        }

        internal static System.Drawing.Bitmap tick_16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("tick_16"); }
        }

        internal static System.Drawing.Bitmap delete_16 {
            get { return (System.Drawing.Bitmap)ResourceManager.GetObject("delete_16"); }
        }
    }
}
