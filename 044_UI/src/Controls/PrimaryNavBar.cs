namespace UI.Controls
{
	using System;
	using System.Collections;
	using System.Drawing;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.ComponentModel.Design;
	using System.Windows.Forms.Design;
	using System.Collections.Generic;

	using UI.Resources;

	/// <summary>
	/// This is a tabbed pane kind of user control, used widely as a primary mode of 
	/// navigation inside an application. Tiles, which share common methods and behavior, 
	/// are added to the pane to allow the user to jump between various parts of the
	/// application.  This control also supports a standard default set of tiles with
	/// different images.
	/// </summary>
	[Designer(typeof(PrimaryNavBarDesigner))]
	public class PrimaryNavBar : System.Windows.Forms.UserControl
	{
		#region MemberVariables
		/// <summary>
		/// Default number of lines that title of a tile can wrap to.
		/// </summary>
		private int tileMaxDisplayableLines = 2;

		/// <summary>
		/// Maximum number of characters that title of a tile can display .
		/// </summary>
		private int tileMaxDisplayableLength = 80;

		/// <summary>
		/// Current tile that is selected(displayed).
		/// </summary>
		private Tile mCheckedTile = null;

		/// <summary>
		/// If true scrollbuttons are displayed for scrolling tiles.
		/// </summary>
		private bool showScrollButtons = true;

		/// <summary>
		/// The ordered list of tiles in the navbar.
		/// </summary>
		private ArrangedItemsCollection<Tile> tileItems = null;

		/// <summary>
		/// Represents the interval the navbar is scrolled by.
		/// </summary>
		private int scrollInterval = UI.Themes.Enterprise.Tile.DefaultSize.Height;

		/// <summary>
		/// The default position of the first tile in the navbar.
		/// </summary>
		private int firstTileTop = 4;

		/// <summary>
		/// If true the text of the title wraps to multiple lines.
		/// </summary>
		private bool wrapTileText= true;

		/// <summary>
		/// If true then when a char is pressed, a tile with that starting char is selected.
		/// </summary>
		private bool desktopStyleNavigation = false;
		#endregion

		#region Container
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel scrollButtonsPanel;
		private System.Windows.Forms.Label scrollUpLabel;
		private System.Windows.Forms.Label scrollDownLabel;
		private System.Windows.Forms.Panel tilesPanel;
		private PictureBox watermark;
		private ImageList imageList1;
		private ImageList standardTileImageList;
		#endregion

		/// <summary>
		/// Default Constructor
		/// </summary>
		public PrimaryNavBar()
		{
			this.tileItems = new ArrangedItemsCollection<Tile>();


			this.tileItems.ArrangedItemAdded += new ArrangedItemAddedHandler<Tile>(this.OnTileAdded);
			this.tileItems.ArrangedItemRemoved += new ArrangedItemRemovedHandler<Tile>(this.OnTileRemoved);
			this.tileItems.ArrangedItemAdding += new ArrangedItemAddingHandler<Tile>(this.OnTileAdding);
			this.tileItems.ArrangedItemRemoving += new ArrangedItemRemovingHandler<Tile>(this.OnTileRemoving);


			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Set after InitializeComponent so the theme values override designer sizes.
			this.Dock = DockStyle.Left;
			this.Width = UI.Themes.Enterprise.PrimaryNavBar.Width;
			this.BackColor = UI.Themes.Enterprise.PrimaryNavBar.BackColor;

			// Remove the scrollbuttons panel from the control now as
			// we add it only when the user enables showing the scrollbuttons.
			this.Controls.Remove(this.scrollButtonsPanel);

			this.MouseWheel += new MouseEventHandler(
				delegate(object sender, MouseEventArgs e)
				{
					// A negative wheel delta means the wheel turned toward the user, which scrolls
					// down.
					ScrollTiles((e.Delta < 0) ? ScrollDirection.Down : ScrollDirection.Up);
				});
		}

		#region Events
		/// <summary>
		/// Fired when tile's checked state has changed.
		/// </summary>
		public event TileCheckedChangedHandler TileCheckedChanged;

		/// <summary>
		/// Raises the TileCheckedChanged event and returns the checked/displayed tile
		/// </summary>
		protected virtual void OnTileCheckedChanged(TileEventArgs e)
		{
			if (this.TileCheckedChanged != null)
				this.TileCheckedChanged(this, e);

			// Focus moves only to a checked, visible tile on a visible bar. A failure to focus is
			// logged rather than raised, so the event has already reached subscribers.
			if ((this.Visible) && (e.Tile.Checked) && (e.Tile.Visible))
			{
				try
				{
					// Set Focus to the newly selected Tile
					this.ActiveControl = e.Tile;
				}
				catch (System.Exception ex)
				{
					System.Diagnostics.Debug.WriteLine("Problem selecting previous focused tile: " + 
						ex.ToString());
				}
			}
		}

		private void tile_CheckedChanging(object sender, CheckedChangingEventArgs e)
		{
			// Only a tile becoming checked is handled. Unchecking the previous tile re-enters this
			// handler with NewValue false, which is ignored, so at most one tile stays checked.
			if (e.NewValue)
			{
				Tile newTile = (Tile)sender;
				if (this.mCheckedTile != newTile)
				{
					if (this.mCheckedTile != null)
						this.mCheckedTile.Checked = false;
					this.mCheckedTile = newTile;
				}
			}
		}

		private void tile_CheckedChanged(object sender, EventArgs e)
		{
			OnTileCheckedChanged(new TileEventArgs((Tile)sender));
		}

		private void tile_HeightChanged(object sender, HeightChangedEventArgs e)
		{
			((Tile)sender).Invalidate();
			// Tiles below a resized tile need new positions.
			LayoutTiles();
		}

		/// <summary>
		/// Forces the Dock property of the nav bar to be Left.
		/// </summary>
		private void PrimaryNavBar_DockChanged(object sender, System.EventArgs e)
		{
			// The bar is always docked left; any other Dock is reverted.
			if(this.Dock != DockStyle.Left)
				this.Dock = DockStyle.Left;
		}

		/// <summary>
		/// Forces the width of the nav bar to be the designated one.
		/// </summary>
		private void PrimaryNavBar_SizeChanged(object sender, System.EventArgs e)
		{
			// The width always follows the theme width; any other width is reverted.
			if(this.Width != UI.Themes.Enterprise.PrimaryNavBar.Width)
				this.Width = UI.Themes.Enterprise.PrimaryNavBar.Width;
		}

		private void OnTilesPanelPaint(object sender, PaintEventArgs e)
		{
			// A 2-wide bevel line along the right edge of the bar.
			int x = this.Width - 1;
			Pen pen = new Pen(UI.Themes.Enterprise.PrimaryNavBar.BevelColor, 2);
			try
			{
				e.Graphics.DrawLine(pen, x, 0, x, this.tilesPanel.Height);
			}
			finally
			{
				pen.Dispose();
			}
		}

		private void OnScrollButtonsPanelPaint(object sender, PaintEventArgs e)
		{
			int x = this.Width - 1;
			Pen pen = new Pen(UI.Themes.Enterprise.PrimaryNavBar.BevelColor, 2);
			try
			{
				e.Graphics.DrawLine(pen, x, 0, x, this.scrollButtonsPanel.Height);
				// A line along the top edge separating the buttons from the tiles.
				e.Graphics.DrawLine(pen, 0, 0, this.scrollButtonsPanel.Width, 1);
			}
			finally
			{
				pen.Dispose();
			}
		}

		private void OnTileAdding(object sender, Tile item, int index, ref bool cancelEvent)
		{
			if (item == null)
				throw new ArgumentNullException(StringTable.GetString("NAVBAR_TILE_NULL"));
			// The bar's text limits are applied before the tile joins Items, so every tile shares
			// them.
			item.MaxDisplayTextLength = this.TileMaxDisplayableLength;
			item.MaxDisplayableLines = this.TileMaxDisplayableLines;
		}

		private void OnTileAdded(object sender, Tile item, int index)
		{
			this.InsertTile(index, item);
		}

		private void OnTileRemoving(object sender, Tile item, int index, ref bool cancelEvent)
		{
			if (item == null)
				throw new ArgumentNullException(StringTable.GetString("NAVBAR_TILE_NULL"));
		}

		private void OnTileRemoved(object sender, Tile item, int index)
		{
			this.RemoveTileAt(index, item);
		}
			
		private void OnKeyUp(object sender, KeyEventArgs e)
		{
			if (!this.desktopStyleNavigation)
				return;

			if (this.Items == null || this.Items.Count <= 0)
				return;

			if (e.Control || e.Shift || e.Alt)
				return;

			char charToSearch = ' ';
			// Keys values 65-90 are A-Z, 48-57 the top-row digits and 96-105 the numeric keypad
			// digits. Digits become '0'..'9', so both rows find the same tiles.
			if ((int)e.KeyData >= 65 && (int)e.KeyData <= 90)
			{
				// Keys.A.ToString() is "A", which becomes 'a' to match the lowercased tile text.
				charToSearch = e.KeyData.ToString().ToLower()[0];
			}
			else if ((int)e.KeyData >= 48 && (int)e.KeyData <= 57)
			{
				charToSearch = ((int)e.KeyData - 48).ToString().ToLower()[0];
			}
			else if ((int)e.KeyData >= 96 && (int)e.KeyData <= 105)
			{
				charToSearch = ((int)e.KeyData - 96).ToString().ToLower()[0];
			}
			else
				return;
			// The search starts after the checked tile and wraps to the start, so repeated presses
			// cycle through tiles sharing a letter. With no checked tile, index is -1 and only the
			// first loop runs. The checked tile itself is never matched.
			int index = this.Items.IndexOf(this.mCheckedTile);
			bool found = false;
			for (int i = index + 1; i < this.Items.Count; i++)
			{
				Tile t = this.Items[i] as Tile;
				if (t.Text.Length > 0)
				{
					if (t.Text.ToLower()[0].Equals(charToSearch))
					{
						t.Checked = true;
						found = true;
						break;
					}
				}
			}
			if (!found)
			{
				for (int i = 0; i < index; i++)
				{
					Tile t = this.Items[i] as Tile;
					if (t.Text.Length > 0)
					{
						if (t.Text.ToLower()[0].Equals(charToSearch))
						{
							t.Checked = true;
							found = true;
							break;
						}
					}
				}
			}

			// The key is marked handled even when no tile matched.
			e.Handled = true;
		}
		#endregion

		#region ButtonsEvents
		/// <summary>
		/// Scrolls the navbar upwards when user clicks on the up button.
		/// </summary>
		private void scrollUpMouseDown(object sender, MouseEventArgs e)
		{
			ScrollTiles(ScrollDirection.Up);
		}

		/// <summary>
		/// Scrolls the navbar down when user clicks on the down button.
		/// </summary>
		private void scrollDownMouseDown(object sender, MouseEventArgs e)
		{
			ScrollTiles(ScrollDirection.Down);
		}

		private void tilesPanel_Resize(object sender, EventArgs e)
		{
			// The scroll position is corrected before layout so a taller panel does not leave
			// empty space under the last tile.
			ResetFirstTilePosition();
			LayoutTiles();
		}

		private void scrollLabel_MouseEnter(object sender, EventArgs e)
		{
			ScrollMouseHover((Label)sender, true);
		}

		private void scrollLabel_MouseLeave(object sender, EventArgs e)
		{
			ScrollMouseHover((Label)sender, false);
		}
		#endregion

		#region Misc
		private void OnPrimaryNavBar_Load(object sender, System.EventArgs e)
		{
			// With system colours, the image arrows are replaced by triangles painted in system
			// colours.
			if (UI.Themes.Enterprise.UseSystemColors)
			{
				this.scrollUpLabel.Image = null;
				this.scrollDownLabel.Image = null;
				this.scrollUpLabel.Paint += new PaintEventHandler(this.ScrollUpLabel_Paint);
				this.scrollDownLabel.Paint += new PaintEventHandler(this.ScrollDownLabel_Paint);
			}
		}

		private void ScrollUpLabel_Paint(object sender, PaintEventArgs e)
		{
			if (!e.ClipRectangle.IsEmpty)
			{
				SolidBrush brush = null;
				try
				{
					if (this.scrollUpLabel.Enabled)
						brush = new SolidBrush(SystemColors.ControlDarkDark);
					else
						brush = new SolidBrush(SystemColors.ControlDark);

					PointF[] points = new PointF[3];
					// A 32-wide arrow pointing up, centred horizontally. Example: label width 88
					// gives points (28,18), (44,2), (60,18).
					points[0] = new PointF(((Label)sender).Width/2 - 16, (float)18);
					points[1] = new PointF(((Label)sender).Width/2, (float)2);
					points[2] = new PointF(((Label)sender).Width/2 + 16, (float)18);

					e.Graphics.FillPolygon(brush, points);
				}
				finally
				{
					if (brush != null)
						brush.Dispose();
				}
			}
		}

		private void ScrollDownLabel_Paint(object sender, PaintEventArgs e)
		{
			if (!e.ClipRectangle.IsEmpty)
			{
				SolidBrush brush = null;
				try
				{
					if (this.scrollDownLabel.Enabled)
						brush = new SolidBrush(SystemColors.ControlDarkDark);
					else
						brush = new SolidBrush(SystemColors.ControlDark);

					PointF[] points = new PointF[3];
					// A 30-wide arrow pointing down. Example: label width 88 gives points (29,3),
					// (44,18), (59,3).
					points[0] = new PointF(((Label)sender).Width/2 - 15, (float)3);
					points[1] = new PointF(((Label)sender).Width/2, (float)18);
					points[2] = new PointF(((Label)sender).Width/2 + 15, (float)3);

					e.Graphics.FillPolygon(brush, points);
				}
				finally
				{
					if (brush != null)
						brush.Dispose();
				}
			}
		}
		#endregion

		#region Operations on Items
		/// <summary>
		/// Inserts a newly created tile to the group of already existing tiles 
		/// at the specified index.
		/// </summary>
		/// <param name="index">location of the new tile</param>
		/// <param name="newTile">tile to be added</param>
		private void InsertTile(int index, Tile newTile)
		{
			this.tilesPanel.Controls.Add(newTile);
			// Runs before the tile's own width is set, so the new tile takes any widened theme
			// width.
			this.SetNavBarWidth();
			newTile.Width = UI.Themes.Enterprise.PrimaryNavBar.Width;
			newTile.ResetTileBackground();

			newTile.CheckedChanging += new TileCheckedChangingHandler(this.tile_CheckedChanging);
			newTile.CheckedChanged += new System.EventHandler(this.tile_CheckedChanged);
			newTile.HeightChanged += new TileHeightChangedHandler(this.tile_HeightChanged);
			newTile.KeyUp += new KeyEventHandler(this.OnKeyUp);

			if (index != this.tilesPanel.Controls.Count)
			{
				// Shifts the existing children one slot down so the new tile can take its
				// collection index.
				for (int i = index; i < this.tilesPanel.Controls.Count; i++)
					this.tilesPanel.Controls.SetChildIndex(this.tilesPanel.Controls[i],i+1);
				this.tilesPanel.Controls.SetChildIndex(newTile, index);
			}

			//Force selection of the first tile
			if (this.mCheckedTile == null && this.Items.Count > 0)
				this.Items[0].Checked = true;

			this.LayoutTiles();
		}

		/// <summary>
		/// Removes the tile at the specified index from the nav bar.
		/// </summary>
		private void RemoveTileAt(int index, Tile item)
		{
			// Remember if the deleted tile was checked.
			bool checkedTileDeleted = item.Checked;

			// Remove the tile at specified index
			this.tilesPanel.Controls.Remove(item);

			// Reset the top value of all the tiles.
			for(int i = index; i < this.Items.Count; i++)
				this.Items[i].Top -= item.Height;

			this.ResetFirstTilePosition();
			this.LayoutTiles();

			//Force selection of the first tile
			if (checkedTileDeleted && this.Items.Count > 0)
				this.Items[0].Checked = true;
			else if (checkedTileDeleted)
				this.mCheckedTile = null;
		}

		/// <summary>
		/// Performs layout of all tiles to fit them in the navbar.
		/// </summary>
		private void LayoutTiles()
		{
			if (this.Items == null || this.Items.Count <= 0)
				return;

			int top = this.firstTileTop;
			Tile prevTile = null;

			// Position each tile in the tilesPanel's space
			for (int i = 0; i < this.Items.Count; i++)
			{
				if (this.Items[i].Visible) 
				{
					if (prevTile != null)
					{
						top = prevTile.Top + prevTile.Height;
					}
					prevTile = this.Items[i];

					// Tiles already in place are skipped to avoid needless moves and repaints.
					if (this.Items[i].Location.X == 0 &&
						this.Items[i].Location.Y == top)
						continue;

					this.Items[i].Location = new Point(0, top);
				}
			}

			this.SetScrollButtonsVisibility();
		}

		/// <summary>
		/// Sets the width of the nav bar depending on the text(which can be ore than one line)
		/// of every tile.
		/// </summary>
		private void SetNavBarWidth()
		{
			// Width only ever grows here; shortening tile text never narrows the bar back.
			if (!this.wrapTileText)
			{
				// If tile text is not going to be wrapped.. then there is 
				// change that it could go beyong the width of the nav bar.
				// So we adjust the width of the Primary nav bar if necessary.
				bool changed = false;
				int margins = 14;
				int newWidth = 0;
				Graphics g = this.CreateGraphics();
				try
				{
					foreach (Tile t in this.Items)
					{
						// +1 for good measure
						newWidth = (int)g.MeasureString(t.Text, UI.Themes.Enterprise.Tile.Font).Width + margins + 1;
						if (newWidth > UI.Themes.Enterprise.PrimaryNavBar.Width)
						{
							// The shared theme width is raised before this control's width because
							// PrimaryNavBar_SizeChanged snaps Width back to the theme value. The
							// new width also applies to every control that reads the theme.
							// Example: text measuring 120 gives 120 + 14 + 1 = 135, so a 90-wide
							// bar becomes 135.
							UI.Themes.Enterprise.PrimaryNavBar.Width = newWidth;
							changed = true;
						}
					}

					if (changed)
					{
						// Now set the width of all the nav bar tiles.
						foreach (Tile t in this.Items)
						{
							t.Width = UI.Themes.Enterprise.PrimaryNavBar.Width;
							t.ResetTileBackground();
						}

						this.Width = UI.Themes.Enterprise.PrimaryNavBar.Width;
					}
				}
				finally
				{
					g.Dispose();
				}
			}
		}

		/// <summary>
		/// Enables the scroll buttons and shows or hides the scroll buttons panel
		/// depending on whether the tiles can be scrolled.
		/// </summary>
		private void SetScrollButtonsVisibility()
		{
			// Both buttons stay disabled with fewer than two tiles. Down is enabled while the last
			// tile extends past the panel, and up while the first tile sits above the top.
			this.scrollDownLabel.Enabled = this.Items.Count > 1 ?
				this.Items[this.Items.Count-1].Bottom > this.tilesPanel.Bottom :
				false;
			this.scrollUpLabel.Enabled = this.Items.Count > 1 ? 
				this.Items[0].Top < 0 :
				false;

			// The panel is attached only while buttons are wanted and at least one direction can
			// scroll; otherwise it is detached.
			if (!this.Contains(this.scrollButtonsPanel) && this.showScrollButtons &&
				(this.scrollDownLabel.Enabled || this.scrollUpLabel.Enabled))
			{
				this.Controls.Add(this.scrollButtonsPanel);
			}
			else if (this.Controls.Contains(this.scrollButtonsPanel))
			{
				if (!this.showScrollButtons || 
					(!this.scrollDownLabel.Enabled && !this.scrollUpLabel.Enabled))
				{
					this.Controls.Remove(this.scrollButtonsPanel);
				}
			}

			this.ResumeLayout();
		} 

		/// <summary>
		/// Scrolls the tiles in the passed direction.
		/// </summary>
		/// <param name="direction">direction in which the tile is to be scrolled</param>
		private void ScrollTiles(ScrollDirection direction)
		{
			// This also disables mouse-wheel scrolling when scroll buttons are off.
			if (!this.showScrollButtons)
				return;

			if (this.Items == null || this.Items.Count <= 1)
				return;

			if (this.Items[0].Top > 0 && direction == ScrollDirection.Up)
				return;

			if (this.Items[this.Items.Count-1].Bottom <= this.tilesPanel.Height
				&& direction == ScrollDirection.Down)
				return;

			if (direction == ScrollDirection.Up)
			{
				// Scrolls up by at most one interval and never past the point where the first tile
				// rests 4 below the panel top. Example: panel Top 0 and first tile Top -30 give
				// delta 34, so an interval of 50 moves only 34.
				int delta = this.tilesPanel.Top + 4 - Items[0].Top;
				this.firstTileTop += (delta < this.scrollInterval) ?
					delta : this.scrollInterval;
			}
			else if (direction == ScrollDirection.Down)
			{
				// Moves down only by the overflow when it is smaller than the interval. Example:
				// last tile Bottom 500 and panel Bottom 356 give 144, so an interval of 50 moves
				// 50.
				int delta = this.Items[this.Items.Count - 1].Bottom - 
					this.tilesPanel.Bottom;
				this.firstTileTop -= (delta < this.scrollInterval) ?
					delta : this.scrollInterval;
			}
			LayoutTiles();
		}
		#endregion

		#region Standard Tiles
		/// <summary>
		/// The tile is only created, not added; the caller adds it to Items.
		/// </summary>
		public Tile CreateStandardTile(StandardTileType type)
		{
			switch (type)
			{
				case StandardTileType.Assets:
					return this.CreateStandardTile(
						StringTable.GetString("NAVBAR_ASSETS"),
						PrimaryNavBar.StandardTileType.Assets);
				case StandardTileType.Home:
					return this.CreateStandardTile(
						StringTable.GetString("NAVBAR_HOME"),
						PrimaryNavBar.StandardTileType.Home);
				case StandardTileType.Monitors:
					return this.CreateStandardTile(
						StringTable.GetString("NAVBAR_MONITORS"),
						PrimaryNavBar.StandardTileType.Monitors);
				case StandardTileType.Policies:
					return this.CreateStandardTile(
						StringTable.GetString("NAVBAR_POLICIES"),
						PrimaryNavBar.StandardTileType.Policies);
				case StandardTileType.Reports:
					return this.CreateStandardTile(
						StringTable.GetString("NAVBAR_REPORTS"),
						PrimaryNavBar.StandardTileType.Reports);
				case StandardTileType.Scans:
					return this.CreateStandardTile(
						StringTable.GetString("NAVBAR_SCANS"),
						PrimaryNavBar.StandardTileType.Scans);
				case StandardTileType.Tasks:
					return this.CreateStandardTile(
						StringTable.GetString("NAVBAR_TASKS"),
						PrimaryNavBar.StandardTileType.Tasks);
			}

			// Values outside StandardTileType give null.
			return null;
		}

		private Tile CreateStandardTile(string title, StandardTileType type)
		{
			// The enum value is used as the image index, so StandardTileType must stay in the same
			// order as standardTileImageList (Assets32 at 0 through Tasks32 at 6).
			return new UI.Controls.Tile(title, this.standardTileImageList.Images[(int)type]);
		}
		#endregion

		#region Malc
		private void ResetFirstTilePosition()
		{
			if (this.Items == null || this.Items.Count <= 1)
				return;

			Tile lastTile = this.Items[this.Items.Count-1];
			Tile firstTile = this.Items[0];

			// When all tiles fit, scrolling is cancelled and the first tile goes back to 4.
			// Otherwise a gap below the last tile, after a grow or a removal, is closed by
			// shifting tiles down by that gap.
			if ( (lastTile.Bottom - firstTile.Top) < this.tilesPanel.Height)
			{
				this.firstTileTop = 4;
				return;
			}

			if (this.tilesPanel.Bottom > lastTile.Bottom)
				this.firstTileTop += (this.tilesPanel.Bottom - lastTile.Bottom);
		}

		/// <summary>
		/// Scrolls the navbar so that the passed tile is visible.
		/// </summary>
		/// <param name="tile">tile in view</param>
		public void BringTileIntoView(Tile tile)
		{
			// Scrolling is tied to ShowScrollButtons; with it false the bar never scrolls, so this
			// throws instead.
			if (!this.ShowScrollButtons)
				throw new Exception(
					StringTable.GetString("NAVBAR_CANNOT_SCROLL_SHOWSCROLLBUTTONS_FALSE"));

			if (tile == null)
				throw new ArgumentNullException(
					UI.Resources.StringTable.GetString("NAVBAR_TILE_NULL"));

			if (!this.Items.Contains(tile))
				throw new ArgumentException(
					UI.Resources.StringTable.GetString("NAVBAR_TILE_NOT_IN_ITEMS") +
					":" + tile.ToString());

			// A tile already fully inside the panel leaves the scroll position unchanged.
			if (tile.Top >= 0 && tile.Bottom <= this.tilesPanel.Height)
				return;

			if (tile.Top < 0)
			{
				// Puts the tile's top at 4. Example: Top -50 adds 54.
				this.firstTileTop += 4 - tile.Top;
			}
			else if (tile.Bottom > this.tilesPanel.Height)
			{
				// Shifts up by exactly the overflow, so the tile's bottom meets the panel's bottom
				// edge.
				this.firstTileTop -= (tile.Bottom - this.tilesPanel.Height);
			}
			LayoutTiles();
		}

		/// <summary>
		/// Scrolls the navbar so that the tile at specified index is visible.
		/// </summary>
		/// <param name="index">index of the tile to be made visible</param>
		public void BringTileIntoView(int index)
		{
			if (index < 0 || index >= this.Items.Count)
				throw new ArgumentOutOfRangeException(
					StringTable.GetString("NAVBAR_INVALID_INDEX")
					+ ": " + index.ToString());

			this.BringTileIntoView(this.Items[index]);
		}

		private void ScrollMouseHover(Control scrollControl, bool focussedNow)
		{
			scrollControl.BackColor = (focussedNow == true) ?
				UI.Themes.Enterprise.PrimaryNavBar.ScrollButtonFocusColor :
				scrollControl.Parent.BackColor;
		}
		#endregion

		#region Properties
		[Category("Primary Nav Bar")]
		[Description("Gets or sets the watermark image.")]
		public Image Watermark
		{
			get
			{
				return watermark.Image;
			}
			set
			{
				this.watermark.Image = value;
				// The watermark is shown only while it has an image.
				this.watermark.Visible = (this.watermark.Image == null) ? false : true;
			}
		}

		/// <summary>
		/// Gets the ordered list of tiles forming the nav bar
		/// </summary>
		[Browsable(false)]
		public ArrangedItemsCollection<Tile> Items 
		{ 
			get { return this.tileItems; }
		}

		/// <summary>
		/// Gets or sets the maximum number of lines that title of a tile can wrap to.
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[DefaultValue(2)]
		[Description("The maximum number of lines to display in the title of each tile.")]
		public int TileMaxDisplayableLines
		{
			get { return this.tileMaxDisplayableLines; }
			set
			{
				if (value <= 0)
					throw new ArgumentException(
						StringTable.GetString("TILE_MAXDISPLAYABLELINES_SHOULD_BE_POSITIVE") + 
						" : " + value.ToString());

				if (this.tileMaxDisplayableLines != value)
				{
					// With wrapping off a title has one line whatever value is given. The change
					// test compares against the stored value, so repeating the same value does
					// nothing.
					if (this.wrapTileText)
						this.tileMaxDisplayableLines = value;
					else
						this.tileMaxDisplayableLines = 1;

					foreach (Tile t in Items)
						t.MaxDisplayableLines = this.tileMaxDisplayableLines;
				}
			}
		}

		/// <summary>
		/// Gets or sets the maximum number of characters displayed in the title of a tile.
		/// </summary>
		[Category("Appearance")]
		[Browsable(true)]
		[DefaultValue(80)]
		[Description("The maximum number of characters to display in the title of the tile.")]
		public int TileMaxDisplayableLength
		{
			get { return this.tileMaxDisplayableLength; }
			set
			{
				if (value <= 0)
					throw new ArgumentException(
						StringTable.GetString("TILE_MAXDISPLAYTEXTLENGTH_SHOULD_BE_POSITIVE") +
						": " + value.ToString());

				if (this.TileMaxDisplayableLength != value)
				{
					tileMaxDisplayableLength = value;
					foreach (Tile t in Items)
						t.MaxDisplayTextLength = this.tileMaxDisplayableLength;
				}
			}
		}

		/// <summary>
		/// If true then when a char is pressed, a tile with that starting char is selected.
		/// </summary>
		[Category("Behavior")]
		[Browsable(true)]
		[DefaultValue(false)]
		[Description("If true then when a char is pressed, a tile with that starting char is selected.")]
		public bool DesktopStyleNavigation
		{
			get { return this.desktopStyleNavigation; }
			set { this.desktopStyleNavigation = value; }
		}

		/// <summary>
		/// Gets or sets the tile which is currently selected(displayed) in the navbar.
		/// </summary>
		[Browsable(false)]
		public Tile CheckedTile 
		{ 
			get { return this.mCheckedTile; }
			set
			{
				// If the list of tiles is empty and value == null ..that it is expected
				if (this.Items.Count == 0 && value == null)
				{
					this.mCheckedTile = null;
					return;
				}

				if (value == null)
					throw new ArgumentNullException(
						StringTable.GetString("NAVBAR_CHECKEDTILE_NULL"));

				if (!this.Items.Contains(value))
					throw new ArgumentException(
						StringTable.GetString("NAVBAR_TILE_NOT_IN_ITEMS") + 
						value.ToString());

				// Now set the checked state of the specified tile
				value.Checked = true;
			}
		}

		/// <summary>
		/// If true then scroll buttons are shown on the navbar,so that you can scroll navbar
		/// if the tiles' size is greater than the space available in the navbar.
		/// If false then navbar is never scrolled.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("If true then whenever necessary scroll buttons are shown to scroll the navbar items.")]
		public bool ShowScrollButtons
		{
			get { return this.showScrollButtons; }
			set
			{
				if (this.showScrollButtons == value)
					return;
				this.showScrollButtons = value;
				this.SetScrollButtonsVisibility();
				// Turning scrolling off returns tiles to the unscrolled position, so none stay
				// stranded above the top.
				if (!this.showScrollButtons)
				{
					this.firstTileTop = 4;
					this.LayoutTiles();
				}
			} 
		}

		/// <summary>
		/// Gets or sets a value indicating whether the navbar width should be increased
		/// automatically to accommodate for larger title of the tiles.
		/// </summary>
		[Browsable(true)]
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description(
			"If false, then primary nav bar width will be increased to allow all tiles "+
			"to display text on a single line")]
		public bool WrapTileText
		{
			get { return this.wrapTileText; }
			set 
			{ 
				this.wrapTileText = value;
				// Switching wrapping back on does not restore the earlier line count.
				if (!value)
					TileMaxDisplayableLines = 1;
			}
		}

		/// <summary>
		/// The interval by which the nav bar is to be scrolled.
		/// </summary>
		[Browsable(true)]
		[Category("Behavior")]
		[Description("The interval by which the navbar is to be scrolled.")]
		public int ScrollInterval
		{
			get { return scrollInterval; }
			set 
			{
				if (value <= 0)
					throw new ArgumentException(
						StringTable.GetString("BREADCRUMBS_SCROLLINTERVAL_SHOULD_BE_POSITIVE")
						+ ": " + value.ToString());

				scrollInterval = value; 
			}
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PrimaryNavBar));
			this.watermark = new System.Windows.Forms.PictureBox();
			this.scrollButtonsPanel = new System.Windows.Forms.Panel();
			this.scrollDownLabel = new System.Windows.Forms.Label();
			this.imageList1 = new System.Windows.Forms.ImageList(this.components);
			this.scrollUpLabel = new System.Windows.Forms.Label();
			this.tilesPanel = new System.Windows.Forms.Panel();
			this.standardTileImageList = new System.Windows.Forms.ImageList(this.components);
			this.scrollButtonsPanel.SuspendLayout();
			this.tilesPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.watermark)).BeginInit();
			this.SuspendLayout();
			// 
			// scrollButtonsPanel
			// 
			this.scrollButtonsPanel.Controls.Add(this.scrollDownLabel);
			this.scrollButtonsPanel.Controls.Add(this.scrollUpLabel);
			this.scrollButtonsPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.scrollButtonsPanel.Location = new System.Drawing.Point(0, 356);
			this.scrollButtonsPanel.Name = "scrollButtonsPanel";
			this.scrollButtonsPanel.Size = new System.Drawing.Size(90, 44);
			this.scrollButtonsPanel.TabIndex = 0;
			this.scrollButtonsPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnScrollButtonsPanelPaint);
			// 
			// scrollDownLabel
			// 
			this.scrollDownLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.scrollDownLabel.ImageIndex = 0;
			this.scrollDownLabel.ImageList = this.imageList1;
			this.scrollDownLabel.Location = new System.Drawing.Point(0, 23);
			this.scrollDownLabel.Name = "scrollDownLabel";
			this.scrollDownLabel.Size = new System.Drawing.Size(88, 21);
			this.scrollDownLabel.TabIndex = 1;
			this.scrollDownLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.scrollDownLabel.MouseLeave += new System.EventHandler(this.scrollLabel_MouseLeave);
			this.scrollDownLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scrollDownMouseDown);
			this.scrollDownLabel.MouseEnter += new System.EventHandler(this.scrollLabel_MouseEnter);
			// 
			// imageList1
			// 
			this.imageList1.Images.AddRange(new System.Drawing.Image[] { Properties.Resources.downtwistarrows16, Properties.Resources.uptwistarrows16 });
			this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
			this.imageList1.Images.SetKeyName(0, "downtwistarrows16.ico");
			this.imageList1.Images.SetKeyName(1, "uptwistarrows16.ico");
			// 
			// scrollUpLabel
			// 
			this.scrollUpLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.scrollUpLabel.ImageIndex = 1;
			this.scrollUpLabel.ImageList = this.imageList1;
			this.scrollUpLabel.Location = new System.Drawing.Point(0, 2);
			this.scrollUpLabel.Name = "scrollUpLabel";
			this.scrollUpLabel.Size = new System.Drawing.Size(88, 21);
			this.scrollUpLabel.TabIndex = 0;
			this.scrollUpLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.scrollUpLabel.MouseLeave += new System.EventHandler(this.scrollLabel_MouseLeave);
			this.scrollUpLabel.MouseDown += new System.Windows.Forms.MouseEventHandler(this.scrollUpMouseDown);
			this.scrollUpLabel.MouseEnter += new System.EventHandler(this.scrollLabel_MouseEnter);
			// 
			// tilesPanel
			// 
			this.tilesPanel.Controls.Add(this.watermark);
			this.tilesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tilesPanel.Location = new System.Drawing.Point(0, 0);
			this.tilesPanel.Name = "tilesPanel";
			this.tilesPanel.Size = new System.Drawing.Size(90, 356);
			this.tilesPanel.TabIndex = 1;
			this.tilesPanel.Resize += new System.EventHandler(this.tilesPanel_Resize);
			this.tilesPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.OnTilesPanelPaint);
			// 
			// watermark
			// 
			this.watermark.BackColor = System.Drawing.Color.Transparent;
			this.watermark.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.watermark.Location = new System.Drawing.Point(0, 306);
			this.watermark.Name = "watermark";
			this.watermark.Size = new System.Drawing.Size(90, 50);
			this.watermark.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.watermark.TabIndex = 0;
			this.watermark.TabStop = false;
			this.watermark.Visible = false;
			// 
			// standardTileImageList
			// 
			this.standardTileImageList.Images.AddRange(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Repeat<System.Drawing.Image>(new System.Drawing.Bitmap(32, 32), 7)));
			this.standardTileImageList.TransparentColor = System.Drawing.Color.Transparent;
			this.standardTileImageList.Images.SetKeyName(0, "Assets32.bmp");
			this.standardTileImageList.Images.SetKeyName(1, "Home32.bmp");
			this.standardTileImageList.Images.SetKeyName(2, "Monitors32.bmp");
			this.standardTileImageList.Images.SetKeyName(3, "Policies32.bmp");
			this.standardTileImageList.Images.SetKeyName(4, "Reports32.bmp");
			this.standardTileImageList.Images.SetKeyName(5, "Scans32.bmp");
			this.standardTileImageList.Images.SetKeyName(6, "Tasks32.bmp");
			// 
			// PrimaryNavBar
			// 
			this.AccessibleName = "primary navigation bar";
			this.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
			this.Controls.Add(this.tilesPanel);
			this.Controls.Add(this.scrollButtonsPanel);
			this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "PrimaryNavBar";
			this.Size = new System.Drawing.Size(90, 400);
			this.Load += new System.EventHandler(this.OnPrimaryNavBar_Load);
			this.DockChanged += new System.EventHandler(this.PrimaryNavBar_DockChanged);
			this.SizeChanged += new System.EventHandler(this.PrimaryNavBar_SizeChanged);
			this.scrollButtonsPanel.ResumeLayout(false);
			this.tilesPanel.ResumeLayout(false);
			this.tilesPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.watermark)).EndInit();
			this.ResumeLayout(false);
		}

		#region TileSelection
		private enum ScrollDirection
		{
			Up = 0,
			Down = 1
		}

		/// <summary>
		/// enum to recognize standard tiles
		/// </summary>
		public enum StandardTileType
		{
			/// <summary>
			/// Order must match the image list order used by CreateStandardTile.
			/// </summary>
			Assets,
			Home,
			Monitors,
			Policies,
			Reports,
			Scans,
			Tasks,
		}
		#endregion
	}

	#region Event Delegates and Arguments
	/// <summary>
	/// Event delegate for event fired when tile's checked state changes.
	/// </summary>
	public delegate void TileCheckedChangedHandler(object sender, TileEventArgs e);

	/// <summary>
	/// Passes along information on navbar tile generated events like
	/// selction of another tile.
	/// </summary>
	public class TileEventArgs
	{
		/// <summary>
		/// The tile whose checked state changed; the event fires for tiles being unchecked as well
		/// as checked.
		/// </summary>
		public readonly Tile Tile;

		/// <summary>		
		/// Create an TileEventArgs
		/// </summary>
		/// <param name="t">the current tile which is checked/selected</param>
		internal TileEventArgs(Tile t)
		{
			this.Tile = t;
		}
	}
	#endregion

	#region Designer
	/// <summary>
	/// Hides appearance and sizing properties that the control takes from the theme or fixes
	/// itself.
	/// </summary>
	internal class PrimaryNavBarDesigner : System.Windows.Forms.Design.ControlDesigner
	{
		protected override void PostFilterProperties(System.Collections.IDictionary properties)
		{
			properties.Remove("BackColor");
			properties.Remove("Font");
			properties.Remove("BackgroundImage");
			properties.Remove("BackgroundImageLayout");
			properties.Remove("BorderStyle");
			properties.Remove("ForeColor");
			properties.Remove("AutoSize");
			properties.Remove("AutoRelocate");
			properties.Remove("AutoScroll");
			properties.Remove("AutoScrollMargin");
			properties.Remove("AutoScrollMinSize");
			properties.Remove("MaximumSize");
			properties.Remove("MinimumSize");
		}
	}
	#endregion
}
