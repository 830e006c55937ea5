namespace UI.Controls {
    using System.Drawing;
    using System;
    using System.Security.Permissions;
    using System.Windows.Forms;

    using Crownwood.DotNetMagic.Controls;

    /// <summary>
    /// Represents a PelvetroSidebar item
    /// </summary>
    public class PelvetroSidebarItem : Node {       

        /// <summary>
        /// This holds the whole click delegate chain. The Click property replaces it outright,
        /// while the constructors add to it with +=.
        /// </summary>
        private EventHandler eventClick;
        private bool enabled = true;

        #region CONSTRUCTORS
        public PelvetroSidebarItem(string text) : base(text) { }

        /// <summary>
        /// Creates the item with the specified text and image
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="image">The image for the item</param>
        public PelvetroSidebarItem(string text, Image image) : base(text) {
            Image = image;
        }

        /// <summary>
        /// Creates the item with the specified text and image
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="image">The image for the item</param>
        public PelvetroSidebarItem(string text, Image image, System.EventHandler clickEvent) : base(text) {
            Image = image;
            Click += clickEvent;
        }

        /// <summary>
        /// Creates the item with the specified text and image
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="image">The image for the item</param>
        public PelvetroSidebarItem(string text, Image image, System.EventHandler clickEvent, object tag) : base(text) {
            Image = image;
            Click += clickEvent;
            Tag = tag;
        }

        /// <summary>
        /// Creates the item with the specified text
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="clickEvent">The click event for the item</param>
        public PelvetroSidebarItem(string text, System.EventHandler clickEvent) : base(text) {
            Click += clickEvent;
        }
        #endregion

        /// <summary>
        /// Does nothing while the item is disabled, so a disabled item never raises its click
        /// handlers.
        /// </summary>
        public void FireClickEvent() {
            if (enabled) {
                FireEvent(eventClick, new object[] { this, EventArgs.Empty });
            }
        }

        /// <summary>
        /// Each handler is invoked separately and its exceptions are swallowed, so one failing
        /// handler does not stop the handlers after it from running. A null delegate or a null
        /// argument array does nothing.
        /// </summary>
        protected void FireEvent(Delegate del, params object[] args) {
            if ((del != null) && (args != null)) {
                System.Delegate[] OnFire = del.GetInvocationList();
                foreach (System.Delegate d in OnFire) {
                    try {
                        d.DynamicInvoke(args);
                    }
                    catch {
                    }
                }
            }
        }

        #region PROPERTIES
        /// <summary>
        /// The click event of the item
        /// </summary>
        public EventHandler Click {
            get { return (eventClick); }
            set { eventClick = value; }
        }

        /// <summary>
        /// Sets whether the SidebarItem is Selectable or not.
        /// </summary>
        public bool Enabled {
            get { return (enabled); }
            set {
                // Selectable will manage coloring ...
                Selectable = value;
                enabled = value;
            }
        }
        #endregion
    }

    // <summary>
    // Draws a PelvetroSidebarItem
    // </summary>
    internal class PelvetroSidebarItemVC : DefaultNodeVC {
        #region DATAMEMBERS
        /// <summary>
        /// Shared by every node that uses this visual class. It is created lazily on first access
        /// without locking, so it is meant for use on the UI thread only.
        /// </summary>
        static PelvetroSidebarItemVC        theInstance = null;
        const int                      vertTextGap = 4;
        #endregion

        /// <summary>
        /// The row height is the item font height plus vertTextGap. For example, a 13-pixel font
        /// gives rows 17 pixels high. The width comes from the base measurement.
        /// </summary>
        public override Size MeasureSize(TreeControl tc, Node n, Graphics g) {
            Size retSize = base.MeasureSize(tc, n, g);

            int nodeHeight = UI.Themes.Enterprise.PelvetroSidebar.ItemFont.Height + vertTextGap;

            return new Size(retSize.Width, nodeHeight);
        }

        public override void DrawText(TreeControl tc, Node n, Graphics g, Rectangle rect, int hotLeft) {
            if (n is PelvetroSidebarItem) {
                PelvetroSidebarTreeControl stc = (PelvetroSidebarTreeControl)tc;
                Font      drawFont;

                drawFont = UI.Themes.Enterprise.PelvetroSidebar.ItemFont;

                Brush textBrush = new SolidBrush(UI.Themes.Enterprise.PelvetroSidebar.ItemForeColor);
                bool disposeOfBrush = true;

                try {
                    // Draw non-selectable items in gray text.
                    if (!n.Selectable) {
                        disposeOfBrush = false;
                        textBrush.Dispose();
                        textBrush = SystemBrushes.GrayText;
                    }

                    // What are the default colors?
                    Color backColor = UI.Themes.Enterprise.PelvetroSidebar.ItemBackColor;

                    // The selected colour takes precedence over the hover colour. Hover styling
                    // applies only to selectable items, so disabled items keep grey text on the
                    // normal background.
                    if (n.IsSelected) {
                        backColor = UI.Themes.Enterprise.PelvetroSidebar.SelectedBackColor;
                    }
                    else if (stc.IsHotNode(n) && n.Selectable) {
                        backColor = UI.Themes.Enterprise.PelvetroSidebar.HotBackColor;

                        // The brush is disposed only if it is one this method created. The system
                        // gray brush is never disposed here.
                        if (disposeOfBrush) {
                            disposeOfBrush = false;
                            textBrush.Dispose();
                        }
                        textBrush = new SolidBrush(UI.Themes.Enterprise.PelvetroSidebar.ItemHotForeColor);
                        // The new hover brush was created here, so it must be disposed in the
                        // finally block.
                        disposeOfBrush = true;
                    }
                    stc.Cursor = Cursors.Default;

                    using (SolidBrush backBrush = new SolidBrush(backColor)) {
                        g.FillRectangle(backBrush, rect);
                    }

                    // Draw a focus rectangle around active and selectable nodes.
                    if (stc.IsActiveNode(n) && n.Selectable) {
                        ControlPaint.DrawFocusRectangle(g, rect);
                    }

                    StringFormat textFormat = new StringFormat();

                    textFormat.Alignment = StringAlignment.Near;
                    textFormat.FormatFlags = StringFormatFlags.NoWrap;

                    g.DrawString(n.Text, drawFont, textBrush, rect, textFormat);
                }
                finally {
                    // This frees only the brushes created by this method, even if drawing throws.
                    if (disposeOfBrush) {
                        textBrush.Dispose();
                    }
                }
            }
            else {
                base.DrawText(tc, n, g, rect, hotLeft);
            }
        }

        // Return a static global instance to use for every Node using this VisualClass
        public static PelvetroSidebarItemVC Instance { get { return (theInstance == null ? theInstance = new PelvetroSidebarItemVC() : theInstance); } }
    }
}
