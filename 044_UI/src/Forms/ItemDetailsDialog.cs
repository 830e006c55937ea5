using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using UI.Themes;
using UI.Properties;

namespace UI.Forms
{
	/// <summary>
	/// Summary description for ItemDetailsDialog.
	/// </summary>
	public class ItemDetailsDialog : BaseDialog
	{
		#region Instance Fields

		#region Controls

		private System.Windows.Forms.Panel Header;
		private System.Windows.Forms.Label labelHeaderTitle;
		public System.Windows.Forms.TabControl TabBar;
		public TabPage TabPage1;
		public TabPage TabPage2;
		private System.Windows.Forms.Panel panelTabBar;

		#endregion Controls

		#region Other

		/// <summary>
		/// Must match the DefaultValue attribute on TabBarVisible, or the designer serializes the
		/// wrong default.
		/// </summary>
		private bool tabBarVisible = true; // stores the value for the TabBarVisible property

		#endregion Other

		#region Non-Windows Form Designer Fields

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		#endregion Non-Windows Form Designer Fields

		#endregion Instance Fields

		#region Constructors

		/// <summary>
		/// Default class constructor
		/// </summary>
		public ItemDetailsDialog()
		{
			// Must run first: the font and localization calls below use controls it creates.
			InitializeComponent(); // initialize the variables created with the Windows Form Designer

			// set the font and font size according to the current theme's settings
			Font = Enterprise.GetMagnifiedFont(
				Enterprise.FontFamily, Enterprise.DEFAULT_DATA_FONT_POINT_SIZE, FontStyle.Regular);

			// prevent the dialog's localization process from modifying the Header Title's font size
			ExcludeControlFromLocalization(labelHeaderTitle);
		}

		#endregion Constructors

		#region Instance Properties

		/// <summary>
		/// Gets or sets a value that determines whether the Tab Bar is visible on the dialog.
		/// </summary>
		/// <value>
		/// <para>
		/// A <see cref="System.Boolean"/> value that determines whether the tab bar is visible
		/// or not. A value of <c>true</c> means the tab bar is displayed, while a value of
		/// <c>false</c> means it will not be displayed.
		/// </para>
		/// <para>
		/// The default value is <c>true</c>.
		/// </para>
		/// </value>
		[Category("Window Style")]
		[DefaultValue(true)]
		[Description("Determines whether the Tab Bar is visible on the dialog or not.")]
		public bool TabBarVisible
		{
			get
			{
				return this.tabBarVisible;
			}
			set
			{
				this.tabBarVisible = value;
				if(this.tabBarVisible)
				{
					// make the tab bar visible
					this.panelTabBar.Show();
				}
				else
				{
					// hide the tab bar
					this.panelTabBar.Hide();
				}
			}
		}

		/// <summary>
		/// Gets or sets the Header Title for the dialog.
		/// </summary>
		/// <value>
		/// A <see cref="System.String"/> that specifies the text that is displayed in the Title
		/// bar and in the Header. The default value is <i>&lt;Name of Item&gt;</i>.
		/// </value>
		[Category("Appearance")]
		[Description("Text that is placed in the Title Bar and in the Header.")]
		public string HeaderTitle
		{
			get
			{
				return this.labelHeaderTitle.Text;
			}
			set
			{
				this.labelHeaderTitle.Text = value;
			}
		}

		#endregion Instance Properties

		#region Event Handlers

		#region Form Events

		/// <summary>
		/// Defines what occurs when the Form subclass is loaded.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">Arguments pertinent to the event.</param>
		private void OnItemDetailsDialog_Load(object sender,System.EventArgs e)
		{
			// set the header height and the font size according to the current theme's settings
			this.Header.Height = Enterprise.ItemDetailsDialog.HeaderHeight;
			// set the tab bar properties
			foreach(TabPage tabPage in this.TabBar.TabPages)
			{
				// make sure the page will be colored as specified according to the theme
				tabPage.UseVisualStyleBackColor = Enterprise.UseSystemColors;
				// When visual-style back colour is used the page draws the system background, so
				// this colour shows only when theme colours are in effect.
				tabPage.BackColor = Enterprise.ItemDetailsDialog.ContentAreaBackgroundColor;
			}
			// The current size is scaled, so each call compounds the scale; Load runs once per
			// form. For example, 8.25 pt with scale 1.5 becomes 12.375 pt.
			this.TabBar.Font = new Font(this.TabBar.Font.FontFamily,
				(this.TabBar.Font.Size * Enterprise.AccessibleScale),
				FontStyle.Regular);

			// set the fonts according to the theme
			this.labelHeaderTitle.Font = Enterprise.ItemDetailsDialog.HeaderTitleFont;

			// set the header title location at the center of the header vertically
			this.labelHeaderTitle.Location = new Point(this.labelHeaderTitle.Location.X,
				((this.Header.Height - this.labelHeaderTitle.Height) / 2));
		}

		/// <summary>
		/// Fires when a control has been added.
		/// </summary>
		/// <param name="sender">The object raising the event.</param>
		/// <param name="e">Arguments pertinent to the event.</param>
		private void OnTabBar_ControlAdded(object sender,ControlEventArgs e)
		{
			// The exact-type test means pages derived from TabPage are not recoloured here.
			if(e.Control.GetType() == typeof(TabPage))
			{
				// make sure the page will be colored as specified according to the theme
				((TabPage)e.Control).UseVisualStyleBackColor = Enterprise.UseSystemColors;
				// Pages added after Load get the same colouring that Load gives existing pages.
				e.Control.BackColor = Enterprise.ItemDetailsDialog.ContentAreaBackgroundColor;
			}
		}
		#endregion Form Events

		#region Other Control Events

		/// <summary>
		/// Defines what happens when the Header panel is painted.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">Contains data pertinent to the event.</param>
		private void OnHeader_Paint(object sender,PaintEventArgs e)
		{
			// Skipping an empty clip also skips the colour assignment below.
			if(e.ClipRectangle.IsEmpty == false)
			{
				// no need to do anything if the header does not actually need to be redrawn

				if(Enterprise.UseSystemColors)
				{
					// make the header the appropriate color for the theme
					this.Header.BackColor = Enterprise.ItemDetailsDialog.HeaderBackgroundColor;

					// The header colour is assigned just above, so this compares against the theme
					// colour, not the designer's white.
					if(ContentArea.BackColor == Header.BackColor)
					{
						// only if the header color and the content area color are the same, draw
						// a separator line manually, since otherwise it would appear as
						// if there is no separator between the header and the content area

						// create a brush for the color of the separator
						Brush brush = new SolidBrush(Enterprise.ItemDetailsDialog.HeaderSeparatorColor);
						// The brush is disposed even if drawing throws, since GDI+ brushes hold
						// unmanaged handles.
						try
						{
							// create a rectangle for the separator side against the bottom of the header
							Rectangle rect = new Rectangle(0, (this.Header.Bottom - 1),
								this.Header.Width, 1);
							// render the separator
							e.Graphics.FillRectangle(brush, rect);
						}
						finally
						{
							// free resources!
							brush.Dispose();
						}
					}
				}
			}
		}

		/// <summary>
		/// Defines what occurs when the tab bar panel is painted.
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">A <see cref="PaintEventArgs"/> that contains arguments pertinent to
		/// the event.</param>
		private void OnPanelTabBar_Paint(object sender,PaintEventArgs e)
		{
			// An empty clip means nothing is invalid, so drawing would be wasted.
			if(e.ClipRectangle.IsEmpty == false)
			{
				// no need to do anything if the tab bar does not actually need to be redrawn

				if(Enterprise.UseSystemColors == false)
				{
					// draw the striped tab bar

					// load the preferred striped tab bar background image
					Bitmap tabBarImage = Properties.Resources.TabBar301;
					// create a rectangle of the size and location for the horizontal line
					Rectangle tabBarImageBounds = new Rectangle((this.panelTabBar.Right - tabBarImage.Width),
						0, this.panelTabBar.Right, tabBarImage.Height);
					// make sure the rectangle intersects with the part of the control that needs
					// to be repainted
					if(tabBarImageBounds.IntersectsWith(e.ClipRectangle))
						// draw the striped image
						e.Graphics.DrawImage(tabBarImage, tabBarImageBounds.Left, 0);
				}
			}
		}

		/// <summary>
		/// Defines what occurs after the control has changed its view according to changes in its
		/// content (i.e., based on the visibility of the control changing).
		/// </summary>
		/// <param name="sender">The object that raised the event.</param>
		/// <param name="e">A <see cref="LayoutEventArgs"/> that contains arguments pertinent to
		/// the event.</param>
		private void OnPanelTabBar_Layout(object sender,LayoutEventArgs e)
		{
			// The casts to object make this a reference comparison, so only layout passes raised
			// for the tab bar panel itself are handled.
			if((object)e.AffectedControl != null && (object)e.AffectedControl == (object)this.panelTabBar)
			{
				if((object)e.AffectedProperty != null && e.AffectedProperty == "Visible")
				{
					// The z-order decides docking order: the front control is docked last, so a
					// Fill-docked panel brought to the front takes only the space its docked
					// siblings leave, whenever its visibility changes.
					this.panelTabBar.BringToFront();
				}
			}
		}

		#endregion Other Control Events

		#endregion Event Handlers

		#region Help Method Overrides

		/// <summary>
		/// Localizes text for static objects on the item details dialog.
		/// </summary>
		/// <remarks>
		/// Currently does nothing because the control is never populated with a static string.
		/// </remarks>
		protected override void LocalizeStaticText()
		{
		}

		#endregion Help Method Overrides

		#region Windows Form Designer code

		#region Dispose

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">
		/// A <see cref="System.Boolean"/> value that specifies whether Microsoft Windows
		/// Forms components are to be disposed or not.
		/// </param>
		protected override void Dispose(bool disposing)
		{
			// components stays null unless the designer adds a container-owned component.
			if(disposing && components != null)
				components.Dispose();

			// The base dialog disposes its own controls, including the ones added here.
			base.Dispose(disposing);
		}

		#endregion Dispose

		#region Designer Generated Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.Header = new System.Windows.Forms.Panel();
			this.labelHeaderTitle = new System.Windows.Forms.Label();
			this.TabBar = new System.Windows.Forms.TabControl();
			this.TabPage1 = new System.Windows.Forms.TabPage();
			this.TabPage2 = new System.Windows.Forms.TabPage();
			this.panelTabBar = new System.Windows.Forms.Panel();
			this.ContentArea.SuspendLayout();
			this.Header.SuspendLayout();
			this.TabBar.SuspendLayout();
			this.panelTabBar.SuspendLayout();
			this.SuspendLayout();
			//
			// ContentArea
			//
			this.ContentArea.Controls.Add(this.panelTabBar);
			this.ContentArea.Location = new System.Drawing.Point(0, 26);
			this.ContentArea.Margin = new System.Windows.Forms.Padding(0);
			this.ContentArea.Size = new System.Drawing.Size(632, 393);
			//
			// Header
			//
			this.Header.BackColor = System.Drawing.Color.White;
			this.Header.Controls.Add(this.labelHeaderTitle);
			this.Header.Dock = System.Windows.Forms.DockStyle.Top;
			this.Header.Location = new System.Drawing.Point(0, 0);
			this.Header.Name = "Header";
			this.Header.Size = new System.Drawing.Size(632, 26);
			this.Header.TabIndex = 0;
			this.Header.TabStop = true;
			this.Header.Paint += new System.Windows.Forms.PaintEventHandler(this.OnHeader_Paint);
			//
			// labelHeaderTitle
			//
			this.labelHeaderTitle.AutoSize = true;
			this.labelHeaderTitle.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelHeaderTitle.Location = new System.Drawing.Point(4, 5);
			this.labelHeaderTitle.Name = "labelHeaderTitle";
			this.labelHeaderTitle.Size = new System.Drawing.Size(96, 16);
			this.labelHeaderTitle.TabIndex = 0;
			this.labelHeaderTitle.Text = "<Name of Item>";
			//
			// TabBar
			//
			this.TabBar.Controls.Add(this.TabPage1);
			this.TabBar.Controls.Add(this.TabPage2);
			this.TabBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabBar.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.TabBar.Location = new System.Drawing.Point(0, 0);
			this.TabBar.Margin = new System.Windows.Forms.Padding(0);
			this.TabBar.Name = "TabBar";
			this.TabBar.SelectedIndex = 0;
			this.TabBar.Size = new System.Drawing.Size(632, 393);
			this.TabBar.TabIndex = 0;
			this.TabBar.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.OnTabBar_ControlAdded);
			//
			// TabPage1
			//
			this.TabPage1.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage1.Location = new System.Drawing.Point(4, 22);
			this.TabPage1.Margin = new System.Windows.Forms.Padding(0);
			this.TabPage1.Name = "TabPage1";
			this.TabPage1.Size = new System.Drawing.Size(624, 367);
			this.TabPage1.TabIndex = 0;
			this.TabPage1.Text = "_tabPage1";
			this.TabPage1.UseVisualStyleBackColor = false;
			//
			// TabPage2
			//
			this.TabPage2.BackColor = System.Drawing.SystemColors.Control;
			this.TabPage2.Location = new System.Drawing.Point(4, 22);
			this.TabPage2.Margin = new System.Windows.Forms.Padding(0);
			this.TabPage2.Name = "TabPage2";
			this.TabPage2.Size = new System.Drawing.Size(624, 367);
			this.TabPage2.TabIndex = 1;
			this.TabPage2.Text = "_tabPage2";
			this.TabPage2.UseVisualStyleBackColor = false;
			//
			// panelTabBar
			//
			this.panelTabBar.BackColor = System.Drawing.Color.FromArgb(141, 178, 236);
			this.panelTabBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
			this.panelTabBar.Controls.Add(this.TabBar);
			this.panelTabBar.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panelTabBar.Location = new System.Drawing.Point(0, 0);
			this.panelTabBar.Margin = new System.Windows.Forms.Padding(0);
			this.panelTabBar.Name = "panelTabBar";
			this.panelTabBar.Size = new System.Drawing.Size(632, 393);
			this.panelTabBar.TabIndex = 0;
			this.panelTabBar.Paint += new System.Windows.Forms.PaintEventHandler(this.OnPanelTabBar_Paint);
			this.panelTabBar.Layout += new System.Windows.Forms.LayoutEventHandler(this.OnPanelTabBar_Layout);
			//
			// ItemDetailsDialog
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.ClientSize = new System.Drawing.Size(632, 446);
			this.Controls.Add(this.Header);
			this.DoubleBuffered = true;
			this.Name = "ItemDetailsDialog";
			this.Text = "<Name of Item> - Details";
			this.Load += new System.EventHandler(this.OnItemDetailsDialog_Load);
			this.Controls.SetChildIndex(this.Header, 0);
			this.Controls.SetChildIndex(this.BaseButtonBar, 0);
			this.Controls.SetChildIndex(this.ContentArea, 0);
			this.ContentArea.ResumeLayout(false);
			this.Header.ResumeLayout(false);
			this.Header.PerformLayout();
			this.TabBar.ResumeLayout(false);
			this.panelTabBar.ResumeLayout(false);
			((System.Configuration.IPersistComponentSettings)this).LoadComponentSettings();
			this.ResumeLayout(false);

		}

		#endregion Designer Generated Code

		#endregion Windows Form Designer code
	}
}
