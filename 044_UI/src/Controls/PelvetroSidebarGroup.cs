namespace UI.Controls {
    using System.Drawing;
    using System.Collections.Generic;
    using System.Configuration;

    using Crownwood.DotNetMagic.Controls;
    using System.Windows.Forms;

    /// <summary>
    /// Represents a PelvetroSidebar Group
    /// </summary>
    public class PelvetroSidebarGroup : Node, IPersistComponentSettings {

        /// <summary>
        /// Stays false unless a caller sets IsDynamic; nothing in this class reads it.
        /// </summary>
        private bool isDynamic = false;
        private UserSettings userSettings;
        private string name;
        private bool saveUserSettings = true;
        /// <summary>
        /// Tracks every embedded control added through AddItem(Control), so RefreshCustomControls
        /// can update them without walking Nodes.
        /// </summary>
        private List<PelvetroSidebarCustCtrl> custCtrlList = new List<PelvetroSidebarCustCtrl>();

        #region CONSTRUCTORS
        public PelvetroSidebarGroup(string name) {
            InitGroup(name, null);
        }

        /// <summary>
        /// Creates a sidebar group with the specified name and text
        /// </summary>
        /// <param name="name">The name of the group</param>
        /// <param name="text">The caption for the group</param>
        public PelvetroSidebarGroup(string name, string text) : base(text) {
            InitGroup(name, null);
        }

        /// <summary>
        /// Creates a sidebar group with the specified name and text
        /// </summary>
        /// <param name="name">The name of the group</param>
        /// <param name="text">The caption for the group</param>
        /// <param name="image">The image for the group</param>
        public PelvetroSidebarGroup(string name, string text, System.Drawing.Image image) : base(text) {
            InitGroup(name, image);
        }

        /// <summary>
        /// Shared by every constructor. The group starts hidden and only becomes visible when the
        /// first node is inserted, so an empty group never shows up in the sidebar.
        /// </summary>
        private void InitGroup(string name, Image image) {
            userSettings = new UserSettings();
            this.name = name;

            Image = image;

            // Hidden until HandleCollectionItemInserted fires for the first entry.
            Visible = false;

            // These handlers keep Visible in step with the entry count: an insert shows the group
            // and a removal hides it once the count reaches zero.
            Nodes.Inserted += new Crownwood.DotNetMagic.Common.CollectionChange(HandleCollectionItemInserted);
            Nodes.Removed += new Crownwood.DotNetMagic.Common.CollectionChange(HandleCollectionItemRemoved);

            // New groups start expanded. RestoreSettings only expands further and never collapses,
            // so a saved collapsed state has no effect here.
            Expand();
        }
        #endregion

        #region ADD METHODS
        /// <summary>
        /// Adds a new PelvetroSidebarItem to the group's Nodes collection
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <returns>A reference to the newly created item</returns>
        public PelvetroSidebarItem AddItem(string text) {
            return (PelvetroSidebarItem)Nodes.Add(new PelvetroSidebarItem(text));
        }

        /// <summary>
        /// Adds a new PelvetroSidebarItem to the group's Nodes collection
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="image">The image for the item</param>
        /// <returns></returns>
        public PelvetroSidebarItem AddItem(string text, Image image) {
            return (PelvetroSidebarItem)Nodes.Add(new PelvetroSidebarItem(text, image));
        }

        /// <summary>
        /// Adds a new PelvetroSidebarItem to the group's Nodes collection
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="image">The image for the item</param>
        /// <param name="clickEvent">The click event for the item</param>
        /// <returns></returns>
        public PelvetroSidebarItem AddItem(string text, Image image, System.EventHandler clickEvent) {
            return (PelvetroSidebarItem)Nodes.Add(new PelvetroSidebarItem(text, image, clickEvent));
        }

        /// <summary>
        /// Adds a new PelvetroSidebarItem to the group's Nodes collection
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="image">The image for the item</param>
        /// <param name="clickEvent">The click event for the item</param>
        /// <returns></returns>
        public PelvetroSidebarItem AddItem(string text, Image image, System.EventHandler clickEvent, object tag) {
            return (PelvetroSidebarItem)Nodes.Add(new PelvetroSidebarItem(text, image, clickEvent, tag));
        }

        /// <summary>
        /// Adds a new PelvetroSidebarItem to the group's Nodes collection
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="clickEvent">The click event for the item</param>
        /// <returns></returns>
        public PelvetroSidebarItem AddItem(string text, System.EventHandler clickEvent) {
            return (PelvetroSidebarItem)Nodes.Add(new PelvetroSidebarItem(text, clickEvent));
        }

        /// <summary>
        /// Adds a new PelvetroSidebarCustCtrl to the group's Nodes collection
        /// </summary>
        /// <param name="customControl">The control for the item</param>
        /// <returns></returns>
        public PelvetroSidebarCustCtrl AddItem(Control customControl) {
            // The control starts hidden and is shown later by OnExpandedChanged or
            // RefreshCustomControls, depending on whether the group is expanded and scrolled into
            // view.
            customControl.Visible = false;
            // This needs TreeControl to be non-null, so the group must already be attached to a
            // tree before an embedded control is added.
            TreeControl.Controls.Add(customControl);            
            // The node is inserted before it is recorded in custCtrlList, so the insert handler
            // has already made the group visible by the time the list is updated.
            PelvetroSidebarCustCtrl temp = (PelvetroSidebarCustCtrl)Nodes.Add(new PelvetroSidebarCustCtrl(customControl));
            custCtrlList.Add(temp);
            return temp;
        }

        /// <summary>
        /// Adds a new PelvetroSidebarURL to the group's Nodes collection
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <returns>A reference to the newly created URL</returns>
        public PelvetroSidebarURL AddURL(string text) {
            return (PelvetroSidebarURL)Nodes.Add(new PelvetroSidebarURL(text));
        }

        /// <summary>
        /// Adds a new PelvetroSidebarURL to the group's Nodes collection
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="image">The image for the item</param>
        /// <returns>A reference to the newly created URL</returns>
        public PelvetroSidebarURL AddURL(string text, Image image) {
            return (PelvetroSidebarURL)Nodes.Add(new PelvetroSidebarURL(text, image));
        }

        /// <summary>
        /// Adds a new PelvetroSidebarURL to the group's Nodes collection
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="image">The image for the item</param>
        /// <param name="clickEvent">The click event for the item</param>
        /// <returns>A reference to the newly created URL</returns>
        public PelvetroSidebarURL AddURL(string text, Image image, System.EventHandler clickEvent) {
            return (PelvetroSidebarURL)Nodes.Add(new PelvetroSidebarURL(text, image, clickEvent));
        }

        /// <summary>
        /// Adds a new PelvetroSidebarURL to the group's Nodes collection
        /// </summary>
        /// <param name="text">The caption for the item</param>
        /// <param name="clickEvent">The click event for the item</param>
        /// <returns>A reference to the newly created URL</returns>
        public PelvetroSidebarURL AddURL(string text, System.EventHandler clickEvent) {
            return (PelvetroSidebarURL)Nodes.Add(new PelvetroSidebarURL(text, clickEvent));
        }

        /// <summary>
        /// Adds multiple items to the Nodes collection with a single method call.
        /// </summary>
        /// <param name="items">A list of PelvetroSidebar items to add to the group's Nodes collection</param>
        public void AddRange(PelvetroSidebarItem[] items) {
            // A null array is ignored rather than passed on. An empty array adds nothing and
            // leaves the group's visibility unchanged.
            if (items != null) {
                Nodes.AddRange(items);
            }
        }

        /// <summary>
        /// Adds multiple items to the Nodes collection with a single method call.
        /// </summary>
        /// <param name="items">A list of PelvetroSidebar items to add to the group's Nodes collection</param>
        public void AddRange(PelvetroSidebarURL[] items) {
            if (items != null) {
                Nodes.AddRange(items);
            }
        }
        #endregion

        #region METHODS
        /// <summary>
        /// The settings key must be set from Name before reading, so that each group reads its own
        /// stored state. Any failure while reading is swallowed, and the group keeps its current
        /// expanded state.
        /// </summary>
        public void RestoreSettings() {
            if (SaveSettings && !DesignMode) {
                userSettings.SettingsKey = Name;
                try {
                    // This only ever expands. A stored value of false leaves an already expanded
                    // group as it is.
                    if (userSettings.SidebarGroupExpanded && !Expanded) {
                        Expand();
                    }
                }
                catch (System.Exception) { }
            }
        }

        /// <summary>
        /// Call this after scrolling or resizing. A control is shown only while the group is
        /// expanded and at least part of its node lies within the tree's client area.
        /// </summary>
        public void RefreshCustomControls() {
            foreach (PelvetroSidebarCustCtrl item in custCtrlList) {
                Point pos = TreeControl.NodePointToClient(new Point(item.Bounds.X, item.Bounds.Y));
                Rectangle controlRect = TreeControl.ClientRectangle;
                // For example, a node 20 high at client Y -15 is still partly visible because -15
                // + 20 >= 0. At Y -25 it is hidden.
                item.CustCtrlVisible = Expanded && (pos.Y + item.Bounds.Height >= 0 && pos.Y <= controlRect.Height);
            }
        }

        private void ShowCustomControls() {
            foreach (Node item in Nodes) {
                // This is an exact type match, so a subclass of PelvetroSidebarCustCtrl would be
                // skipped here even though custCtrlList would still contain it.
                if (item.GetType() == typeof(PelvetroSidebarCustCtrl)) {
                    ((PelvetroSidebarCustCtrl)item).CustomControl.Show();
                }
            }
        }

        private void HideCustomControls() {
            foreach (Node item in Nodes) {
                if (item.GetType() == typeof(PelvetroSidebarCustCtrl)) {
                    ((PelvetroSidebarCustCtrl)item).CustomControl.Hide();
                }
            }
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// The caption for the group
        /// </summary>
        public string Caption {
            get { return Text; }
            set { Text = value; }
        }

        /// <summary>
        /// The name of the group
        /// </summary>
        public string Name {
            get { return name; }
            set { name = value; }
        }

        public bool IsDynamic {
            get { return isDynamic; }
            set { isDynamic = value; }
        }
        #endregion

        #region EVENT HANDLERS
        public void HandleCollectionItemInserted(int index, object value) { Visible = true; }

        /// <summary>
        /// Hides the group once its last entry is removed.
        /// </summary>
        public void HandleCollectionItemRemoved(int index, object value) { Visible = Nodes.Count > 0; }

        /// <summary>
        /// Keeps the embedded controls in step with the expanded state. Without this, they would
        /// stay drawn over the tree after the group collapses.
        /// </summary>
        protected override void OnExpandedChanged() {
            if (Expanded) {
                ShowCustomControls();
            }
            else {
                HideCustomControls();
            }
        }
        #endregion
        #region IPersistComponentSettings Members

        public void LoadComponentSettings() { userSettings.Reload(); }

        public void ResetComponentSettings() { userSettings.Reset(); }

        /// <summary>
        /// Attempts to save the user settings for the group.
        /// </summary>
        /// <remarks>
        /// Because the way this component and DotNetMagic validates accelerators in the outlook bar painting
        /// method. It is possible to have this called for each control that is being designed if this
        /// control is a user control being designed in the designer.
        /// we prevent this on the first level by checking for design mode.
        /// </remarks>
        public void SaveComponentSettings() {
            // Skipped in design mode, because the designer can call this once for each control
            // being designed. A configuration error while saving is ignored, and the previously
            // saved values stay in place.
            if (saveUserSettings && !DesignMode) {
                try {
                    userSettings.Save();
                }
                catch (ConfigurationException) { }    // ignore configuration errors when saving user settings
            }
        }

        public bool SaveSettings {
            get { return saveUserSettings; }
            set { saveUserSettings = value; }
        }

        /// <summary>
        /// The getter returns Name, but the setter writes only to userSettings. After setting a
        /// different key, the getter therefore no longer returns what was set. RestoreSettings also
        /// overwrites the key with Name.
        /// </summary>
        public string SettingsKey {
            get { return Name; }
            set { userSettings.SettingsKey = value; }
        }
        #endregion
    }
}
