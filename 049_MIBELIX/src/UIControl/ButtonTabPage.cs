/*
 * Represents one page of a ButtonTab: a double-buffered panel that fills its parent. It carries a
 * Title, which the tab uses both as the button caption and to decide which button is checked, and
 * a Description.
 */
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MIBELIX.UIControl {
    [Designer(typeof(ButtonTabPageDesigner))]
    [DefaultEvent("Click")]
    public class ButtonTabPage : Panel {
        #region ButtonTabPageDesigner
        /// <summary>
        /// In the designer the page can be selected but not moved or resized.
        /// </summary>
        internal class ButtonTabPageDesigner : ParentControlDesigner {
            public ButtonTabPageDesigner() { }

            public override SelectionRules SelectionRules {
                get { return SelectionRules.Visible | SelectionRules.Locked; }
            }
        }

        #endregion

        private string title = string.Empty;
        private string description = string.Empty;

        public ButtonTabPage() {
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            Dock = DockStyle.Fill;
        }

        [DefaultValue("")]
        [Category("ButtonTab"), Description("Gets or sets the title of the properties view page.")]
        public string Title {
            get { return title; }
            // Null is stored as an empty string, and setting the current value again skips the
            // repaint. A change repaints only the page; the button caption catches up at the tab's
            // next Refresh.
            set {
                if (value == null)
                    value = string.Empty;
                if (title != value) {
                    title = value;
                    Invalidate();
                }
            }
        }

        [DefaultValue("")]
        [Category("ButtonTab"), Description("Gets or sets the description of the properties view page.")]
        public string Description {
            get { return description; }
            set {
                if (value == null)
                    value = string.Empty;
                if (description != value) {
                    description = value;
                    Invalidate();
                }
            }
        }
    }
}
