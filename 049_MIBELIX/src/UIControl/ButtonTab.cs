/*
 * Hosts a set of panel pages stacked in one control and shows one at a time, with a fixed-height
 * strip of toggle buttons across the top, one button per page. Pages live in a
 * ButtonTabPageCollection that calls back into SelectedIndex after inserts and removals, so adding
 * a page also selects it. Refresh rebuilds the buttons from the collection and names each one by
 * its position, so a click can be turned back into an index for ActivatePage. ActivatePage hides
 * the previous page, shows and raises the chosen one, marks its button and raises
 * AfterSwitchPages. Other controls dropped on the tab are moved into the selected page.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace MIBELIX.UIControl {
    [Designer(typeof(ButtonTabDesigner))]
    public class ButtonTab : UserControl {
        #region ButtonTabDesigner
        /// <summary>
        /// Lets child controls be dropped onto the tab at design time, with the designer grid
        /// turned off.
        /// </summary>
        internal class ButtonTabDesigner : ParentControlDesigner {
            public ButtonTabDesigner() { }

            protected override bool DrawGrid {
                get { return false; }
            }
        }
        #endregion

        /// <summary>
        /// Carries the page indexes before and after a switch; the old index is -1 when no page was
        /// selected before. The constructors are internal, so only this assembly creates these.
        /// </summary>
        public class AfterSwitchPagesEventArgs : EventArgs {
            private int oldIndex;
            protected int newIndex;

            internal AfterSwitchPagesEventArgs(int oldIndex, int newIndex) {
                this.oldIndex = oldIndex;
                this.newIndex = newIndex;
            }

            public int OldIndex {
                get { return oldIndex; }
            }

            public int NewIndex {
                get { return newIndex; }
            }
        }

        public class BeforeSwitchPagesEventArgs : AfterSwitchPagesEventArgs {
            private bool cancel;

            internal BeforeSwitchPagesEventArgs(int oldIndex, int newIndex)
                : base(oldIndex, newIndex) { }

            public bool Cancel {
                get { return cancel; }
                set { cancel = value; }
            }

            /// <summary>
            /// Hides the base property to add a setter that writes the shared protected field, so a
            /// handler's change is also what the base NewIndex returns and what OnBeforeSwitchPages
            /// activates.
            /// </summary>
            public new int NewIndex {
                get { return newIndex; }
                set { newIndex = value; }
            }
        }

        public delegate void BeforeSwitchPagesEventHandler(object sender, BeforeSwitchPagesEventArgs e);
        public delegate void AfterSwitchPagesEventHandler(object sender, AfterSwitchPagesEventArgs e);

        private const int MAX_PAGES = 100;
        private ButtonTabPage selectedPage;
        private ButtonTabPageCollection pages;
        private Image tabBarBackgroundImage;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;

        /// <summary>
        /// InitializeComponent runs while no page is selected, so OnControlAdded leaves the button
        /// strip as a direct child of the tab. The collection is built afterwards and keeps this
        /// tab for its selection callbacks.
        /// </summary>
        public ButtonTab() {
            InitializeComponent();

            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.DoubleBuffer, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);

            Dock = DockStyle.Fill;
            pages = new ButtonTabPageCollection(this);
        }
        
        /// <summary>
        /// Override the base dock.  User just cares about fill so no need to select from menu
        /// </summary>
        [DefaultValue(DockStyle.Fill)]
        [Category("Layout"), Description("Gets or sets which edge of the parent container a control is docked to.")]
        public new DockStyle Dock {
            get { return base.Dock; }
            set { base.Dock = value; }
        }

        [DefaultValue(null)]
        [Category("BackgroundImage"), Description("Gets or sets the image displayed in the background of the tab bar")]
        public Image TabBarBackgroundImage {
            get { return tabBarBackgroundImage; }
            // A null image falls back to the built-in navigation bar resource, and assigning the
            // same reference again does nothing.
            set {
                if (tabBarBackgroundImage != value) {
                    tabBarBackgroundImage = value;
                    flowLayoutPanel.BackgroundImage = tabBarBackgroundImage ?? Properties.Resources.HighlanderNavigationBar;
                    this.Invalidate();
                }
            }
        }

        [Category("ButtonTab"), Description("Occurs before the properties view pages are switched, giving the user a chance to validate.")]
        public event BeforeSwitchPagesEventHandler BeforeSwitchPages;

        [Category("ButtonTab"), Description("Occurs after the properties view pages are switched, giving the user a chance to setup the new page.")]
        public event AfterSwitchPagesEventHandler AfterSwitchPages;

        [Category("ButtonTab"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), Description("Gets the collection of properties view pages in this button tab control.")]
        public ButtonTabPageCollection Pages {
            get { return pages; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ButtonTabPage SelectedPage {
            get { return selectedPage; }
            // A page that is not in Pages is ignored, leaving the current selection as it was.
            set { ActivatePage(value); }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int SelectedIndex {
            get { return pages.IndexOf(selectedPage); }
            // With no pages, any value is accepted and ignored. Otherwise -1 passes the range
            // check, but ActivatePage drops it, so the current page stays. For example, with three
            // pages a value of 3 throws with the message "between 0 and 2".
            set {
                if (pages.Count == 0) {
                    ActivatePage(-1);
                } else {
                    if (value < -1 || value >= pages.Count)
                        throw new ArgumentOutOfRangeException("SelectedIndex", value, "The page index must be between 0 and " + Convert.ToString(pages.Count - 1));
                    ActivatePage(value);
                }
            }
        }

        /// <summary>
        /// Out-of-range indexes, including -1, return without any change or event.
        /// </summary>
        private void ActivatePage(int index) {
            // invalid index
            if (index < 0 || index >= pages.Count)
                return;
            else {
                //Get the page at the appropriate index
                ButtonTabPage page = pages[index];

                ActivatePage(page);
            }

        }

        /// <summary>
        /// Only pages already in the collection can be shown. oldIndex is read before selectedPage
        /// is replaced, so it still gives the previous page's position, or -1 if there was none.
        /// </summary>
        private void ActivatePage(ButtonTabPage page) {
            // No page
            if (!pages.Contains(page))
                return;

            if (selectedPage != null)
                selectedPage.Visible = false;

            int oldIndex = SelectedIndex;
            selectedPage = page;

            if (selectedPage != null) {
                // set parent and add to components
                selectedPage.Parent = this;
                if (!this.Contains(selectedPage))
                    this.Container.Add(selectedPage);

                CheckSelectedPageButton();

                selectedPage.Visible = true;

                //Place above all others
                selectedPage.BringToFront();

                // Stretches the button strip across the full width and keeps its height, which
                // InitializeComponent pins at 30 pixels through the minimum and maximum size.
                flowLayoutPanel.SetBounds( 0, 0, this.Width, flowLayoutPanel.Height);
            }

            if (selectedPage != null)
                selectedPage.Invalidate();
            else
                this.Invalidate();

            // SelectedIndex is read again here, so it now gives the new page's position.
            AfterSwitchPagesEventArgs eAfter = new AfterSwitchPagesEventArgs(oldIndex, SelectedIndex);
            OnAfterSwitchPages(eAfter);
        }

        /// <summary>
        /// Picks the focusable child with the smallest TabIndex. On a tie the first one found in
        /// Controls wins, because the comparison is strict. With no focusable child, the container
        /// itself takes focus.
        /// </summary>
        private void FocusFirstTabIndex(Control container) {
            Control firstTabControl = null;
            foreach (Control c in container.Controls) {
                if (c.CanFocus) {
                    if (firstTabControl == null || c.TabIndex < firstTabControl.TabIndex) {
                        firstTabControl = c;
                    }
                }
            }
            if (firstTabControl != null)
                firstTabControl.Focus();
            else
                container.Focus();
        }

        /// <summary>
        /// Handlers may set Cancel to stop the switch or change NewIndex to redirect it. The
        /// possibly changed index then goes to ActivatePage, which ignores indexes out of range.
        /// </summary>
        protected virtual void OnBeforeSwitchPages(BeforeSwitchPagesEventArgs e) {
            if (BeforeSwitchPages != null)
                BeforeSwitchPages(this, e);
            if (e.Cancel)
                return;

            ActivatePage(e.NewIndex);
            OnAfterSwitchPages(e);
        }

        protected virtual void OnAfterSwitchPages(AfterSwitchPagesEventArgs e) {
            if (AfterSwitchPages != null)
                AfterSwitchPages(this, e);
        }

        protected override void OnLoad(EventArgs e) {
            base.OnLoad(e);
            // Uses the same fallback as TabBarBackgroundImage when no image is set, then shows the
            // first page and builds the buttons.
            flowLayoutPanel.BackgroundImage = tabBarBackgroundImage ?? Properties.Resources.HighlanderNavigationBar;
            
            if (pages.Count > 0)
                ActivatePage(0);
            Refresh();
        }

        /// <summary>
        /// Removing from Pages first lets the collection's removal callback adjust the selection.
        /// Refresh then renumbers the buttons to match the new positions.
        /// </summary>
        public void Remove(ButtonTabPage buttonTabPage) {
            Pages.Remove(buttonTabPage);
            this.Controls.Remove(buttonTabPage);
            Refresh();
        }

        /// <summary>
        /// The collection's insert callback makes the new page the selected one, and Refresh adds
        /// its button.
        /// </summary>
        public void Add(ButtonTabPage buttonTabPage) {
            Pages.Add(buttonTabPage);
            this.Controls.Add(buttonTabPage);
            Refresh();
        }

        /// <summary>
        /// Rebuilds Controls so its order follows Pages. All pages are removed and those before
        /// index are re-added. The insert then selects the new page, and ActivatePage's Parent
        /// assignment adds it. Pages after it are re-added last. For example, with A, B and index
        /// 1, inserting C gives Controls A, C, B.
        /// </summary>
        public void Add(int index, ButtonTabPage buttonTabPage) {
            for (int i = 0; i < Pages.Count; i++) {
                this.Controls.Remove(Pages[i]); 
            }

            for (int i = 0; i < index; i++) {
                this.Controls.Add(Pages[i]);
            }

            Pages.Insert(index, buttonTabPage);

            for (int i=index+1; i < Pages.Count; i++) {
                this.Controls.Add(Pages[i]);
            }

            Refresh();
        }

        //Draws button tabs evenly space across the top with padding on each side
        public new void Refresh() {
            //remove old buttons and event handlers, so debugger doesn't yell at me
            foreach (Control c in flowLayoutPanel.Controls) {
                if (c.GetType().Equals(typeof(CustomButton))) {
                    ((CustomButton)c).Click -= new EventHandler(OnButtonBarClick);
                }
            }

            // The Click handlers were detached first, so the discarded buttons no longer call back
            // into this tab.
            flowLayoutPanel.Controls.Clear();

            int i = 0;
            foreach (ButtonTabPage page in pages) {
                CustomButton bButton = new CustomButton();

                bButton.Title = page.Title;
                // Each button's Name is its page's position in the collection. OnButtonBarClick
                // parses it back, so the buttons have to be rebuilt whenever pages are added,
                // removed or reordered.
                bButton.Name = (i++).ToString();

                bButton.Click += new EventHandler(OnButtonBarClick);
                flowLayoutPanel.Controls.Add(bButton);
            }

            //Check the button of the displayed page
            CheckSelectedPageButton();
        }

        /// <summary>
        /// Buttons are matched to the selected page by Title, not by position. Pages that share a
        /// title are checked together, and a Title changed since the last Refresh matches no
        /// button.
        /// </summary>
        private void CheckSelectedPageButton() {
            foreach (Control c in flowLayoutPanel.Controls) {
                CustomButton button = c as CustomButton;
                if (button != null)
                    button.Checked = (selectedPage != null && button.Title == selectedPage.Title);
            }
        }

        protected override void OnResize(EventArgs e) {
            base.OnResize(e);
        }

        /// <summary>
        /// A non-page control added to the tab is moved into the selected page, and the
        /// ControlAdded event is not raised for it. With no selected page, the control stays on the
        /// tab. Pages go through the base handler.
        /// </summary>
        protected override void OnControlAdded(ControlEventArgs e) {
            if (!(e.Control is ButtonTabPage)) {
                if (selectedPage != null)
                    selectedPage.Controls.Add(e.Control);

            } else
                base.OnControlAdded(e);
        }

        /// <summary>
        /// The button's Name holds the page index set in Refresh. Parse or activation errors are
        /// shown in an error box instead of escaping the click.
        /// </summary>
        private void OnButtonBarClick(Object sender, EventArgs e) {
            try {
                CustomButton bButton = sender as CustomButton;

                if (bButton != null)
                    ActivatePage(int.Parse(bButton.Name));
            } catch (Exception errException) {
                MIBELIX.UIControl.ErrBox.Show(errException);
            }
        }

        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        private void InitializeComponent() {
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SuspendLayout();
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel.BackgroundImage = global::MIBELIX.UIControl.Properties.Resources.HighlanderNavigationBar;
            this.flowLayoutPanel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.flowLayoutPanel.MaximumSize = new System.Drawing.Size(0, 30);
            this.flowLayoutPanel.MinimumSize = new System.Drawing.Size(0, 30);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            this.flowLayoutPanel.Size = new System.Drawing.Size(572, 30);
            this.flowLayoutPanel.TabIndex = 8;
            // 
            // ButtonTab
            // 
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(208)))), ((int)(((byte)(215)))));
            this.Controls.Add(this.flowLayoutPanel);
            this.Name = "ButtonTab";
            this.Size = new System.Drawing.Size(572, 429);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
