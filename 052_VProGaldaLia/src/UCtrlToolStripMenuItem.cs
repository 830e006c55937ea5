/*
 * A menu item that always reports the theme's menu and status-strip font as its Font, and whose
 * Clone method builds a new item with the same event handlers and display settings. Each instance
 * captures that font once, and both the Font getter and Clone hand out this captured value, so a
 * value assigned through the Font setter is never what callers read back.
 */
using System.Windows.Forms;
using System.Drawing;
using static UI.Themes.Enterprise;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Summary description for UCtrlToolStripMenuItem.
    /// </summary>
    public class UCtrlToolStripMenuItem : ToolStripMenuItem
    {
        /// <summary>
        /// Read once from the theme when the item is constructed; later changes to
        /// MenuStatusStrip.Font do not reach items that already exist.
        /// </summary>
        private Font ourFont = MenuStatusStrip.Font;

        /// <summary>
        /// Initializes a new instance of the <see cref="UCtrlToolStripMenuItem"/> class.
        /// </summary>
        public UCtrlToolStripMenuItem()
            : base()
        {
        }//UCtrlToolStripMenuItem()


        /// <summary>
        /// Gets or sets the font of the text displayed by the control.
        /// </summary>
        public override Font Font
        {
            get
            {
                // Always returns the captured theme font, whatever was last assigned.
                return ourFont;
            }
            set
            {
                // The value is stored on the base item only; the getter above never reads it back.
                base.Font = value;
            }
        }

        #region Overrides
        internal UCtrlToolStripMenuItem Clone()
        {
            UCtrlToolStripMenuItem item = new UCtrlToolStripMenuItem();
            // Copies every delegate in this item's event list into the clone's list, so Click and
            // any other handlers run for both items.
            item.Events.AddHandlers(this.Events);
            item.AccessibleName = this.AccessibleName;
            item.AccessibleRole = this.AccessibleRole;
            item.Alignment = this.Alignment;
            item.AllowDrop = this.AllowDrop;
            item.Anchor = this.Anchor;
            item.AutoSize = this.AutoSize;
            item.AutoToolTip = this.AutoToolTip;
            item.BackColor = this.BackColor;
            item.BackgroundImage = this.BackgroundImage;
            item.BackgroundImageLayout = this.BackgroundImageLayout;
            item.Checked = this.Checked;
            item.CheckOnClick = this.CheckOnClick;
            // Set after Checked so that an Indeterminate state carries over; Checked on its own
            // can only give Checked or Unchecked.
            item.CheckState = this.CheckState;
            item.DisplayStyle = this.DisplayStyle;
            item.Dock = this.Dock;
            item.DoubleClickEnabled = this.DoubleClickEnabled;
            item.Enabled = this.Enabled;
            // Passes the captured font, though the clone's own getter returns the theme font it
            // captured itself.
            item.Font = ourFont;
            item.ForeColor = this.ForeColor;
            item.Image = this.Image;
            item.ImageAlign = this.ImageAlign;
            item.ImageScaling = this.ImageScaling;
            item.ImageTransparentColor = this.ImageTransparentColor;
            item.Margin = this.Margin;
            item.MergeAction = this.MergeAction;
            item.MergeIndex = this.MergeIndex;
            item.Name = this.Name;
            item.Overflow = this.Overflow;
            item.Padding = this.Padding;
            item.RightToLeft = this.RightToLeft;
            item.ShortcutKeys = this.ShortcutKeys;
            item.ShowShortcutKeys = this.ShowShortcutKeys;
            item.Tag = this.Tag;
            item.Text = this.Text;
            item.TextAlign = this.TextAlign;
            item.TextDirection = this.TextDirection;
            item.TextImageRelation = this.TextImageRelation;
            item.ToolTipText = this.ToolTipText;
            item.Available = this.Available;

            // An auto-sized item computes its own size, so an explicit Size is copied only when
            // AutoSize is off.
            if (!this.AutoSize)
            {
                item.Size = this.Size;
            }

            return item;
        }


        #endregion
    }
}
