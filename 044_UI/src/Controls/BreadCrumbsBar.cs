using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using UI.Properties;
using UI.Themes;
using UI.Controls;
using UI.Resources;

namespace UI.Controls
{
    /// <summary>
    /// A control to display a breadCrumbsBar.
    /// </summary>
    [Designer(typeof(BreadCrumbsBarDesigner))]
    public class BreadCrumbsBar : UserControl
    {
        /// <summary>
        /// The items on this breadCrumbsBar.
        /// </summary>
        private ArrangedItemsCollection<LinkLabel> breadCrumbItems;
        /// <summary>
        /// Represents the links between the breadCrumb items.
        /// Should have number of breadCrumbItems + 1 members.
        /// </summary>
        private ArrangedItemsCollection<Control> internalItemsWithSeps;
        /// <summary>
        /// Is the item visible in the control?
        /// </summary>
        private Dictionary<LinkLabel, bool> preferredItemVisibility;
        /// <summary>
        /// The ToolTip control used for displaying the Tooltip text for each breadCrumb.
        /// </summary>
        private ToolTip tooltip;
        /// <summary>
        /// The icon to be shown between the bread crumb items.
        /// </summary>
        private System.Drawing.Image separatorIcon;
        /// <summary>
        /// Is the dropdown/button to be shown on the left of the breadCrumbsBar?
        /// The toolstrip on the right is separate and shown whenever
        /// needed.
        /// </summary>
        private bool showLeftToolstripButton;
        /// <summary>
        /// Should the breadCrumbsBar be scrolled by one item?
        /// </summary>
        private bool scrollByOneItem;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel scrollButtonsPanel;
        private System.Windows.Forms.Label scrollLeftLabel;
        private System.Windows.Forms.Label scrollRightLabel;
        private System.Windows.Forms.Panel itemsPanel;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.ToolStrip toolStripOptional;
        private System.Windows.Forms.Panel pnlItemsBase;
        private System.Windows.Forms.ToolStrip toolStripLeftDocked;
        private System.Windows.Forms.ToolStripDropDownButton btnLeftDocked;

        /// <summary>
        /// The horizontal location of the first item, which could vary when the control is scrolled.
        /// Also useful when the itemspanel has space at the end.
        /// </summary>
        private int firstItemLeft = 10;
        /// <summary>
        /// The additional horizontal space between items, just adding a padding.
        /// </summary>
        private int itemHorizontalPadding = 2;

        /// <summary>
        /// Should the scroll buttons be shown when needed?
        /// </summary>
        private bool showScrollButtons = true;
        /// <summary>
        /// The interval by which the breadCrumbsBar should be scrolled if the mouse is hovered on the scroll buttons.
        /// </summary>
        private int scrollInterval = 25;
        /// <summary>
        /// Should the SeparatorIcon be shown between the breadCrumbs?
        /// </summary>
        private bool showSeparatorIcon = true;
        /// <summary>
        /// If true then trailing breadCrumbs are removed after clicking on a breadCrumb.
        /// </summary>
        private bool autoRemoveTrailingBreadCrumbs = true;


        /// <summary>
        /// Constructs a new instance of this instance.
        /// </summary>
        public BreadCrumbsBar()
        {
            // The collection and its handlers exist before InitializeComponent. The LayoutItems
            // call at the end returns at once while Items is empty.
            this.breadCrumbItems = new ArrangedItemsCollection<LinkLabel>();
            this.breadCrumbItems.ArrangedItemAdded += new ArrangedItemAddedHandler<LinkLabel>(OnItemAdded);
            this.breadCrumbItems.ArrangedItemRemoved += new ArrangedItemRemovedHandler<LinkLabel>(OnItemRemoved);
            this.preferredItemVisibility = new Dictionary<LinkLabel,bool>();
            this.internalItemsWithSeps = new ArrangedItemsCollection<Control>();
            this.tooltip = new ToolTip();

            this.InitializeComponent();
            // Theme values are applied after InitializeComponent so they replace the designer's
            // size and colors.
            this.Height = Themes.Enterprise.BreadCrumbsBar.Height;
            this.BackColor = Themes.Enterprise.BreadCrumbsBar.BackgroundColor;
            this.Font = Themes.Enterprise.BreadCrumbsBar.Font;
            this.separatorIcon = Properties.Resources.breadcrumb.ToBitmap();
            this.toolStripOptional.Renderer = new BreadCrumbBarToolStripRenderer();
            this.toolStripLeftDocked.Renderer = new BreadCrumbBarToolStripRenderer();

            this.LayoutItems();
        }

        /// <summary>
        /// A breadCrumb has been clicked. This event is raised.
        /// </summary>
        public event BreadCrumbClickedHandler BreadCrumbClicked;

        /// <summary>
        /// A breadCrumb's Visible property has changed.
        /// </summary>
        public event BreadCrumbVisibleChangedHandler BreadCrumbVisibleChanged;

        /// <summary>
        /// Assigns top and left of all the items on the breadCrumbsBar.
        /// </summary>
        private void LayoutItems()
        {
            // With no items this returns before SetScrollButtonsVisibility, so the scroll button
            // state is left as it was.
            if (this.Items == null || this.Items.Count <= 0) { return; }

            bool itemVisible = false;

            int prevLeft = this.firstItemLeft; // initialize with this #, it won't matter after the first loop.
            Control prevControl = null;
            for (int i = 0; i < this.internalItemsWithSeps.Count; i++)
            {
                // We need to show/hide the sep icon too, corresponding to the breadCrumb item.
                if (this.internalItemsWithSeps[i] is LinkLabel)
                {
                    // itemVisible stays set after a LinkLabel, so the separator in the next slot
                    // is placed or skipped together with its item.
                    itemVisible = this.preferredItemVisibility[(LinkLabel)this.internalItemsWithSeps[i]];
                    this.internalItemsWithSeps[i].Visible = itemVisible;
                    if (this.showSeparatorIcon && this.Items.Count > 1 && i!= this.internalItemsWithSeps.Count-1)
                    {
                        // The separator at i+1 takes its item's preferred visibility. The
                        // last-slot check keeps i+1 in range.
                        this.internalItemsWithSeps[i+1].Visible = itemVisible;
                    }
                }

                // Hidden entries keep their old Location and take no space. The next visible entry
                // is placed right after the previous visible one.
                if (itemVisible)
                {
                    if (prevControl != null)
                    {
                        // Example: item at 10 and 50 px wide, padding 2: its separator goes at 62,
                        // and a 16 px separator puts the next item at 80.
                        prevLeft = prevControl.Right + this.itemHorizontalPadding;
                    }
                    prevControl = this.internalItemsWithSeps[i];

                    // Centred on the control's height. Example: height 25, control 13 high: top 6.
                    int top = (this.Height - this.internalItemsWithSeps[i].Height) / 2; // top is same for all.
                    // Location is only assigned when it differs, so controls already in place are
                    // not moved again.
                    if ((this.internalItemsWithSeps[i].Location.X == prevLeft)
                        && (this.internalItemsWithSeps[i].Location.Y == top))
                    {
                        continue;
                    }
                    this.internalItemsWithSeps[i].Location = new Point(prevLeft, top);
                } // itemVisible
            } // for loop.

            // When trailing items are hidden, the last placed control can be a separator. It is
            // hidden so the row does not end on one.
            if ((prevControl is PictureBox)) // because we don't need to show the breadCrumb sep icon after the last item.
            {
                prevControl.Visible = false;
            }
            
            this.SetScrollButtonsVisibility();
        } //LayoutItems

        /// <summary>
        /// The new item to add to the breadCrumbsBar at the specified index.
        /// This does not update collection, do that somewhere else.
        /// </summary>
        private void InsertItem(int index, LinkLabel item)
        {
            item.AutoSize = true;
            // Tag is read as the full text of the breadcrumb, and the tooltip is only set when it
            // is longer than the shown text. A Tag that is not a string makes the cast throw.
            if (item.Tag != null && item.Text.Length < ((string)item.Tag).Length) // tag could be null
            {
                this.tooltip.SetToolTip(item, (string)item.Tag);
            }

            // Here we are inserting at index but moving other controls back to make place for this new one.
            if (index != this.itemsPanel.Controls.Count)
            {
	            // Moves each child at or after index one slot up so the added item can take index
	            // in the panel's child order.
	            for (int i = index; i < this.itemsPanel.Controls.Count; i++)
	            {
		            this.itemsPanel.Controls.SetChildIndex(this.itemsPanel.Controls[i], i + 1);
	            }
            }
            this.itemsPanel.Controls.Add(item);
            this.itemsPanel.Controls.SetChildIndex(item, index);
            // The event is raised before trailing items are removed, so handlers still see the
            // full list. Both Click and LinkClicked are hooked to this. A mouse click on the link
            // text raises Click and then LinkClicked; Click reports it, and LinkClicked only
            // reports a link opened without one (the Enter key).
            bool clickedByMouse = false;
            item.Click += delegate(object itemSender, EventArgs e)
            {
                clickedByMouse = true;
                // Raise the BreadCrumbClicked event.
                if (this.BreadCrumbClicked != null)
                {
                    this.BreadCrumbClicked(this, item);
                }
                this.RemoveTrailingBreadCrumbs(item);
            };

            item.PreviewKeyDown += delegate(object itemSender, PreviewKeyDownEventArgs e)
            {
                clickedByMouse = false;
            };

            item.LinkClicked += delegate(object itemSender, LinkLabelLinkClickedEventArgs e)
            {
                if (clickedByMouse)
                {
                    clickedByMouse = false;
                    return;
                }
                // Raise the BreadCrumbClicked event.
                if (this.BreadCrumbClicked != null)
                {
                    this.BreadCrumbClicked(this, item);
                }
                this.RemoveTrailingBreadCrumbs(item);
            };

            item.VisibleChanged += delegate(object itemSender, EventArgs e)
            {
                if (this.BreadCrumbVisibleChanged != null)
                {
                    this.BreadCrumbVisibleChanged(this, item);
                }                    
            };

            // Keyboard focus landing on an item scrolls it into view. The ShowScrollButtons check
            // is needed because BringItemIntoView throws when it is false.
            item.Enter += delegate(object sender, System.EventArgs e)
            {
                if (this.ShowScrollButtons)
                {
                    this.BringItemIntoView(item);
                }                    
            };

            // Must be added before LayoutItems runs, since it indexes this dictionary for every
            // LinkLabel. Dictionary.Add throws if the same LinkLabel is inserted twice.
            this.preferredItemVisibility.Add(item, true); // by default.

            // A separator is only created when Items holds more than one entry.
            if (this.showSeparatorIcon && this.Items.Count > 1)
            {
                // Since it is between two breadCrumb items, we create a PictureBox and add to the breadCrumbsbar.
                PictureBox seperator = new PictureBox();
                seperator.Size = Themes.Enterprise.BreadCrumbsBar.BitmapSize;
                seperator.Image = this.separatorIcon;
                this.itemsPanel.Controls.Add(seperator);

                // Internal layout alternates item, separator, item, so item k sits at 2k and the
                // separator before it at 2k-1. Example: inserting at 1 into [a, s, b] puts the
                // separator at 1 ([a, sep, s, b]) and then the item at 2 ([a, sep, item, s, b]).
                // At index 0 both go to slot 0, so the item ends up ahead of its separator.
                int internalIndex = (index == 0)? 0: index * 2 - 1; // because we just inserted something at index, its index is 2*index-1.
                this.internalItemsWithSeps.Insert(internalIndex, seperator);
                
                this.itemsPanel.Controls.Add(seperator);
                this.internalItemsWithSeps.Insert(index*2, item);
            }
            else
            {
                this.internalItemsWithSeps.Insert(index, item);
            }
            this.LayoutItems();

            // Same guard as in the Enter handler: BringItemIntoView throws when scroll buttons are
            // off.
            if (this.ShowScrollButtons)
            {
                this.BringItemIntoView(item);
            }
        } // InsertItem

        private void RemoveItemAt(int index, LinkLabel item)
        {
            int minSpaceToBeRemoved = 0;
            if (this.showSeparatorIcon && this.Items.Count >= 1)
            {
                // Follows the insert layout. The first item's separator comes after it, at 1. Any
                // other item's separator comes before it, at 2k-1. Example: removing item 2 from
                // [a, s, b, s, c] takes the separator at 3. The PictureBox check skips this step
                // when that slot holds an item.
                int iIndex = (index == 0)? 1: 2 * index - 1; // because we just inserted something at index, its internal index is 2*index-1.
                Control separator = this.internalItemsWithSeps[iIndex];
                if (separator is PictureBox)
                {
                    this.internalItemsWithSeps.Remove(separator);
                    this.itemsPanel.Controls.Remove(separator);
                    minSpaceToBeRemoved += separator.Width + this.itemHorizontalPadding;
                }
            }

            this.internalItemsWithSeps.Remove(item);
            this.itemsPanel.Controls.Remove(item);
            this.preferredItemVisibility.Remove(item);
            // Total gap the removal leaves behind. Example: item 60 px, separator 16 px, padding
            // 2: 62 + 18 = 80 px.
            minSpaceToBeRemoved += item.Width + this.itemHorizontalPadding;

            if (index < this.Items.Count)
            {
                // Starts at the item that now holds the removed one's index and shifts it and
                // everything after it left by that gap. ResetFirstItemPosition below measures from
                // the first item's Left and the last item's Right, so those positions must already
                // reflect the removal.
                for (int i = this.internalItemsWithSeps.IndexOf(this.Items[index]); i < this.internalItemsWithSeps.Count; i++)
                {
                    this.internalItemsWithSeps[i].Left -= minSpaceToBeRemoved;
                }
            }

            // Pulls firstItemLeft back when the removal leaves free space at the end, before the
            // relayout.
            this.ResetFirstItemPosition();
            this.LayoutItems();
        } // RemoveItemAt

        private void RemoveTrailingBreadCrumbs(LinkLabel item)
        {
            if (!this.autoRemoveTrailingBreadCrumbs) { return; }

            // IndexOf gives -1 for an item not in Items, which returns here.
            int index = this.Items.IndexOf(item);
            if (index < 0 || index >= this.Items.Count) { return; }

            // Works from the end so removals do not shift the indices still to be visited. Each
            // RemoveAt raises ArrangedItemRemoved, which runs RemoveItemAt.
            for (int i = this.Items.Count - 1; i > index; i--)
            {
                this.Items.RemoveAt(i);
            }
        } //RemoveTrailingBreadCrumbs

        /// <summary>
        /// Whether an item should be shown or hidden (by default it shows).
        /// <param name="item">The item in question.</param>
        /// <param name="preferredVisibility">Should it be shown or hidden?</param>
        /// </summary>
        public void SetPreferedVisibility(LinkLabel item, bool preferredVisibility)
        {
            if (item == null) { throw new ArgumentNullException(StringTable.GetString("BREADCRUMBS_ITEM_NULL")); }
            if (!this.Items.Contains(item)) { throw new ArgumentException(StringTable.GetString("BREADCRUMBS_ITEM_NOT_IN_ITEMS") + ": " + item.ToString()); }
            
            // Layout is only redone when the value actually changes.
            if (this.preferredItemVisibility[item] != preferredVisibility) // not a no-op
            {                
                this.preferredItemVisibility[item] = preferredVisibility;
                this.LayoutItems();
            }            
        } // SetPreferedVisibility

        /// <summary>
        /// Is this item preferred to be shown or hidden?
        /// </summary>
        /// <param name="item">the item in question</param>
        /// <returns>Is it set to be shown or hidden?</returns>
        public bool GetPreferredVisibility(LinkLabel item)
        {
            if (item == null) { throw new ArgumentNullException(StringTable.GetString("BREADCRUMBS_ITEM_NULL")); }
            if (!this.Items.Contains(item)) { throw new ArgumentException(StringTable.GetString("BREADCRUMBS_ITEM_NOT_IN_ITEMS") + ": " + item.ToString()); }

            return this.preferredItemVisibility[item];
        }

        /// <summary>
        /// Sets the visibility of the left and right scroll buttons.
        /// </summary>
        private void SetScrollButtonsVisibility()
        {
            // No items - no scroll buttons required.
            // Left -- to show this, the first item's Left should be less than zero.
            // Right -- to show this, the last item's Right should exceed ItemsPanel's Width value.
            this.scrollRightLabel.Enabled = (this.Items.Count > 1)
                && (this.Items[this.Items.Count-1].Right > this.itemsPanel.Width);

            // The left button is enabled only once the first item has moved past the panel's left
            // edge. Both buttons need at least two items.
            this.scrollLeftLabel.Enabled = (this.Items.Count > 1) && (this.Items[0].Left < 0);

            // If panel is not yet shown, but needed, add the panel, or remove it.
            if (!this.pnlItemsBase.Controls.Contains(this.scrollButtonsPanel) && this.showScrollButtons)
            {
                // The panel is added only when one of the buttons has something to scroll.
                if (this.scrollRightLabel.Enabled || this.scrollLeftLabel.Enabled) // right visible || left visible
                {
                    this.pnlItemsBase.Controls.Add(this.scrollButtonsPanel);
                }
            }
            else if (this.pnlItemsBase.Controls.Contains(this.scrollButtonsPanel))
            {
                // Removed again when scroll buttons are switched off or neither direction has
                // anything to scroll.
                if (!this.showScrollButtons || (!this.scrollRightLabel.Enabled && !this.scrollLeftLabel.Enabled))
                {
                    this.pnlItemsBase.Controls.Remove(this.scrollButtonsPanel);
                }
            }

            this.ResumeLayout(); 
        } //SetScrollButtonsVisibility

        /// <summary>
        /// Resets the first item's position to 10 if not needed. Simply put,
        /// if there is space in the itemsPanel, and scrollbuttons are not needed,
        /// but the firstItem is not at 10 px, set firstItem at 10 px and shift other calculations.
        /// call when resize
        /// </summary>
        private void ResetFirstItemPosition()
        {
            // With one item or none nothing is adjusted, so a single item keeps its current
            // offset.
            if (this.Items == null || this.Items.Count <= 1) { return; }

            LinkLabel lastItemOnPanel = this.Items[this.Items.Count - 1];
            LinkLabel firstItemOnPanel = this.Items[0];
            // The whole row fits, so it snaps back to the 10 px left margin.
            if ((lastItemOnPanel.Right - firstItemOnPanel.Left) < this.itemsPanel.Width)
            {
                this.firstItemLeft = 10;
                return;
            }

            // ok, the last item is moved to right with respect to itemsPanel, but then the first item could be in the panel too.
            if (this.itemsPanel.Width > lastItemOnPanel.Right) // space at the end of the itemsPanel.
            {
                // Shifts the row right by the free space so the last item ends at the panel's
                // right edge. Example: panel width 494, last item Right 450: firstItemLeft grows
                // by 44.
                this.firstItemLeft += this.itemsPanel.Width - lastItemOnPanel.Right;
            }
        } // ResetFirstItemPosition

        /// <summary>
        /// Scrolls the items to the specified direction.
        /// </summary>
        /// <param name="direction">left or right</param>
        private void ScrollItems(ScrollDirection direction)
        {
            // no items - no need to scroll.
            if (!showScrollButtons || this.Items == null || this.Items.Count <= 1)
            {
                return;
            }

            // The following conditions ought not to be there as the buttons themselves are Disabled,
            // but for robustness:
            if ((this.Items[0].Left > 0) && (direction == ScrollDirection.Left))
            {
                return;
            }
            if ((this.Items[this.Items.Count - 1].Right <= this.itemsPanel.Width) && (direction == ScrollDirection.Right))
            {
                return; // no room to scroll right.
            }

            if (this.scrollByOneItem)
            {
                #region Scroll by one BreadCrumb Item
                LinkLabel itemToComeIntoView = null;
                if (direction == ScrollDirection.Left)
                {
                    for (int i = 0; i < this.Items.Count; i++)
                    {
                        LinkLabel item = this.Items[i];
                        // Of the items starting left of the 10 px margin, the one with the
                        // greatest Left is the nearest one hidden on the left.
                        if (item.Left < 10)
                        {
                            if ((itemToComeIntoView == null) || (item.Left > itemToComeIntoView.Left) )
                            {
                                itemToComeIntoView = item;
                            }
                        }
                    }
                }
                else if (direction == ScrollDirection.Right)
                {
                    for (int i = this.Items.Count - 1; i >= 0; i--)
                    {
                        LinkLabel item = this.Items[i];
                        // Of the items ending past the panel's width, the one with the smallest
                        // Right is the nearest one hidden on the right.
                        if (item.Right > this.itemsPanel.Width)
                        {
                            if ((itemToComeIntoView == null) || (item.Right < itemToComeIntoView.Right))
                            {
                                itemToComeIntoView = item;
                            }
                        }
                    }
                }
                if (itemToComeIntoView != null)
                {
                    this.BringItemIntoView(itemToComeIntoView);
                }
                #endregion // Scroll by one.
            }
            else // Normal, incremental part.
            {
                if (direction == ScrollDirection.Left)
                {
                    // Distance still needed to bring the first item back to the 10 px margin,
                    // capped at scrollInterval. Example: first item at -40: 50 needed, so it
                    // scrolls 25.
                    int actualScrollBy = 10 - this.Items[0].Left;
                    this.firstItemLeft += (actualScrollBy < scrollInterval) ? actualScrollBy : scrollInterval;
                }
                else if (direction == ScrollDirection.Right)
                {
                    // Remaining width on the right
                    int remain = this.Items[this.Items.Count - 1].Right - this.itemsPanel.Width;
                    // by Interval (25) or by remain pixels, whichever is lesser.
                    this.firstItemLeft -= (remain < scrollInterval) ? remain : scrollInterval;
                }
            } // Incremental scrolling part end.

            // firstItemLeft only takes effect through LayoutItems.
            this.LayoutItems();
        } // ScrollItems

        /// <summary>
        /// Removes all the separator icons from the breadCrumbsBar.
        /// </summary>
        private void RemoveAllSeparatorIcons()
        {
            // Runs backwards so RemoveAt does not shift the entries still to be checked.
            for (int i = this.internalItemsWithSeps.Count-1; i >=0 ; i--)
            {
                Control control = this.internalItemsWithSeps[i];
                if (control is PictureBox)
                {
                    this.internalItemsWithSeps.RemoveAt(i); // first remove from these controls, as control is not automatically removed from the panel.
                    this.itemsPanel.Controls.Remove(control);
                }
            }
        } // RemoveAllSeparatorIcons

        /// <summary>
        /// Adds all the separator icons to the breadCrumbsBar.
        /// </summary>
        private void AddAllSeparatorIcons()
        {
            if (this.Items == null || this.Items.Count <= 1)
            {
                return;
            }

            int breadCrumbItemIndex = 0;
            // Expects the list to hold items only. Each insert at 1, 3, 5 lands between two items
            // because the previous insert pushed the rest up by one. Example: [a, b, c] becomes
            // [a, s, b, c], then [a, s, b, s, c].
            int internalControlIndex = 1;
            while(breadCrumbItemIndex < this.Items.Count)
            {
                // The last item gets no separator after it, so n items get n - 1 separators.
                if (breadCrumbItemIndex == this.Items.Count - 1) { break; }

                PictureBox seperator = new PictureBox();
                seperator.Size = Themes.Enterprise.MenuStatusStrip.BitmapSize;
                seperator.Image = this.separatorIcon;
                this.internalItemsWithSeps.Insert(internalControlIndex, seperator);
                this.itemsPanel.Controls.Add(seperator);

                internalControlIndex += 2;
                breadCrumbItemIndex++;
            }
        } //AddAllSeparatorIcons

        /// <summary>
        /// Performs visual changes when the mouse enters or leaves the scroll buttons.
        /// </summary>
        /// <param name="scrollControl"></param>
        /// <param name="focussedNow"></param>
        private void ScrollMouseHover(Control scrollControl, bool focussedNow)
        {
            if (focussedNow)
            {
                scrollControl.BackColor = UI.Themes.Enterprise.BreadCrumbsBar.ScrollButtonFocusColor;
            }
            else
            {
                // On leave the color comes from the parent, not from a stored value.
                scrollControl.BackColor = scrollControl.Parent.BackColor;
            }
        } // ScrollMouseHover

        /// <summary>
        /// Brings the item into view by scrolling and repositioning,
        /// if not already in view.
        /// </summary>
        /// <param name="item"></param>
        public void BringItemIntoView(LinkLabel item)
        {
            // Scrolling is refused while scroll buttons are off, so callers must check
            // ShowScrollButtons first.
            if (!this.ShowScrollButtons)
            {
                throw new Exception(StringTable.GetString("BREADCRUMBS_CANNOT_SCROLL_SHOWSCROLLBUTTONS_FALSE"));
            }

            if (item == null) { throw new ArgumentNullException(StringTable.GetString("BREADCRUMBS_ITEM_NULL")); }
            if (!this.Items.Contains(item)) { throw new ArgumentException(StringTable.GetString("BREADCRUMBS_ITEM_NOT_IN_ITEMS") + ": " + item.ToString()); }

            // Bring is at 10 px, if it is already visible - it would break.
            if ((item.Left >= 10) && (item.Right <= this.itemsPanel.Width))
            {
                // already in view, no-op.
                return;
            }

            // Moves the row right by the shortfall. Example: item Left -30: firstItemLeft grows by
            // 40, bringing the item to 10.
            if (item.Left < 10)
            {
                this.firstItemLeft += 10 - item.Left;
            }
            else if (item.Right > this.itemsPanel.Width)
            {
                // Example: item Right 520 in a 494 px wide panel: firstItemLeft drops by 26.
                this.firstItemLeft -= item.Right - this.itemsPanel.Width;
            }
            this.LayoutItems();
        } // BringItemIntoView

        /// <summary>
        /// Brings the item into view by scrolling and repositioning,
        /// if not already in view.
        /// </summary>
        /// <param name="index"></param>
        public void BringItemIntoView(int index)
        {
            if ((index < 0) || (index >= this.Items.Count))
            {
                throw new ArgumentOutOfRangeException(StringTable.GetString("BREADCRUMBS_INVALID_INDEX") + ": " + index.ToString());
            }

            this.BringItemIntoView(this.Items[index]);
        }

        public void AddToolStripItem(ToolStripItem item)
        {
            // Showing the right toolstrip makes scrollButtonsPanel draw its right bevel line,
            // hence the refresh.
            this.toolStripOptional.Visible = true;
            this.toolStripOptional.Items.Add(item);
            this.scrollButtonsPanel.Refresh();
        }
        #region Event Handlers
        /// <summary>
        /// Calls the InsertItem method.
        /// </summary>
        private void OnItemAdded(object sender, LinkLabel item, int index)
        {
            // Adding to Items is enough to lay out a new breadcrumb, since the collection event
            // leads here.
            this.InsertItem(index, item);
        }

        private void OnItemRemoved(object sender, LinkLabel item, int index)
        {
            this.RemoveItemAt(index, item);
        }

        private void BreadCrumbsBar_Paint(object sender, PaintEventArgs e)
        {
            // Theme values are reapplied on every paint, so BackColor, Font and Height set from
            // outside last only until the next paint.
            this.BackColor = Themes.Enterprise.BreadCrumbsBar.BackgroundColor;
            this.Font = Themes.Enterprise.BreadCrumbsBar.Font;
            this.Height = Themes.Enterprise.BreadCrumbsBar.Height;
        }

        private void itemsPanel_Resize(object sender, EventArgs e)
        {
            // firstItemLeft is corrected first so the layout uses the new offset.
            this.ResetFirstItemPosition();
            this.LayoutItems();
        }

        private void scrollLeftLabel_MouseDown(object sender, MouseEventArgs e)
        {
            this.ScrollItems(ScrollDirection.Left);
        }

        private void scrollRightLabel_MouseDown(object sender, MouseEventArgs e)
        {
            this.ScrollItems(ScrollDirection.Right);
        }

        private void scrollButtonsPanel_Paint(object sender, PaintEventArgs e)
        {
            Brush brush = new SolidBrush(UI.Themes.Enterprise.BreadCrumbsBar.BevelColor);
            try
            {
                // Left vertical line of the seperater
                Rectangle separatorRect = new Rectangle(0, 0, 1, e.ClipRectangle.Height);
                e.Graphics.FillRectangle(brush, separatorRect);

                e.Graphics.FillRectangle(brush, 0, this.scrollButtonsPanel.Height - 1,
                    this.scrollButtonsPanel.Width, 1);

                // Right vertical line of the seperater
                if (this.toolStripOptional.Visible)
                {
                    // The right bevel line is drawn only while the right toolstrip is shown.
                    Rectangle seperatorRect2 = new Rectangle(this.scrollButtonsPanel.Width - 1, 0, 1, this.scrollButtonsPanel.Height);
                    e.Graphics.FillRectangle(brush, seperatorRect2);
                }                
            }
            finally
            {
                brush.Dispose();
            }
        }

        private void itemsPanel_Paint(object sender, PaintEventArgs e)
        {
            Brush brush = new SolidBrush(UI.Themes.Enterprise.BreadCrumbsBar.BevelColor);
            try
            {
                // Seperater
                e.Graphics.FillRectangle(brush, 0, this.itemsPanel.Height - 1,
                    this.itemsPanel.Width, 1);

                // The left bevel line separates the left toolstrip and is drawn only while it is
                // visible.
                if (this.toolStripLeftDocked.Visible)
                {
                    Rectangle seperatorRect2 = new Rectangle(0, 0, 1, this.itemsPanel.Height);
                    e.Graphics.FillRectangle(brush, seperatorRect2);
                }
            }
            finally
            {
                brush.Dispose();
            }
        }

        private void scrollLabel_MouseEnter(object sender, EventArgs e)
        {
            this.ScrollMouseHover((Control)sender, true);
        }

        private void scrollLabel_MouseLeave(object sender, EventArgs e)
        {
            this.ScrollMouseHover((Control)sender, false);
        }
        #endregion // Event Handlers

        /// <summary>
        /// The items to be shown on the breadCrumbsBar.
        /// </summary>
        public ArrangedItemsCollection<LinkLabel> Items
        {
            get
            {
                return breadCrumbItems;
            }
        }

        /// <summary>
        /// If true then whenever necessary scroll buttons are shown to scroll the items.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("If true then whenever necessary scroll buttons are shown to scroll the bread crumb items."), ]
        public bool ShowScrollButtons
        {
            get { return showScrollButtons; }
            set
            {
                if (this.showScrollButtons == value) { return; }
                this.showScrollButtons = value;

                this.SetScrollButtonsVisibility();

                // If showScrollButtons==false, slide all the way left.
                if (!this.showScrollButtons)
                {
                    // Without scroll buttons, items scrolled off the left could not be reached, so
                    // the row returns to the 10 px margin.
                    firstItemLeft = 10;
                    this.LayoutItems();
                }
            }
        }

        /// <summary>
        /// If true then the dropdown toolstrip button to be shown on the left.
        /// We call it left-docked just so as to not confuse it with
        /// the toolstrip on the right which is separate.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("If true, the toolstrip dropdown button on the left will be visible."), ]
        public bool ShowLeftToolstripButton
        {
            get { return this.showLeftToolstripButton; }
            set
            {
                if (this.showLeftToolstripButton == value) { return; }
                this.showLeftToolstripButton = value;

                if (this.showLeftToolstripButton)
                {
                    this.toolStripLeftDocked.Visible = true;
                    this.btnLeftDocked.Visible = true;
                    // itemsPanel redraws its left bevel, which depends on
                    // toolStripLeftDocked.Visible.
                    this.itemsPanel.Refresh();
                }
                else
                {
                    this.toolStripLeftDocked.Visible = false;
                    this.btnLeftDocked.Visible = false;
                    this.itemsPanel.Refresh();
                }
            }
        }

        /// <summary>
        /// Exposes the left dropdown button so callers can fill it. It shows only while
        /// ShowLeftToolstripButton is true.
        /// </summary>
        public ToolStripDropDownButton LeftToolStripDropDownButton
        {
            get { return this.btnLeftDocked; }
        }

        /// <summary>
        /// If true then an image is shown between each breadCrumb item.
        /// </summary>        
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("If true then the SeparatorIcon is shown between bread crumbs."), ]
        public bool ShowSeparatorIcon
        {
            get { return this.showSeparatorIcon; }
            set 
            {
                if (value == this.showSeparatorIcon)
                {
                    return;
                }

                this.showSeparatorIcon = value;
                if (this.showSeparatorIcon)
                {
                    // AddAllSeparatorIcons expects no separators in the list. That holds here,
                    // because they were removed when the flag went false and none are created
                    // while it stays false.
                    this.AddAllSeparatorIcons();
                }
                else
                {
                    this.RemoveAllSeparatorIcons();
                }
                this.LayoutItems();
            }
        }


        /// <summary>
        /// The icon that separates the bread crumb items. Cannot enable if already shown.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [Description("The icon that separates the bread crumb items."), ]
        public System.Drawing.Image SeparatorIcon
        {
            get { return separatorIcon; }
            set 
            {
                if (this.separatorIcon == value)
                {
                    return; // no-op
                }
                // Existing separators are dropped and rebuilt so every PictureBox gets the new
                // image. Removal must come first since AddAllSeparatorIcons expects none present.
                this.RemoveAllSeparatorIcons();
                this.separatorIcon = value;
                if (this.showSeparatorIcon) { this.AddAllSeparatorIcons(); }
                this.LayoutItems();
            }
        }
        
        /// <summary>
        /// The interval by which the breadbreadCrumbsBar is to be scrolled
        /// if mouse is clicked on the scroll buttons.
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(25)]
        [Description("The interval by which the BreadCrumbsBar is to be scrolled."), ]
        public int ScrollInterval
        {
            get { return scrollInterval; }
            set 
            {
                // Zero or negative is rejected. Zero would make incremental scrolling never move.
                if (value <= 0)
                {
                    throw new ArgumentException(StringTable.GetString("BREADCRUMBS_SCROLLINTERVAL_SHOULD_BE_POSITIVE") + ": " + value.ToString());
                }
                this.scrollInterval = value; 
            }
        }

        /// <summary>
        /// After clicking on the scroll button, should the breadCrumbsBar scrolled by one item only?
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("Should the scroll bar be scrolled by one item.")]
        public bool ScrollByOneItem
        {
            get { return scrollByOneItem; }
            set 
            {
                if (this.scrollByOneItem == value)
                {
                    return; // no-op
                }
                this.scrollByOneItem = value; 
            }
        }

        /// <summary>
        /// When an item is clicked, should all the trailing breadCrumb items
        /// be automatically removed when a breadCrumb item is clicked?
        /// </summary>
        [Browsable(true)]
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("If a bread crumb is clicked, should all trailing bread crumbs be automatically removed?"), ]
        public bool AutoRemoveTrailing
        {
            get { return autoRemoveTrailingBreadCrumbs; }
            set 
            {
                if (this.autoRemoveTrailingBreadCrumbs == value)
                {
                    return;
                }
                this.autoRemoveTrailingBreadCrumbs = value;
            }
        }

        /// <summary>
        /// Returns a collection of toolstrip items on the right.
        /// </summary>
        public ToolStripItemCollection ToolStripItems
        {
            get
            {
                return this.toolStripOptional.Items;
            }
        }

        private enum ScrollDirection
        {
            Left = 0,
            Right = 1
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BreadCrumbsBar));
            this.scrollButtonsPanel = new System.Windows.Forms.Panel();
            this.scrollRightLabel = new System.Windows.Forms.Label();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.scrollLeftLabel = new System.Windows.Forms.Label();
            this.itemsPanel = new System.Windows.Forms.Panel();
            this.toolStripOptional = new System.Windows.Forms.ToolStrip();
            this.pnlItemsBase = new System.Windows.Forms.Panel();
            this.toolStripLeftDocked = new System.Windows.Forms.ToolStrip();
            this.btnLeftDocked = new System.Windows.Forms.ToolStripDropDownButton();
            this.scrollButtonsPanel.SuspendLayout();
            this.pnlItemsBase.SuspendLayout();
            this.toolStripLeftDocked.SuspendLayout();
            this.SuspendLayout();
            // 
            // scrollButtonsPanel
            // 
            this.scrollButtonsPanel.Controls.Add(this.scrollRightLabel);
            this.scrollButtonsPanel.Controls.Add(this.scrollLeftLabel);
            this.scrollButtonsPanel.Dock = System.Windows.Forms.DockStyle.Right;
            this.scrollButtonsPanel.Location = new System.Drawing.Point(494, 0);
            this.scrollButtonsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.scrollButtonsPanel.Name = "scrollButtonsPanel";
            this.scrollButtonsPanel.Size = new System.Drawing.Size(35, 25);
            this.scrollButtonsPanel.TabIndex = 0;
            this.scrollButtonsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.scrollButtonsPanel_Paint);
            // 
            // scrollRightLabel
            // 
            this.scrollRightLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.scrollRightLabel.ImageIndex = 1;
            this.scrollRightLabel.ImageList = this.imageList1;
            this.scrollRightLabel.Location = new System.Drawing.Point(19, 0);
            this.scrollRightLabel.Name = "scrollRightLabel";
            this.scrollRightLabel.Size = new System.Drawing.Size(15, 24);
            this.scrollRightLabel.TabIndex = 0;
            this.scrollRightLabel.MouseLeave += new System.EventHandler(this.scrollLabel_MouseLeave);
            this.scrollRightLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scrollRightLabel_MouseDown);
            this.scrollRightLabel.MouseEnter += new System.EventHandler(this.scrollLabel_MouseEnter);
            // 
            // imageList1
            // 
            this.imageList1.Images.AddRange(new System.Drawing.Image[] { new System.Drawing.Bitmap(16, 16), new System.Drawing.Bitmap(16, 16) });
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "leftwistarrows16.ico");
            this.imageList1.Images.SetKeyName(1, "righttwistarrows16.ico");
            // 
            // scrollLeftLabel
            // 
            this.scrollLeftLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)));
            this.scrollLeftLabel.ImageIndex = 0;
            this.scrollLeftLabel.ImageList = this.imageList1;
            this.scrollLeftLabel.Location = new System.Drawing.Point(1, 0);
            this.scrollLeftLabel.Name = "scrollLeftLabel";
            this.scrollLeftLabel.Size = new System.Drawing.Size(15, 24);
            this.scrollLeftLabel.TabIndex = 0;
            this.scrollLeftLabel.MouseLeave += new System.EventHandler(this.scrollLabel_MouseLeave);
            this.scrollLeftLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scrollLeftLabel_MouseDown);
            this.scrollLeftLabel.MouseEnter += new System.EventHandler(this.scrollLabel_MouseEnter);
            // 
            // itemsPanel
            // 
            this.itemsPanel.BackColor = System.Drawing.SystemColors.Control;
            this.itemsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.itemsPanel.Location = new System.Drawing.Point(0, 0);
            this.itemsPanel.Name = "itemsPanel";
            this.itemsPanel.Size = new System.Drawing.Size(494, 25);
            this.itemsPanel.TabIndex = 1;
            this.itemsPanel.Resize += new System.EventHandler(this.itemsPanel_Resize);
            this.itemsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.itemsPanel_Paint);
            // 
            // toolStripOptional
            // 
            this.toolStripOptional.CanOverflow = false;
            this.toolStripOptional.Dock = System.Windows.Forms.DockStyle.Right;
            this.toolStripOptional.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripOptional.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripOptional.Location = new System.Drawing.Point(529, 0);
            this.toolStripOptional.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.toolStripOptional.Name = "toolStripOptional";
            this.toolStripOptional.Size = new System.Drawing.Size(34, 25);
            this.toolStripOptional.Stretch = true;
            this.toolStripOptional.TabIndex = 2;
            this.toolStripOptional.TabStop = true;
            this.toolStripOptional.Visible = false;
            // 
            // pnlItemsBase
            // 
            this.pnlItemsBase.Controls.Add(this.itemsPanel);
            this.pnlItemsBase.Controls.Add(this.scrollButtonsPanel);
            this.pnlItemsBase.Controls.Add(this.toolStripLeftDocked);
            this.pnlItemsBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlItemsBase.Location = new System.Drawing.Point(0, 0);
            this.pnlItemsBase.Name = "pnlItemsBase";
            this.pnlItemsBase.Size = new System.Drawing.Size(529, 25);
            this.pnlItemsBase.TabIndex = 0;
            // 
            // toolStripLeftDocked
            // 
            this.toolStripLeftDocked.CanOverflow = false;
            this.toolStripLeftDocked.Dock = System.Windows.Forms.DockStyle.Left;
            this.toolStripLeftDocked.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStripLeftDocked.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.btnLeftDocked});
            this.toolStripLeftDocked.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.toolStripLeftDocked.Location = new System.Drawing.Point(0, 0);
            this.toolStripLeftDocked.Name = "toolStripLeftDocked";
            this.toolStripLeftDocked.Size = new System.Drawing.Size(50, 25);
            this.toolStripLeftDocked.TabIndex = 0;
            this.toolStripLeftDocked.TabStop = true;
            this.toolStripLeftDocked.Text = "toolStrip1";
            this.toolStripLeftDocked.Visible = false;
            // 
            // btnLeftDocked
            // 
            this.btnLeftDocked.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnLeftDocked.Margin = new System.Windows.Forms.Padding(3, 1, 0, 2);
            this.btnLeftDocked.Name = "btnLeftDocked";
            this.btnLeftDocked.Size = new System.Drawing.Size(13, 22);
            // 
            // BreadCrumbsBar
            // 
            this.Controls.Add(this.pnlItemsBase);
            this.Controls.Add(this.toolStripOptional);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "BreadCrumbsBar";
            this.Size = new System.Drawing.Size(563, 25);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.BreadCrumbsBar_Paint);
            this.scrollButtonsPanel.ResumeLayout(false);
            this.pnlItemsBase.ResumeLayout(false);
            this.pnlItemsBase.PerformLayout();
            this.toolStripLeftDocked.ResumeLayout(false);
            this.toolStripLeftDocked.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    } // class BreadCrumbsBar
}
