/*
 * Hosts a themed tree control in a left-docked user control. Above the tree is a header with a
 * Close link and an open/close icon, and a collapsible splitter sits on the right edge. Groups go
 * into the inner tree, while custom controls share the tree's panel. Opening or closing changes
 * the header, the scrollbars and the node expansion, then toggles the splitter, which resizes this
 * control. Width and collapsed state are restored on Load and written back on Dispose, keyed by
 * the control's Name, unless saving is off or the control is in design mode.
 */
using System;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.Windows.Forms;
using UI;
using UI.Properties;
using Crownwood.DotNetMagic.Controls;

namespace UI.Controls
{
	//=============================================================================
	/// <summary>
	/// The PelvetroSidebar is intended to provide a layer of abstraction on top of 
	/// DotNetMagic's TreeControl to simplify working with sidebars as brought 
	/// over from VB6.  The primary difference is that this control has more
	/// intelligence, designer functionality and is encapsulated, whereas VB6
	/// required more external logic to function with its third-party ActiveX.
	/// </summary>
	//=============================================================================
	public class PelvetroSidebar : System.Windows.Forms.UserControl, IPersistComponentSettings
	{
		#region Fields
		UserSettings				userSettings;
		bool						isCollapsed;
		bool						saveUserSettings = true;
		/// <summary>
		/// Created at field initialization, but only placed into sidebarPanel by
		/// InitializeSettings, after the designer code has built that panel.
		/// </summary>
		PelvetroSidebarTreeControl		treeControl = new PelvetroSidebarTreeControl();


		private System.ComponentModel.IContainer components;
		private PelvetroSidebarCollapsibleSplitter theSplitter;
		private System.Windows.Forms.Panel	sidebarPanel;
		private System.Windows.Forms.Panel	pnlSidebarHeaderBase;
		private System.Windows.Forms.Panel pnlSideBarHeaderEndcap;
		private System.Windows.Forms.Panel pnlSideBarHdrContent;
		private System.Windows.Forms.PictureBox pictureBoxOpenCloseIcon;
		private System.Windows.Forms.LinkLabel linkLabelClose;
		#endregion

		#region Construction
		public PelvetroSidebar()
		{
			InitializeComponent();
			// The order matters: InitializeComponent creates sidebarPanel and linkLabelClose,
			// which both following calls dereference.
			InitializeSettings();
			LocalizeText();
		}


		void LocalizeText()
		{
			// Need to localize there naughty bits from VS.NET designer
			linkLabelClose.Text = Resources.StringTable.GetString("BUTTON_CLOSE");
		}

		void InitializeSettings()
		{
			userSettings = new UserSettings();

			this.Dock = DockStyle.Left;
			this.BorderStyle = System.Windows.Forms.BorderStyle.None;

			sidebarPanel.Controls.Add(treeControl);

			// Since it is the last Control added to the form it will get an internal z-order of 0, which docks it to the max extent
			// of its parent control (Sidebar).
			treeControl.Dock = DockStyle.Fill;
		}
		#endregion

		#region Methods
		public PelvetroSidebarGroup AddGroup(string name, string text)
		{
			return (PelvetroSidebarGroup)treeControl.Nodes.Add(new PelvetroSidebarGroup(name, text));
		}

		public PelvetroSidebarGroup AddGroup(string name, string text, Image image)
		{
			return (PelvetroSidebarGroup)treeControl.Nodes.Add(new PelvetroSidebarGroup(name, text, image));
		}

		public void AddRange(PelvetroSidebarGroup[] items)
		{
			// A null array is ignored instead of being passed to the node collection.
			if(items != null)
			{
				treeControl.Nodes.AddRange(items);
			}
		}

		public override void Refresh()
		{
			treeControl.Refresh();
		}

		public void RemoveGroup(PelvetroSidebarGroup group)
		{
			// Any exception from the removal is swallowed, so the caller never sees a failed
			// removal.
			try
			{
				treeControl.Nodes.Remove(group);
			}
			catch
			{
			}
		}


		/// <summary>
		/// The splitter call toggles its state rather than forcing it closed, so isCollapsed and
		/// theSplitter.OnEdge must stay in step for the icon direction to match the real layout.
		/// </summary>
		void CloseSidebar()
		{
			linkLabelClose.Visible					= false;
			treeControl.HorizontalScrollbar			= ScrollVisibility.Never;
			treeControl.CollapseAll();
			pictureBoxOpenCloseIcon.Image			= Properties.Resources.icon_openright_white;
			isCollapsed								= true;

			// Passing the splitter as the sender just satisfies the handler signature; the handler
			// ignores both arguments.
			theSplitter.CollapseButton_Click(theSplitter, new EventArgs());
		}

		void OpenSidebar()
		{
			linkLabelClose.Visible					= true;
			treeControl.HorizontalScrollbar			= ScrollVisibility.WhenNeeded;
			treeControl.ExpandAll();
			isCollapsed								= false;
			pictureBoxOpenCloseIcon.Image			= Properties.Resources.icon_closeleft_white;
			
			theSplitter.CollapseButton_Click(theSplitter, new EventArgs());
		}
		#endregion

		#region Properties
		[Category("PelvetroSidebar")]
		[Description("Indicates whether to hide (not use) the collapsible splitter.")]
		[DefaultValue(false)]
		public bool HideSplitter
		{
			get { return !theSplitter.Visible; }
			set { theSplitter.Visible = !value; }
		}

		public void RemoveCustomControl(Control customControl)
		{
			// IndexOf returns -1 for a control that is not a direct child of sidebarPanel, so such
			// a control is left alone.
			int index = sidebarPanel.Controls.IndexOf(customControl);
			if(index > -1)
			{
				sidebarPanel.Controls.RemoveAt(index);
			}
		}
		public NodeCollection Groups
		{
			get { return treeControl.Nodes; }
		}
		#endregion

		#region IPersistComponentSettings Methods
		public void LoadComponentSettings()
		{
			userSettings.Reload();
		}

		public void ResetComponentSettings()
		{
			userSettings.Reset();
		}

		public void SaveComponentSettings()
		{
 			// In the designer, nothing is written to user settings.
 			if(saveUserSettings && !this.DesignMode)
 			{
 				try
 				{
 					userSettings.Save();
 				}
 				catch(ConfigurationException)
 				{
 					// Cannot write to configuration db/file -> ignore.
 				}
 			}
		}

		/// <summary>
		/// This flag gates both the restore in OnLoad and the save in Dispose and
		/// SaveComponentSettings.
		/// </summary>
		public bool SaveSettings
		{
			get { return saveUserSettings; }
			set { saveUserSettings = value; }
		}

		public string SettingsKey
		{
			// The getter reports Name, not the stored key, and OnLoad and Dispose reset the key to
			// Name before using it.
			get { return Name; }
			set { userSettings.SettingsKey = value; }
		}
		#endregion

		#region Events
		private void OnLoad(object sender, System.EventArgs e)
		{
 			// The non-short-circuit & evaluates both operands, but the result matches &&.
 			if(SaveSettings & !this.DesignMode)
 			{
 				// Set the settings key to the name of the control.
				userSettings.SettingsKey = this.Name;

				// Restore settings.
				if(userSettings.SidebarWidth != 0)
				{
					Width			= userSettings.SidebarWidth;
				}

				// Make sure the width is the last value because it gets set after the other settings.  If you have to open it afterwards
				// you won't have to resize it again...just close it.
				if(userSettings.SidebarCollapsed)
				{
					theSplitter.LastWidth = userSettings.SidebarWidth;
					CloseSidebar();
				}
			}
		}

		private void pictureBoxOpenCloseIcon_MouseEnter(object sender, System.EventArgs e)
		{
			if(isCollapsed)
			{
				// Hovering swaps in the gray version of whichever arrow is showing; MouseLeave
				// puts the white one back.
				pictureBoxOpenCloseIcon.Image			= Properties.Resources.icon_openright_gray;
				pictureBoxOpenCloseIcon.Invalidate();
			}
			else
			{
				pictureBoxOpenCloseIcon.Image			= Properties.Resources.icon_closeleft_gray;
				pictureBoxOpenCloseIcon.Invalidate();
			}
		}

		private void pictureBoxOpenCloseIcon_MouseLeave(object sender, System.EventArgs e)
		{
			if(isCollapsed)
			{
				pictureBoxOpenCloseIcon.Image			= Properties.Resources.icon_openright_white;
				pictureBoxOpenCloseIcon.Invalidate();
			}
			else
			{
				pictureBoxOpenCloseIcon.Image			= Properties.Resources.icon_closeleft_white;
				pictureBoxOpenCloseIcon.Invalidate();
			}
		}

		private void linkLabelClose_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
		{
			CloseSidebar();
		}

		private void pictureBoxOpenCloseIcon_Click(object sender, System.EventArgs e)
		{
			// isCollapsed alone decides the direction, so a click always reverses the last open or
			// close.
			if(isCollapsed)
				OpenSidebar();
			else
				CloseSidebar();
		}
		#endregion
		
		protected override void Dispose(bool disposing)
		{
 			// Settings are captured before child components are disposed, while the splitter and
 			// Width are still readable.
 			if(SaveSettings && !this.DesignMode)
 			{
 				// Set the settings key to the name of the control -> again.
				userSettings.SettingsKey = this.Name;

				// Save the settings.
				if(theSplitter.OnEdge)
				{
					userSettings.SidebarWidth = theSplitter.LastWidth;
				}
				else
				{
					userSettings.SidebarWidth = Width;
				}
				// The collapsed flag comes from the splitter's OnEdge, not from isCollapsed.
				userSettings.SidebarCollapsed = theSplitter.OnEdge;
				SaveComponentSettings();
			}

			if(disposing)
			{
				if(components != null)
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);			
		}



		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.sidebarPanel = new System.Windows.Forms.Panel();
			this.pnlSidebarHeaderBase = new System.Windows.Forms.Panel();
			this.pnlSideBarHdrContent = new System.Windows.Forms.Panel();
			this.linkLabelClose = new System.Windows.Forms.LinkLabel();
			this.pictureBoxOpenCloseIcon = new System.Windows.Forms.PictureBox();
			this.pnlSideBarHeaderEndcap = new System.Windows.Forms.Panel();
			this.theSplitter = new UI.Controls.PelvetroSidebarCollapsibleSplitter();
			this.pnlSidebarHeaderBase.SuspendLayout();
			this.pnlSideBarHdrContent.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxOpenCloseIcon)).BeginInit();
			this.SuspendLayout();
			// 
			// sidebarPanel
			// 
			this.sidebarPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.sidebarPanel.Location = new System.Drawing.Point(0, 24);
			this.sidebarPanel.Name = "sidebarPanel";
			this.sidebarPanel.Size = new System.Drawing.Size(156, 304);
			this.sidebarPanel.TabIndex = 2;
			// 
			// pnlSidebarHeaderBase
			// 
			this.pnlSidebarHeaderBase.Controls.Add(this.pnlSideBarHdrContent);
			this.pnlSidebarHeaderBase.Controls.Add(this.pnlSideBarHeaderEndcap);
			this.pnlSidebarHeaderBase.Dock = System.Windows.Forms.DockStyle.Top;
			this.pnlSidebarHeaderBase.Location = new System.Drawing.Point(0, 0);
			this.pnlSidebarHeaderBase.Name = "pnlSidebarHeaderBase";
			this.pnlSidebarHeaderBase.Size = new System.Drawing.Size(156, 24);
			this.pnlSidebarHeaderBase.TabIndex = 0;
			// 
			// pnlSideBarHdrContent
			// 
			this.pnlSideBarHdrContent.BackgroundImage = global::UI.Properties.Resources.tile_bluebar;
			this.pnlSideBarHdrContent.Controls.Add(this.linkLabelClose);
			this.pnlSideBarHdrContent.Controls.Add(this.pictureBoxOpenCloseIcon);
			this.pnlSideBarHdrContent.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlSideBarHdrContent.Location = new System.Drawing.Point(0, 0);
			this.pnlSideBarHdrContent.Name = "pnlSideBarHdrContent";
			this.pnlSideBarHdrContent.Size = new System.Drawing.Size(150, 24);
			this.pnlSideBarHdrContent.TabIndex = 1;
			// 
			// linkLabelClose
			// 
			this.linkLabelClose.ActiveLinkColor = System.Drawing.Color.Red;
			this.linkLabelClose.BackColor = System.Drawing.Color.Transparent;
			this.linkLabelClose.Dock = System.Windows.Forms.DockStyle.Right;
			this.linkLabelClose.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.linkLabelClose.LinkColor = System.Drawing.SystemColors.ControlText;
			this.linkLabelClose.Location = new System.Drawing.Point(36, 0);
			this.linkLabelClose.Margin = new System.Windows.Forms.Padding(0);
			this.linkLabelClose.Name = "linkLabelClose";
			this.linkLabelClose.Size = new System.Drawing.Size(100, 24);
			this.linkLabelClose.TabIndex = 2;
			this.linkLabelClose.TabStop = true;
			this.linkLabelClose.Text = "*Close";
			this.linkLabelClose.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			this.linkLabelClose.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelClose_LinkClicked);
			// 
			// pictureBoxOpenCloseIcon
			// 
			this.pictureBoxOpenCloseIcon.BackColor = System.Drawing.Color.Transparent;
			this.pictureBoxOpenCloseIcon.Dock = System.Windows.Forms.DockStyle.Right;
			this.pictureBoxOpenCloseIcon.Image = global::UI.Properties.Resources.icon_closeleft_white;
			this.pictureBoxOpenCloseIcon.Location = new System.Drawing.Point(136, 0);
			this.pictureBoxOpenCloseIcon.Margin = new System.Windows.Forms.Padding(0);
			this.pictureBoxOpenCloseIcon.Name = "pictureBoxOpenCloseIcon";
			this.pictureBoxOpenCloseIcon.Size = new System.Drawing.Size(14, 24);
			this.pictureBoxOpenCloseIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.pictureBoxOpenCloseIcon.TabIndex = 0;
			this.pictureBoxOpenCloseIcon.TabStop = false;
			this.pictureBoxOpenCloseIcon.MouseLeave += new System.EventHandler(this.pictureBoxOpenCloseIcon_MouseLeave);
			this.pictureBoxOpenCloseIcon.Click += new System.EventHandler(this.pictureBoxOpenCloseIcon_Click);
			this.pictureBoxOpenCloseIcon.MouseEnter += new System.EventHandler(this.pictureBoxOpenCloseIcon_MouseEnter);
			// 
			// pnlSideBarHeaderEndcap
			// 
			this.pnlSideBarHeaderEndcap.BackgroundImage = global::UI.Properties.Resources.endcap_bluebar;
			this.pnlSideBarHeaderEndcap.Dock = System.Windows.Forms.DockStyle.Right;
			this.pnlSideBarHeaderEndcap.Location = new System.Drawing.Point(150, 0);
			this.pnlSideBarHeaderEndcap.Margin = new System.Windows.Forms.Padding(0);
			this.pnlSideBarHeaderEndcap.Name = "pnlSideBarHeaderEndcap";
			this.pnlSideBarHeaderEndcap.Size = new System.Drawing.Size(6, 24);
			this.pnlSideBarHeaderEndcap.TabIndex = 0;
			// 
			// theSplitter
			// 
			this.theSplitter.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(204)))), ((int)(((byte)(204)))), ((int)(((byte)(204)))));
			this.theSplitter.ControlOne = this.sidebarPanel;
			this.theSplitter.ControlTwo = null;
			this.theSplitter.Cursor = System.Windows.Forms.Cursors.VSplit;
			this.theSplitter.Dock = System.Windows.Forms.DockStyle.Right;
			this.theSplitter.Horizontal = false;
			this.theSplitter.Location = new System.Drawing.Point(156, 0);
			this.theSplitter.Name = "theSplitter";
			this.theSplitter.Size = new System.Drawing.Size(4, 328);
			this.theSplitter.TabIndex = 1;
			this.theSplitter.TabStop = false;
			this.theSplitter.Thickness = 4;
			// 
			// PelvetroSidebar
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Controls.Add(this.sidebarPanel);
			this.Controls.Add(this.pnlSidebarHeaderBase);
			this.Controls.Add(this.theSplitter);
			this.Name = "PelvetroSidebar";
			this.Size = new System.Drawing.Size(160, 328);
			this.Load += new System.EventHandler(this.OnLoad);
			this.pnlSidebarHeaderBase.ResumeLayout(false);
			this.pnlSideBarHdrContent.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBoxOpenCloseIcon)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
