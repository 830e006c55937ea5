/*
 * Builds a navigation bar with a product icon on the left, a strip of tabs in the middle, and a
 * panel on the right holding two global task links and a knowledge-base search box. Tabs are
 * managed through the Items collection: its added and removed events mirror each change into
 * tabsPanel and hook the tab's checked events. The control then keeps a single checked tab and
 * raises TabCheckedChanged. The search box shows italic placeholder text until the user enters it,
 * and the search button opens the configured URL with the typed text appended. MnemonicLinkLabel
 * lets a link label's mnemonic key act like a click on the link.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;
using UI.Resources;

namespace UI.Controls
{
	// custom event arguments needed to track which tab is checked, and which tab triggered the event
	public class TabEventArgs
	{
		/// <summary>
		/// The tab whose checked state changed; tab_CheckedChanged sets it from the event sender.
		/// </summary>
		public readonly HighlanderNavBarTab Tab;

		internal TabEventArgs(HighlanderNavBarTab t)
		{
			this.Tab = t;
		}
	}

	/// <summary>
	/// Summary description for HighlanderNavBar.
	/// </summary>
	public class HighlanderNavBar : System.Windows.Forms.UserControl 
	{
		private string m_UrlSearchKnowledgeBase = string.Empty;

        private string m_SearchBoxDefaultText = string.Empty;
		private Color m_SearchBoxDefaultForeColor = Color.CornflowerBlue;

        private string m_UrlShareIdeas = string.Empty;
		/// <summary>
		/// Assigned directly only when the collection is empty; otherwise tab_CheckedChanging
		/// updates it as a tab becomes checked.
		/// </summary>
		private HighlanderNavBarTab mCheckedTab;

		private ArrangedItemsCollection<HighlanderNavBarTab> tabItems;

		private System.Drawing.Image productIcon;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.FlowLayoutPanel tabsPanel;
        private System.Windows.Forms.Panel pnlProductIcon;
        private System.Windows.Forms.PictureBox pictureBoxProductIcon;
        private System.Windows.Forms.PictureBox pictureBoxTask2Icon;
        private System.Windows.Forms.PictureBox pictureBoxTask1Icon;
		/// <summary>
		/// False while the placeholder is showing. It is mirrored into txtSearchKnowledgeBase.Tag
		/// as a boxed bool, which the Enter handler unboxes.
		/// </summary>
		bool IsSearchBoxEdited;
		private System.Windows.Forms.LinkLabel linkLabelTask2;
        private System.Windows.Forms.LinkLabel linkLabelTask1;
        private System.Windows.Forms.TextBox txtSearchKnowledgeBase; 
		private System.Windows.Forms.Button btnSearch;
		private System.Drawing.Image m_SearchButtonDefaultImage;
		private System.Drawing.Image m_SearchButtonMouseOverImage;
		private System.Drawing.Image m_ProductDefaultIcon;
		private System.Drawing.Image m_ProductMouseOverIcon;
		private System.Windows.Forms.ContextMenuStrip cmsProductIconMenu;
		private System.Windows.Forms.ContextMenuStrip cmsGlobalTasks_BackupMenu;
		private System.Windows.Forms.ContextMenuStrip cmsGlobalTasks_RecoverMenu;
        private System.Windows.Forms.TableLayoutPanel m_tlpGlobalTools;
        private System.Windows.Forms.Panel m_pnlTasks;
        private System.Windows.Forms.Panel m_pnlSearch;
        private Panel pnlGlobalTasks;
        private ToolTip m_ttSearch;


		public HighlanderNavBar()
		{
			// The handlers are attached before InitializeComponent, so tabs added later go through
			// OnTabAdding and OnTabAdded and are inserted into tabsPanel.
			this.tabItems = new ArrangedItemsCollection<HighlanderNavBarTab>();
			this.tabItems.ArrangedItemAdded += new ArrangedItemAddedHandler<HighlanderNavBarTab>(OnTabAdded);
			this.tabItems.ArrangedItemRemoved += new ArrangedItemRemovedHandler<HighlanderNavBarTab>(OnTabRemoved);
			this.tabItems.ArrangedItemAdding += new ArrangedItemAddingHandler<HighlanderNavBarTab>(this.OnTabAdding);
			this.tabItems.ArrangedItemRemoving += new ArrangedItemRemovingHandler<HighlanderNavBarTab>(this.OnTabRemoving);

			this.Load += new EventHandler(this.OnLoad);

			//
			// This call is required by the Windows.Forms Designer.
			//
			this.InitializeComponent();

			this.Dock = DockStyle.Left;
			this.Width = UI.Themes.Enterprise.PrimaryNavBar.Width; 
			this.BackColor = UI.Themes.Enterprise.PrimaryNavBar.BackColor;

			// The string table and image resources are loaded only outside design mode.
			if(!this.DesignMode)
			{
				this.LoadStrings();
				this.LoadImages();
			}

			pictureBoxProductIcon.Cursor = Cursors.Hand;
		}

		private void LoadStrings()
		{
			m_SearchBoxDefaultText = StringTable.GetString("SEARCHBOX_DEFAULT_TEXT");
            m_ttSearch.SetToolTip(this.txtSearchKnowledgeBase, m_SearchBoxDefaultText);
			txtSearchKnowledgeBase.Text = m_SearchBoxDefaultText;
            txtSearchKnowledgeBase.ForeColor = m_SearchBoxDefaultForeColor;
            // The italic font marks the placeholder; the Enter and Leave handlers switch between
            // italic and regular.
            txtSearchKnowledgeBase.Font = new Font(txtSearchKnowledgeBase.Font.FontFamily, txtSearchKnowledgeBase.Font.Size, FontStyle.Italic);
			// The Tag must hold a bool before the first Enter, because
			// txtSearchKnowledgeBase_Enter casts it with (bool).
			txtSearchKnowledgeBase.Tag =  IsSearchBoxEdited;
		}

		private void LoadImages()
		{
			btnSearch.Image = UI.Properties.Resources.Search_16_blue;
		}


		private void OnLoad(object sender, EventArgs e)
		{
			// The tab separators can only be set after tabs have been added, so the layout runs on
			// Load.
			this.LayoutTabs();
		}

		#region Public Properties
		/// <summary>
		/// Gets the tabs in the navigation bar.  The collection of tabs is ordered.  By using the
		/// collection you can add, remove and reorder the tabs.
		/// </summary>
		[Browsable(false)]
		public ArrangedItemsCollection<HighlanderNavBarTab> Items
		{
			get
			{
				return this.tabItems;
			}
		}

		public Image ProductIcon
		{
			get { return this.productIcon; }
			set 
			{
				this.productIcon = value;
				this.pictureBoxProductIcon.Image = value;
			}
		}

		public Image ProductDefaultIcon
		{
			set 
			{
				this.m_ProductDefaultIcon = value;
				// Also shows the image at once; pictureBoxProductIcon_MouseLeave restores this
				// stored default after a hover.
				this.ProductIcon = value ;
			}
		}

		public Image ProductMouseOverIcon
		{
			set 
			{
				this.m_ProductMouseOverIcon = value ;
			}
		}


		[Browsable(false)]
		public HighlanderNavBarTab CheckedTab
		{
			get
			{
				return this.mCheckedTab;
			}
			set
			{
				// Null is accepted only while there are no tabs; with tabs present, null or a tab
				// not in Items throws.
				if (this.Items.Count == 0 && value == null)
				{
					mCheckedTab = null;
					return;
				}


				if (value == null)
					throw new ArgumentNullException(StringTable.GetString("NAVBAR_CHECKEDTILE_NULL"));
				else if(!this.Items.Contains(value))
					throw new ArgumentException(StringTable.GetString("NAVBAR_TILE_NOT_IN_ITEMS") + value.ToString());

				// mCheckedTab is not assigned here; tab_CheckedChanging, attached to every tab by
				// InsertTab, updates it and unchecks the previous tab.
				value.Checked = true;
			}
		}


		public Image GlobalTaskOneImage
		{
			set
			{
				this.pictureBoxTask1Icon.Image = value;
			}
		}

		public Image GlobalTaskTwoImage
		{
			set
			{
				this.pictureBoxTask2Icon.Image = value;
			}
		}

		public LinkLabel GlobalTaskOneLinkLabel
		{
			get{ return this.linkLabelTask1 ; }
		}

		public LinkLabel GlobalTaskTwoLinkLabel
		{
			get{ return this.linkLabelTask2 ; }
		}

		public string UrlSearchKnowledgeBase
		{
			set
			{
				this.m_UrlSearchKnowledgeBase = value;								
			}
		}

		public Image SearchKnowledgeBaseImage
		{
			set {	btnSearch.Image = value;  }
		}

		private Image SearchKnowledgeBaseDefaultImage
		{
			set { this.m_SearchButtonDefaultImage = value;}
		}

		private Image SearchKnowledgeBaseMouseOverImage
		{
			set {this.m_SearchButtonMouseOverImage = value;}
		}

		public System.Windows.Forms.Button ButtonSearchKnowledgeBase
		{
			get{ return this.btnSearch; }
		}

		public string SearchBoxDefaultText
		{
			set
			{
				this.m_SearchBoxDefaultText = value;
				this.txtSearchKnowledgeBase.Text = m_SearchBoxDefaultText;
			}
		}

		public TextBox SearchTextBox
		{
			get{ return this.txtSearchKnowledgeBase; }
		}

        #endregion

		/// <summary>
		/// Keeps each control's Y and moves the icons to the given X, with the labels 20 px to
		/// their right. For example, 180 puts both icons at 180 and both labels at 200.
		/// </summary>
		private void SetGlobalTasksLeftLocation(int iLeftLocation)
		{
			Point p = new Point( iLeftLocation , this.pictureBoxTask1Icon.Location.Y);
			this.pictureBoxTask1Icon.Location = p;	
			
			p.X = iLeftLocation + 20 ;
			p.Y = this.linkLabelTask1.Location.Y; 
			this.linkLabelTask1.Location = p;

			p.X = iLeftLocation ;
			p.Y = this.pictureBoxTask2Icon.Location.Y; 
			this.pictureBoxTask2Icon.Location = p;	

			p.X = iLeftLocation + 20 ;
			p.Y = this.linkLabelTask2.Location.Y; 
			this.linkLabelTask2.Location = p;
		}

		public void SetSearchKnowledgeBase(string sURLForSearch, string sDefaultText , Image imgDefault , Image imgMouseOver)
		{
			this.UrlSearchKnowledgeBase = sURLForSearch;
			// A null URL or one of length 0 or 1 hides the search controls and moves the tasks to
			// X 180. Otherwise the tasks sit at X 20. btnSearch_Click uses the same length > 1
			// test.
			if( m_UrlSearchKnowledgeBase == null || m_UrlSearchKnowledgeBase.Length <= 1 )
			{
				this.ButtonSearchKnowledgeBase.Visible = false;
				this.SearchTextBox.Visible = false;
				this.SetGlobalTasksLeftLocation(180);
			}
			else
			{
				// These only store the hover images for btnSearch_MouseEnter and
				// btnSearch_MouseLeave; the button's current image is unchanged.
				this.SearchKnowledgeBaseDefaultImage = imgDefault;
				this.SearchKnowledgeBaseMouseOverImage = imgMouseOver;
				this.SearchBoxDefaultText = sDefaultText;
				this.SetGlobalTasksLeftLocation(20);
			}
		}


		/// <summary>
		/// Null tabs are rejected with an exception; cancelEvent is left untouched, so adding is
		/// never cancelled here.
		/// </summary>
		private void OnTabAdding(object sender, UI.Controls.HighlanderNavBarTab item, int index, ref bool cancelEvent)
		{
			if (item == null)
			{
				throw new System.ArgumentNullException(StringTable.GetString("NAVBAR_TILE_NULL"));
			}
		}

		private void OnTabAdded(object sender, UI.Controls.HighlanderNavBarTab item, int index)
		{
			this.InsertTab(index, item);
		}

		private void OnTabRemoving(object sender, UI.Controls.HighlanderNavBarTab item, int index, ref bool cancelEvent)
		{
			if (item == null)
			{
				throw new System.ArgumentNullException(StringTable.GetString("NAVBAR_TILE_NULL"));
			}
		}

		private void OnTabRemoved(object sender, UI.Controls.HighlanderNavBarTab item, int index)
		{
			this.RemoveTabAt(index, item);
		}

		#region CheckedChanged handling
		public event TabCheckedChangedHandler TabCheckedChanged;

		/// <summary>
		/// Subscribers are notified first; the focus change below happens only while the bar is
		/// visible and the tab is both checked and visible.
		/// </summary>
		protected virtual void OnTabCheckedChanged(TabEventArgs e)
		{
			if (this.TabCheckedChanged != null)
				this.TabCheckedChanged(this, e);

			if (this.Visible)
			{
				// set the active control to the tab.  this is so that when pressing
				// the arrow keys, the navigation bar gets the keyboard focus
				if (e.Tab.Checked && e.Tab.Visible)
				{
					try
					{
						// Any exception from setting ActiveControl is swallowed, so a focus
						// failure does not interrupt the checked-change notification.
						this.ActiveControl = e.Tab;
					}
					catch (Exception)
					{
					}
				}
			}
		}

		/// <summary>
		/// Only a tab turning on matters. The old tab is unchecked before mCheckedTab is replaced,
		/// so at most one tab stays checked. The old tab's own CheckedChanging with NewValue false
		/// falls through here.
		/// </summary>
		private void tab_CheckedChanging(object sender, TabCheckedChangingEventArgs e)
		{
			if (e.NewValue == true)
			{
				HighlanderNavBarTab t = (HighlanderNavBarTab)sender;

				if (this.mCheckedTab != t)
				{
					if (this.mCheckedTab != null)
						this.mCheckedTab.Checked = false;

					this.mCheckedTab = t;
				}
			}
		}

		private void tab_CheckedChanged(object sender, EventArgs e)
		{
			this.OnTabCheckedChanged(new TabEventArgs((HighlanderNavBarTab)sender));
		}
		#endregion

		/// <summary>
		/// Controls.Add always appends, so the following SetChildIndex calls move the new tab to
		/// the requested index, keeping panel order in step with Items.
		/// </summary>
		private void InsertTab(int index, HighlanderNavBarTab newTab)
		{
			this.tabsPanel.Controls.Add(newTab);

			newTab.CheckedChanging += new TabCheckedChangingHandler(this.tab_CheckedChanging);
			newTab.CheckedChanged += new EventHandler(this.tab_CheckedChanged);

			if (index != this.tabsPanel.Controls.Count)
			{
				for (int i = index; i < this.tabsPanel.Controls.Count; ++i)
					this.tabsPanel.Controls.SetChildIndex(this.tabsPanel.Controls[i], i + 1);

				this.tabsPanel.Controls.SetChildIndex(newTab, index);
			}
		}

		/// <summary>
		/// Called after the item has left Items, so Items[index] onward are the tabs that followed
		/// it. Each is raised by the removed tab's height before the separators are recomputed.
		/// </summary>
		private void RemoveTabAt(int index, HighlanderNavBarTab item)
		{
			this.tabsPanel.Controls.Remove(item);

			// paint tabs
			for (int i = index; i < this.Items.Count; ++i)
				this.Items[i].Top -= item.Height;

			this.LayoutTabs();
		}

		/// <summary>
		/// Every tab shows a right separator except the last. With three tabs, indices 0 and 1 get
		/// true and index 2 gets false. With no tabs, nothing is done.
		/// </summary>
		private void LayoutTabs()
		{
			if (this.Items != null && this.Items.Count > 0)
			{
				int lastTabIndex = this.Items.Count - 1;
				HighlanderNavBarTab t;

				for (int i = 0; i < this.Items.Count; ++i)
				{
					t = this.Items[i];

					if (i == lastTabIndex)
						t.ShowRightSeparator = false;
					else
						t.ShowRightSeparator = true;
				}
			}
		}

		public ContextMenuStrip ProductIconMenu 
		{
			get { return cmsProductIconMenu; }
			set { cmsProductIconMenu = value; }
		}

		private void pictureBoxProductIcon_Click(object sender, EventArgs e)
		{
			// The point (0, Height) is relative to the icon, so the menu opens just below its
			// lower-left corner.
			cmsProductIconMenu.Show(pictureBoxProductIcon, new Point(0, pictureBoxProductIcon.Height));
		}

		public ContextMenuStrip GlobalTasks_BackupMenu 
		{
			get { return cmsGlobalTasks_BackupMenu; }
			set { cmsGlobalTasks_BackupMenu = value; }
		}

		private void pictureBoxTask1Icon_Click(object sender, EventArgs e)
		{
			cmsGlobalTasks_BackupMenu.Show(pictureBoxTask1Icon, new Point(0, pictureBoxTask1Icon.Height));
		}

		public ContextMenuStrip GlobalTasks_RecoverMenu 
		{
			get { return cmsGlobalTasks_RecoverMenu; }
			set { cmsGlobalTasks_RecoverMenu = value; }
		}

		private void pictureBoxTask2Icon_Click(object sender, EventArgs e)
		{
			cmsGlobalTasks_RecoverMenu.Show(pictureBoxTask2Icon, new Point(0, pictureBoxTask2Icon.Height));
		}

		/// <summary>
		/// The text is cleared only if it is still the placeholder, so typed text survives leaving
		/// and re-entering the box.
		/// </summary>
		private void txtSearchKnowledgeBase_Enter(object sender, System.EventArgs e)
		{
			if (!(bool)txtSearchKnowledgeBase.Tag)
				this.txtSearchKnowledgeBase.Text = string.Empty;
			IsSearchBoxEdited = true;
			txtSearchKnowledgeBase.Tag =  IsSearchBoxEdited;

			this.txtSearchKnowledgeBase.ForeColor = Color.FromKnownColor(KnownColor.WindowText);

			this.txtSearchKnowledgeBase.Font = new Font(txtSearchKnowledgeBase.Font.FontFamily, txtSearchKnowledgeBase.Font.Size, FontStyle.Regular);
		}

		private void linkLabelTask1_Click(object sender, System.EventArgs e)
		{
			MouseEventArgs me = e as MouseEventArgs; 
			// Only clicks in the rightmost 26 px, where the right-aligned drop-down image sits
			// inside the 22 px right padding, open the menu. At width 62 that means X ≥ 36, and
			// the menu appears at (46, 10).
			if(me.Location.X >= this.linkLabelTask1.Width -  26)
			{	
				cmsGlobalTasks_BackupMenu.Show(linkLabelTask1, new Point(this.linkLabelTask1.Width - 16, this.linkLabelTask1.Height -3));
			}
		}

		private void linkLabelTask2_Click(object sender, System.EventArgs e)
		{
			MouseEventArgs me = e as MouseEventArgs; 
			// Same rule as linkLabelTask1_Click, opening the recover menu instead.
			if(me.Location.X >= this.linkLabelTask2.Width -  26)
			{	
				cmsGlobalTasks_RecoverMenu.Show(linkLabelTask2, new Point(this.linkLabelTask2.Width - 16, this.linkLabelTask2.Height -3));
			}
		}
		
		private void txtSearchKnowledgeBase_Leave(object sender, System.EventArgs e)
		{
			// The placeholder, colour and italic font come back only when the box was left empty;
			// otherwise the typed text and the edited flag stay.
			if(this.txtSearchKnowledgeBase.Text.Length == 0)
			{
				this.IsSearchBoxEdited = false;
				this.txtSearchKnowledgeBase.Tag = this.IsSearchBoxEdited;
				this.txtSearchKnowledgeBase.Text = this.m_SearchBoxDefaultText;
				this.txtSearchKnowledgeBase.ForeColor = this.m_SearchBoxDefaultForeColor;

				this.txtSearchKnowledgeBase.Font = new Font(txtSearchKnowledgeBase.Font.FontFamily, txtSearchKnowledgeBase.Font.Size, FontStyle.Italic);
			}
		}

		private void btnSearch_Click(object sender, System.EventArgs e)
		{
			try
			{
				// Appending "&SearchText=" assumes the base URL already carries a query string.
				// The placeholder is never sent, because IsSearchBoxEdited is false while it
				// shows.
				if( this.m_UrlSearchKnowledgeBase != null && m_UrlSearchKnowledgeBase.Length > 1 )
				{
					string urlForLaunch = this.m_UrlSearchKnowledgeBase ;
					if( this.IsSearchBoxEdited == true && this.txtSearchKnowledgeBase.Text != string.Empty)
					{
						urlForLaunch += "&SearchText=";
						urlForLaunch += System.Web.HttpUtility.UrlEncode(this.txtSearchKnowledgeBase.Text);
					}
					// The URL is opened with Process.Start; any exception is caught and ignored
					// below.
					System.Diagnostics.Process.Start(urlForLaunch);
				}
			}
			catch{}
		}

		private void txtSearchKnowledgeBase_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{	
			if(e.KeyCode == System.Windows.Forms.Keys.Enter)
			{
				// Pressing Enter runs the same search as clicking the button.
				this.btnSearch_Click(sender,e);
			}
		}

		private void btnSearch_MouseEnter(object sender, System.EventArgs e)
		{
            // If SetSearchKnowledgeBase supplied no hover image, this field is null and the button
            // shows no image while hovered.
            this.btnSearch.Image = this.m_SearchButtonMouseOverImage;
		}

		private void btnSearch_MouseLeave(object sender, System.EventArgs e)
		{
            this.btnSearch.Image = this.m_SearchButtonDefaultImage;
		}

		private void pictureBoxProductIcon_MouseEnter(object sender, System.EventArgs e)
		{
			// Going through the ProductIcon property also updates the picture box's image.
			this.ProductIcon = this.m_ProductMouseOverIcon;
		}

		private void pictureBoxProductIcon_MouseLeave(object sender, System.EventArgs e)
		{
			this.ProductIcon = this.m_ProductDefaultIcon;
		}

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer-created components are disposed only on an explicit Dispose, not during
			// finalization.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
            this.m_ttSearch = new System.Windows.Forms.ToolTip(this.components);
            this.pnlGlobalTasks = new System.Windows.Forms.Panel();
            this.m_tlpGlobalTools = new System.Windows.Forms.TableLayoutPanel();
            this.m_pnlTasks = new System.Windows.Forms.Panel();
            this.linkLabelTask1 = new System.Windows.Forms.LinkLabel();
            this.linkLabelTask2 = new System.Windows.Forms.LinkLabel();
            this.pictureBoxTask2Icon = new System.Windows.Forms.PictureBox();
            this.pictureBoxTask1Icon = new System.Windows.Forms.PictureBox();
            this.m_pnlSearch = new System.Windows.Forms.Panel();
            this.btnSearch = new System.Windows.Forms.Button();
            this.txtSearchKnowledgeBase = new System.Windows.Forms.TextBox();
            this.tabsPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlProductIcon = new System.Windows.Forms.Panel();
            this.pictureBoxProductIcon = new System.Windows.Forms.PictureBox();
            this.pnlGlobalTasks.SuspendLayout();
            this.m_tlpGlobalTools.SuspendLayout();
            this.m_pnlTasks.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTask2Icon)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTask1Icon)).BeginInit();
            this.m_pnlSearch.SuspendLayout();
            this.pnlProductIcon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProductIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // m_ttSearch
            // 
            this.m_ttSearch.Tag = "";
            // 
            // pnlGlobalTasks
            // 
            this.pnlGlobalTasks.AutoSize = true;
            this.pnlGlobalTasks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.pnlGlobalTasks.BackgroundImage = global::UI.Properties.Resources.tile_tab;
            this.pnlGlobalTasks.Controls.Add(this.m_tlpGlobalTools);
            this.pnlGlobalTasks.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlGlobalTasks.Location = new System.Drawing.Point(278, 0);
            this.pnlGlobalTasks.Name = "pnlGlobalTasks";
            this.pnlGlobalTasks.Size = new System.Drawing.Size(325, 50);
            this.pnlGlobalTasks.TabIndex = 0;
            // 
            // m_tlpGlobalTools
            // 
            this.m_tlpGlobalTools.AutoSize = true;
            this.m_tlpGlobalTools.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tlpGlobalTools.BackColor = System.Drawing.Color.Transparent;
            this.m_tlpGlobalTools.ColumnCount = 2;
            this.m_tlpGlobalTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpGlobalTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpGlobalTools.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpGlobalTools.Controls.Add(this.m_pnlTasks, 0, 0);
            this.m_tlpGlobalTools.Controls.Add(this.m_pnlSearch, 1, 0);
            this.m_tlpGlobalTools.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpGlobalTools.Location = new System.Drawing.Point(0, 0);
            this.m_tlpGlobalTools.Name = "m_tlpGlobalTools";
            this.m_tlpGlobalTools.RowCount = 1;
            this.m_tlpGlobalTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpGlobalTools.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 47F));
            this.m_tlpGlobalTools.Size = new System.Drawing.Size(300, 50);
            this.m_tlpGlobalTools.TabIndex = 6;
            // 
            // m_pnlTasks
            // 
            this.m_pnlTasks.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlTasks.AutoSize = true;
            this.m_pnlTasks.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_pnlTasks.Controls.Add(this.linkLabelTask1);
            this.m_pnlTasks.Controls.Add(this.linkLabelTask2);
            this.m_pnlTasks.Controls.Add(this.pictureBoxTask2Icon);
            this.m_pnlTasks.Controls.Add(this.pictureBoxTask1Icon);
            this.m_pnlTasks.Location = new System.Drawing.Point(3, 3);
            this.m_pnlTasks.Name = "m_pnlTasks";
            this.m_pnlTasks.Size = new System.Drawing.Size(90, 41);
            this.m_pnlTasks.TabIndex = 0;
            // 
            // linkLabelTask1
            // 
            this.linkLabelTask1.AutoSize = true;
            this.linkLabelTask1.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelTask1.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelTask1.Image = global::UI.Properties.Resources.icn_downtwistygray_16;
            this.linkLabelTask1.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelTask1.LinkArea = new System.Windows.Forms.LinkArea(0, 6);
            this.linkLabelTask1.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelTask1.LinkColor = System.Drawing.Color.Black;
            this.linkLabelTask1.Location = new System.Drawing.Point(50, 2);
            this.linkLabelTask1.Margin = new System.Windows.Forms.Padding(0);
            this.linkLabelTask1.Name = "linkLabelTask1";
            this.linkLabelTask1.Padding = new System.Windows.Forms.Padding(0, 0, 22, 0);
            this.linkLabelTask1.Size = new System.Drawing.Size(62, 13);
            this.linkLabelTask1.TabIndex = 2;
            this.linkLabelTask1.TabStop = true;
            this.linkLabelTask1.Text = "Task 1";
            this.linkLabelTask1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelTask1.Click += new System.EventHandler(this.linkLabelTask1_Click);
            // 
            // linkLabelTask2
            // 
            this.linkLabelTask2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.linkLabelTask2.AutoSize = true;
            this.linkLabelTask2.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelTask2.Cursor = System.Windows.Forms.Cursors.Hand;
            this.linkLabelTask2.Image = global::UI.Properties.Resources.icn_downtwistygray_16;
            this.linkLabelTask2.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelTask2.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.linkLabelTask2.LinkColor = System.Drawing.Color.Black;
            this.linkLabelTask2.Location = new System.Drawing.Point(50, 25);
            this.linkLabelTask2.Name = "linkLabelTask2";
            this.linkLabelTask2.Padding = new System.Windows.Forms.Padding(0, 0, 22, 0);
            this.linkLabelTask2.Size = new System.Drawing.Size(62, 13);
            this.linkLabelTask2.TabIndex = 3;
            this.linkLabelTask2.TabStop = true;
            this.linkLabelTask2.Text = "Task 2";
            this.linkLabelTask2.Click += new System.EventHandler(this.linkLabelTask2_Click);
            // 
            // pictureBoxTask2Icon
            // 
            this.pictureBoxTask2Icon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.pictureBoxTask2Icon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxTask2Icon.Location = new System.Drawing.Point(3, 22);
            this.pictureBoxTask2Icon.Name = "pictureBoxTask2Icon";
            this.pictureBoxTask2Icon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxTask2Icon.TabIndex = 1;
            this.pictureBoxTask2Icon.TabStop = false;
            // 
            // pictureBoxTask1Icon
            // 
            this.pictureBoxTask1Icon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxTask1Icon.Location = new System.Drawing.Point(3, 0);
            this.pictureBoxTask1Icon.Name = "pictureBoxTask1Icon";
            this.pictureBoxTask1Icon.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxTask1Icon.TabIndex = 0;
            this.pictureBoxTask1Icon.TabStop = false;
            // 
            // m_pnlSearch
            // 
            this.m_pnlSearch.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.m_pnlSearch.AutoSize = true;
            this.m_pnlSearch.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_pnlSearch.Controls.Add(this.btnSearch);
            this.m_pnlSearch.Controls.Add(this.txtSearchKnowledgeBase);
            this.m_pnlSearch.Location = new System.Drawing.Point(74, 3);
            this.m_pnlSearch.Name = "m_pnlSearch";
            this.m_pnlSearch.Size = new System.Drawing.Size(198, 32);
            this.m_pnlSearch.TabIndex = 1;
            // 
            // btnSearch
            // 
            this.btnSearch.BackgroundImage = global::UI.Properties.Resources.tile_tab;
            this.btnSearch.FlatAppearance.BorderColor = System.Drawing.SystemColors.ControlDark;
            this.btnSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSearch.Location = new System.Drawing.Point(200, 7);
            this.btnSearch.Margin = new System.Windows.Forms.Padding(0);
            this.btnSearch.Name = "btnSearch";
            this.btnSearch.Size = new System.Drawing.Size(23, 23);
            this.btnSearch.TabIndex = 5;
            this.btnSearch.UseVisualStyleBackColor = true;
            this.btnSearch.MouseLeave += new System.EventHandler(this.btnSearch_MouseLeave);
            this.btnSearch.Click += new System.EventHandler(this.btnSearch_Click);
            this.btnSearch.MouseEnter += new System.EventHandler(this.btnSearch_MouseEnter);
            // 
            // txtSearchKnowledgeBase
            // 
            this.txtSearchKnowledgeBase.Location = new System.Drawing.Point(3, 9);
            this.txtSearchKnowledgeBase.Name = "txtSearchKnowledgeBase";
            this.txtSearchKnowledgeBase.Size = new System.Drawing.Size(194, 20);
            this.txtSearchKnowledgeBase.TabIndex = 4;
            this.txtSearchKnowledgeBase.Leave += new System.EventHandler(this.txtSearchKnowledgeBase_Leave);
            this.txtSearchKnowledgeBase.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtSearchKnowledgeBase_KeyUp);
            this.txtSearchKnowledgeBase.Enter += new System.EventHandler(this.txtSearchKnowledgeBase_Enter);
            // 
            // tabsPanel
            // 
            this.tabsPanel.BackgroundImage = global::UI.Properties.Resources.tile_tab;
            this.tabsPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabsPanel.Location = new System.Drawing.Point(80, 0);
            this.tabsPanel.Margin = new System.Windows.Forms.Padding(0);
            this.tabsPanel.Name = "tabsPanel";
            this.tabsPanel.Size = new System.Drawing.Size(523, 50);
            this.tabsPanel.TabIndex = 0;
            this.tabsPanel.WrapContents = false;
            // 
            // pnlProductIcon
            // 
            this.pnlProductIcon.BackgroundImage = global::UI.Properties.Resources.tile_tab;
            this.pnlProductIcon.Controls.Add(this.pictureBoxProductIcon);
            this.pnlProductIcon.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlProductIcon.Location = new System.Drawing.Point(0, 0);
            this.pnlProductIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pnlProductIcon.Name = "pnlProductIcon";
            this.pnlProductIcon.Size = new System.Drawing.Size(80, 50);
            this.pnlProductIcon.TabIndex = 0;
            // 
            // pictureBoxProductIcon
            // 
            this.pictureBoxProductIcon.BackColor = System.Drawing.Color.Transparent;
            this.pictureBoxProductIcon.Location = new System.Drawing.Point(23, 9);
            this.pictureBoxProductIcon.Margin = new System.Windows.Forms.Padding(0);
            this.pictureBoxProductIcon.Name = "pictureBoxProductIcon";
            this.pictureBoxProductIcon.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxProductIcon.TabIndex = 0;
            this.pictureBoxProductIcon.TabStop = false;
            this.pictureBoxProductIcon.MouseLeave += new System.EventHandler(this.pictureBoxProductIcon_MouseLeave);
            this.pictureBoxProductIcon.Click += new System.EventHandler(this.pictureBoxProductIcon_Click);
            this.pictureBoxProductIcon.MouseEnter += new System.EventHandler(this.pictureBoxProductIcon_MouseEnter);
            // 
            // HighlanderNavBar
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlGlobalTasks);
            this.Controls.Add(this.tabsPanel);
            this.Controls.Add(this.pnlProductIcon);
            this.Name = "HighlanderNavBar";
            this.Size = new System.Drawing.Size(603, 50);
            this.pnlGlobalTasks.ResumeLayout(false);
            this.pnlGlobalTasks.PerformLayout();
            this.m_tlpGlobalTools.ResumeLayout(false);
            this.m_tlpGlobalTools.PerformLayout();
            this.m_pnlTasks.ResumeLayout(false);
            this.m_pnlTasks.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTask2Icon)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxTask1Icon)).EndInit();
            this.m_pnlSearch.ResumeLayout(false);
            this.m_pnlSearch.PerformLayout();
            this.pnlProductIcon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxProductIcon)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

		}
		#endregion
	}


	/// <summary>
	/// MnemonicLinkLabel class implements mnemonics for link labels.
	/// Pressing the mnemonic raises the link clicked handling of the label.
	///</summary> 
	public class MnemonicLinkLabel : LinkLabel
	{
		/// <summary>
		/// This method captures mnemonics. The linklabel in question will be activated.
		/// </summary>		
		protected override bool ProcessMnemonic(char inputChar)
		{
			// IsMnemonic matches inputChar against the '&'-prefixed character in Text; disabled or
			// hidden labels do not respond.
			if(this.CanSelect && IsMnemonic(inputChar, this.Text)) 
			{
				// emulate clicking on the label (but no mouse press/release)
				OnLinkClicked(null);
				// Returning true marks the key as handled, so other controls do not process it.
				return true;
			}

			return false;
		}
	}
}
