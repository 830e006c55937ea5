namespace UI.Controls {
    using System.Drawing;
    using System.Windows.Forms;
    using System;

    using Crownwood.DotNetMagic.Controls;

    /// <summary>
    /// Represents a PelvetroSidebar link item
    /// </summary>
    public class PelvetroSidebarURL : PelvetroSidebarItem {
        public PelvetroSidebarURL(string text) : base(text) {
            VC = PelvetroSidebarURLVC.Instance;
        }

        /// <summary>
        /// Creates the item with the specified text and image
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="image">The image for the item</param>
        public PelvetroSidebarURL(string text, Image image) : base(text, image) {
            VC = PelvetroSidebarURLVC.Instance;
        }

        /// <summary>
        /// Creates the item with the specified text and image
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="image">The image for the item</param>
        public PelvetroSidebarURL(string text, Image image, System.EventHandler clickEvent) : base(text, image, clickEvent) {
            VC = PelvetroSidebarURLVC.Instance;
        }

        /// <summary>
        /// Creates the item with the specified text
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="clickEvent">The click event for the item</param>
        public PelvetroSidebarURL(string text, System.EventHandler clickEvent) : base(text, clickEvent) {
            VC = PelvetroSidebarURLVC.Instance;
        }
    }

    // <summary>
    // Draws a PelvetroSidebarURL
    // </summary>
    internal class PelvetroSidebarURLVC : PelvetroSidebarItemVC {
        #region DATA MEMBERS
        static PelvetroSidebarURLVC        theInstance = null;
        #endregion

        public override void DrawText(TreeControl tc, Node n, Graphics g, Rectangle rect, int hotLeft) {
            // Draw the rest of the text.
            if (!(n is PelvetroSidebarURL)) {
                base.DrawText(tc, n, g, rect, hotLeft);
            }

            // Link items get the item background and focus rectangle as in the base, but their
            // text is drawn only once, in URL font and blue.
            if (n is PelvetroSidebarURL) {
                PelvetroSidebarTreeControl stc = (PelvetroSidebarTreeControl)tc;
                Color backColor = UI.Themes.Enterprise.PelvetroSidebar.ItemBackColor;
                if (n.IsSelected) {
                    backColor = UI.Themes.Enterprise.PelvetroSidebar.SelectedBackColor;
                }
                else if (stc.IsHotNode(n) && n.Selectable) {
                    backColor = UI.Themes.Enterprise.PelvetroSidebar.HotBackColor;
                }
                stc.Cursor = Cursors.Default;
                using (SolidBrush backBrush = new SolidBrush(backColor)) {
                    g.FillRectangle(backBrush, rect);
                }
                if (stc.IsActiveNode(n) && n.Selectable) {
                    ControlPaint.DrawFocusRectangle(g, rect);
                }

                // Hover, selection and disabled states do not affect this colour, so link text is
                // always blue.
                Brush textBrush = new SolidBrush(Color.Blue);

                try {
                    Font drawFont = UI.Themes.Enterprise.PelvetroSidebar.URLFont;

                    StringFormat textFormat = new StringFormat();
                    textFormat.Alignment = StringAlignment.Near;
                    g.DrawString(n.Text, drawFont, textBrush, rect, textFormat);
                }
                finally {
                    textBrush.Dispose();
                }
            }
        }

        // Return a static global instance to use for every Node using this VisualClass
        public static PelvetroSidebarURLVC Instance { get {
            // The instance is created lazily on first access without locking, and every link node
            // shares it.
            if (theInstance != null) { return theInstance; }
            else { return theInstance = new PelvetroSidebarURLVC(); }
        } }
    }
}
