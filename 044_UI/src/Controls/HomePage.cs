/*
 * Builds a Windows Forms user control that arranges up to six HomePagePane controls on a themed
 * background in one of five grid arrangements, picked by PaneLayout. Callers place panes with
 * AddPane and then call InitializeHomePage, which dispatches to one Layout method. That method
 * creates a default pane for each needed slot still empty, wraps each pane in a padded panel, and
 * sizes the panel from the pane's own size plus gutters, scaled by AccessibleScale. It nests those
 * panels in TableLayoutPanels whose percentage columns and rows follow the computed widths and
 * heights, and stores the summed size, which InitializeHomePage copies to AutoScrollMinSize.
 * UpdateValues forwards a refresh to every pane held in a slot.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Security.Permissions;

#endregion

namespace UI.Controls
{
	/// <summary>
	/// The pane fields outlive each rebuild, because the Layout methods create a pane only when its
	/// slot is null, while every panel and table field is replaced with a new instance on each
	/// Layout call. The fields therefore always refer to the panels of the most recent build only.
	/// </summary>
	public class HomePage : UserControl
	{
		#region Declarations

		/// <summary>
		/// Occupies Column 1, Row 0
		/// </summary>
		private System.Windows.Forms.Panel pnlRightBase;

		/// <summary>
		/// Occupies Column 0, Row 0
		/// </summary>
		private System.Windows.Forms.Panel pnlLeftBase;

		/// <summary>
		/// Occupies Column 0, Row 0
		/// </summary>
		private System.Windows.Forms.Panel pnlTopBase;

		/// <summary>
		/// Occupies Column 0, Row 0
		/// </summary>
		private System.Windows.Forms.Panel pnlTopLeft;

		/// <summary>
		/// Occupies Column 1. Row 0
		/// </summary>
		private System.Windows.Forms.Panel pnlTopCenter;

		/// <summary>
		/// Occupies Column 2, Row 0
		/// </summary>
		private System.Windows.Forms.Panel pnlTopRight;

		/// <summary>
		/// Occupies Column 0, Row 1
		/// </summary>
		private System.Windows.Forms.Panel pnlBottomLeft;

		/// <summary>
		/// Occupies Column 1, Row 1
		/// </summary>
		private System.Windows.Forms.Panel pnlBottomCenter;

		/// <summary>
		/// Occupies Column 2, Row 1
		/// </summary>
		private System.Windows.Forms.Panel pnlBottomRight;

		/// <summary>
		/// Occupies Column 0, Row 0 in the HomePage
		/// </summary>
		private HomePagePane paneTopLeft;

		/// <summary>
		/// Occupies Column 1, Row 0 in the HomePage
		/// </summary>
		private HomePagePane paneTopCenter;

		/// <summary>
		/// Occupies Column 2, Row 0 in the HomePage
		/// </summary>
		private HomePagePane paneTopRight;

		/// <summary>
		/// Occupies Column 0, Row 1 in the HomePage
		/// </summary>
		private HomePagePane paneBottomLeft;

		/// <summary>
		/// Occupies Column 1, Row 1 in the HomePage
		/// </summary>
		private HomePagePane paneBottomCenter;

		/// <summary>
		/// Occupies Column 2, Row 1 in the HomePage
		/// </summary>
		private HomePagePane paneBottomRight;

		/// <summary>
		/// The panel that contains the panes
		/// </summary>
		private System.Windows.Forms.Panel pnlBase;

		/// <summary>
		/// Holds two cells, one for pnlRightBase and one for pnlLeftBase
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel pnlTableLayoutBase;

		/// <summary>
		/// Holds the TopBase and the BottomLeft, with BottomCenter to the right of BottomLeft
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel pnlTableLayoutLeftBase;

		/// <summary>
		/// Holds BottomLeft and BottomCenter
		/// </summary>
		private System.Windows.Forms.TableLayoutPanel pnlTableLayoutLeftBottom;

		/// <summary>
		/// Determines how many panes are displayed in the HomePage
		/// </summary>
		private PaneLayoutStyle paneLayout;

		/// <summary>
		/// The recommended size of the HomePage with the current PaneLayout
		/// </summary>
		private Size recommendedSize;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion

		#region Constructors

		/// <summary>
		/// No child controls are created here; the control stays empty until InitializeHomePage
		/// runs, either from the caller or from the PaneLayout setter in design mode.
		/// </summary>
		public HomePage()
		{
			// AutoScroll must be on, or the AutoScrollMinSize that InitializeHomePage sets from
			// RecommendedSize would never produce scroll bars when the control is smaller than the
			// layout needs.
			AutoScroll = true;
			Name = "HomePage";
			// The control's own background shows through the gutters around each pane panel, so it
			// uses the same theme colour as those panels.
			BackColor = Themes.Enterprise.HomePage.BackColor;
			// TwoCol3Pane is the default, so InitializeHomePage builds the three-pane, two-column
			// arrangement unless PaneLayout is changed first.
			paneLayout = PaneLayoutStyle.TwoCol3Pane;
			// RecommendedSize reads as 0 by 0 until a Layout method has run, so AutoScrollMinSize
			// stays zero if it is read before a build.
			recommendedSize = new System.Drawing.Size(0,0);
		}

		#endregion

		#region Properties - Public Getters/Setters

		/// <summary>
		/// Determines how many panes are displayed in the HomePage
		/// </summary>
		[Description("Determines the number of HomePagePanes to display, and the layout of the panes")]
		[Category("HomePage")]
		public PaneLayoutStyle PaneLayout
		{
			// InitializeHomePage switches on this value, so the layout it builds is whatever was
			// stored last.
			get
			{
				return paneLayout;
			}
			// Outside design mode the setter only stores the value and does not rebuild; the
			// caller has to call InitializeHomePage to see the new arrangement.
			set
			{
				paneLayout = value;
				// In the designer the control is rebuilt at once. Controls.Clear removes the
				// previous pnlBase so that the new one is not added beside it, and ClientSize is
				// reset before the new layout computes its size.
				if(DesignMode)
				{
					// Clear the controls
					Controls.Clear();
					// Clear the ClientSize
					ClientSize = new Size(0,0);
					// Initialize based on the PaneLayout
					InitializeHomePage();
					// Get everything nice
					Refresh();
				}
			}
		}

		/// <summary>
		/// The recommended size of the HomePage with the current PaneLayout
		/// </summary>
		[Description("The recommended size of the HomePage")]
		[Category("HomePage")]
		public System.Drawing.Size RecommendedSize
		{
			// This property is read-only; only the Layout methods write the backing field, each at
			// the end of its build, so the value describes the last layout built, not necessarily
			// the current PaneLayout.
			get
			{
				return recommendedSize;
			}
		}

		#endregion

		#region Methods - Private Non-Static

		/// <summary>
		/// Stores the pane in the field for the given slot and replaces any pane already there.
		/// Layout methods read these fields while building, so a pane must be added before
		/// InitializeHomePage to be shown; one added later is only stored until the next rebuild.
		/// </summary>
		public void AddPane(HomePagePane pane, PaneLocation location)
		{
			// A null pane throws before any field is touched, so a failed call leaves every slot
			// as it was.
			if(pane != null)
			{
				// A slot the current layout does not use is still stored; for example, TopCenter
				// under TwoCol3Pane is never placed in a panel, but UpdateValues still calls it.
				switch(location)
				{
					case PaneLocation.BottomCenter:
						paneBottomCenter = pane;
						break;
					case PaneLocation.BottomLeft:
						paneBottomLeft = pane;
						break;
					case PaneLocation.BottomRight:
						paneBottomRight = pane;
						break;
					case PaneLocation.TopCenter:
						paneTopCenter = pane;
						break;
					case PaneLocation.TopLeft:
						paneTopLeft = pane;
						break;
					case PaneLocation.TopRight:
						paneTopRight = pane;
						break;
					// A value outside the six named locations, such as an integer cast to
					// PaneLocation, matches no case and is ignored without error.
					default:
						break;
				}
			}
			else
				throw(new ArgumentNullException());
		}

		/// <summary>
		/// Calls UpdateValues on each non-null slot in the order top left, top center, top right,
		/// bottom left, bottom center, bottom right. This includes panes stored for slots the
		/// current layout does not show, as well as default panes the Layout methods created.
		/// </summary>
		public void UpdateValues()
		{
			// Each null check matters: before any build and with no AddPane calls, all six slots
			// are null and the method does nothing.
			if(paneTopLeft != null)
				paneTopLeft.UpdateValues ();
			if(paneTopCenter != null)
				paneTopCenter.UpdateValues ();
			if(paneTopRight != null)
				paneTopRight.UpdateValues ();
			if(paneBottomLeft != null)
				paneBottomLeft.UpdateValues ();
			if(paneBottomCenter != null)
				paneBottomCenter.UpdateValues ();
			if(paneBottomRight != null)
				paneBottomRight.UpdateValues ();
		}

		/// <summary>
		/// Builds the control's child hierarchy for the current PaneLayout and then makes the
		/// control scroll when it is smaller than that layout needs. Each call adds a new pnlBase
		/// to Controls, so outside the PaneLayout setter's design-mode path the caller clears
		/// Controls before calling this again.
		/// </summary>
		public void InitializeHomePage()
		{
			// A PaneLayout value outside the five members matches no case, so nothing is built and
			// recommendedSize keeps its previous value.
			switch(PaneLayout)
			{
				case PaneLayoutStyle.TwoCol3Pane:
					Layout2Col3Pane();
					break;
				case PaneLayoutStyle.TwoCol4Pane:
					Layout2Col4Pane();
					break;
				case PaneLayoutStyle.ThreeCol4Pane:
					Layout3Col4Pane();
					break;
				case PaneLayoutStyle.ThreeCol5Pane:
					Layout3Col5Pane();
					break;
				case PaneLayoutStyle.ThreeCol6Pane:
					Layout3Col6Pane();
					break;
			}
			// This must come after the switch, because the Layout method just called is what sets
			// recommendedSize; for example, a 430 by 330 recommended size makes scroll bars appear
			// whenever the client area is smaller than 430 by 330.
			AutoScrollMinSize = RecommendedSize;
		}

		/// <summary>
		/// Left column holds one pane, TopLeft; right column stacks TopRight above BottomRight.
		/// Sizes are derived in pixels from each pane and then turned into column percentages.
		/// Example, with gutter 10 and scale 1 and every pane 200 by 150: TopLeft panel 215 by 160,
		/// TopRight and BottomRight panels 215 by 165 each, right base 215 by 330, left base 215 by
		/// 160, columns 50 and 50 percent, recommended size 430 by 330.
		/// </summary>
		private void Layout2Col3Pane()
		{
			// Create the new objects
			this.pnlBase = new System.Windows.Forms.Panel();
			// Every panel and table is created new on each call, so settings from an earlier build
			// never carry over; only the panes are reused.
			this.pnlTableLayoutBase = new System.Windows.Forms.TableLayoutPanel();
			this.pnlRightBase = new System.Windows.Forms.Panel();
			this.pnlLeftBase = new System.Windows.Forms.Panel();
			this.pnlTopLeft = new System.Windows.Forms.Panel();
			this.pnlBottomRight = new System.Windows.Forms.Panel();
			this.pnlTopRight = new System.Windows.Forms.Panel();
			// Add the panes if they have not been initialized already by the user
			if(paneTopLeft == null)
				paneTopLeft = new HomePagePane();
			// Only the three slots this layout shows get default panes; TopCenter, BottomLeft and
			// BottomCenter are left as they are.
			if(paneTopRight == null)
				paneTopRight = new HomePagePane();
			if(paneBottomRight == null)
				paneBottomRight = new HomePagePane();

			// Layout is suspended on every container and on the control itself while docking,
			// padding and sizes are set, so no layout pass runs on a half-built tree; each call is
			// matched by a ResumeLayout at the end of the method.
			this.pnlBase.SuspendLayout();
			this.pnlTableLayoutBase.SuspendLayout();

			this.pnlRightBase.SuspendLayout();
			this.pnlLeftBase.SuspendLayout();
			this.pnlTopLeft.SuspendLayout();
			this.pnlBottomRight.SuspendLayout();
			this.pnlTopRight.SuspendLayout();
			this.SuspendLayout();

			// TopRight is docked Fill and BottomRight is docked Bottom with its own computed
			// height, so BottomRight keeps its height and TopRight takes whatever height remains
			// in the right column.
			this.pnlRightBase.Controls.Add(this.pnlTopRight);
			this.pnlRightBase.Controls.Add(this.pnlBottomRight);
			this.pnlRightBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRightBase.Margin = new System.Windows.Forms.Padding(0);

			// The left column holds a single panel, so pnlLeftBase adds no table of its own here.
			this.pnlLeftBase.Controls.Add(this.pnlTopLeft);
			this.pnlLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeftBase.Margin = new System.Windows.Forms.Padding(0);

			// The gutter is full width on the outer edges and half width on the edge facing the
			// right column. TopRight's half gutter on its left side adds to this one to make one
			// full gutter between the columns.
			this.pnlTopLeft.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlTopLeft.Controls.Add(this.paneTopLeft);
			this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopLeft.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopLeft.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth;
			// DockPadding.Left has just been set to GutterWidth, so this is GutterWidth / 2, the
			// same inner half gutter used in the other layouts.
			this.pnlTopLeft.DockPadding.Right = this.pnlTopLeft.DockPadding.Left / 2;
			this.pnlTopLeft.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopLeft.Margin = new System.Windows.Forms.Padding(0);

			// Docking the pane Fill lets the panel's padding define the gutter, while the pane
			// stretches over whatever space the table cell gives the panel.
			this.paneTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopLeft.Margin = new System.Windows.Forms.Padding(0);

			this.pnlBottomRight.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlBottomRight.Controls.Add(this.paneBottomRight);
			// Bottom docking, rather than Fill, is what lets the height computed below hold inside
			// pnlRightBase.
			this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Bottom;
			// Outer edges (bottom, right) take the full gutter; the edges facing TopRight above
			// and the left column take half, so adjacent halves add up to one gutter.
			this.pnlBottomRight.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomRight.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomRight.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Margin = new System.Windows.Forms.Padding(0);

			this.pnlTopRight.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlTopRight.Controls.Add(this.paneTopRight);
			this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
			// Half gutter at the bottom faces BottomRight's half gutter at its top, making one
			// full gutter between the two right-hand panes.
			this.pnlTopRight.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopRight.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopRight.Margin = new System.Windows.Forms.Padding(0);

			this.paneTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopRight.Margin = new System.Windows.Forms.Padding(0);

			this.paneBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneBottomRight.Margin = new System.Windows.Forms.Padding(0);

			// Each axis adds one full outer gutter plus one half inner gutter to the pane's size,
			// and the result is then scaled. With pane 200 by 150 and gutter 10: 150 + 10 + 5 =
			// 165 and 200 + 10 + 5 = 215. Integer division drops odd remainders: gutter 7 gives 7
			// + 3.
			this.pnlBottomRight.Height = paneBottomRight.Height + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Width = paneBottomRight.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			// The cast truncates after scaling; for example, with scale 1.25 a width of 215
			// becomes 268.75 and is stored as 268.
			this.pnlBottomRight.Height = (int)(this.pnlBottomRight.Height * Themes.Enterprise.AccessibleScale);
			this.pnlBottomRight.Width = (int)(this.pnlBottomRight.Width * Themes.Enterprise.AccessibleScale);

			this.pnlTopRight.Height = paneTopRight.Height + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.Width = paneTopRight.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.Height = (int)(this.pnlTopRight.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopRight.Width = (int)(this.pnlTopRight.Width * Themes.Enterprise.AccessibleScale);

			// The right column is as wide as its wider panel and, because the two panels are
			// stacked, as tall as their sum; with the example sizes this gives 215 by 330.
			pnlRightBase.Width = Math.Max(pnlTopRight.Width, pnlBottomRight.Width);
			pnlRightBase.Height = pnlTopRight.Height + pnlBottomRight.Height;

			// TopLeft's height adds a single gutter; with pane height 150 and gutter 10 that is
			// 160 before scaling.
			this.pnlTopLeft.Width = paneTopLeft.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopLeft.Height = paneTopLeft.Height + Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopLeft.Height = (int)(this.pnlTopLeft.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopLeft.Width = (int)(this.pnlTopLeft.Width * Themes.Enterprise.AccessibleScale);

			// With only one panel in the left column, the column's size is that panel's size.
			pnlLeftBase.Width = pnlTopLeft.Width;
			pnlLeftBase.Height = pnlTopLeft.Height;

			// The left column's percentage is its share of the two columns' combined width, so the
			// table splits any width in the same ratio; 215 of 430 gives 50, and 300 of 500 would
			// give 60 with 40 left for the right column.
			float leftPercent = (float) pnlLeftBase.Width / (float)(pnlLeftBase.Width + pnlRightBase.Width) * 100;
			float rightPercent = 100 - leftPercent;
			// Percent column styles mean extra width beyond the recommended size is shared in the
			// computed ratio instead of all going to one column.
			this.pnlTableLayoutBase.ColumnCount = 2;
			this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftPercent));
			this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightPercent));
			// The left base is placed in the first cell explicitly; the right base, added with no
			// cell, goes into the next free cell, which is column 1 of the single row.
			this.pnlTableLayoutBase.Controls.Add(this.pnlLeftBase, 0, 0);
			this.pnlTableLayoutBase.Controls.Add(this.pnlRightBase);
			this.pnlTableLayoutBase.Dock = System.Windows.Forms.DockStyle.Fill;
			// FixedSize keeps the table at the two columns and one row set here instead of letting
			// further additions create new cells.
			this.pnlTableLayoutBase.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.pnlTableLayoutBase.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTableLayoutBase.Name = "pnlTableLayoutBase";
			this.pnlTableLayoutBase.RowCount = 1;
			this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

			// pnlBase fills the control and carries the whole table, so this single Controls.Add
			// is what makes the layout appear on the HomePage.
			this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBase.Controls.Add(this.pnlTableLayoutBase);
			this.Controls.Add(this.pnlBase);
			Name = "HomePage";

			// Columns sit side by side and their widths add up, while the height is that of the
			// taller column: 215 + 215 by max(160, 330) gives 430 by 330 in the example.
			int width = pnlLeftBase.Width + pnlRightBase.Width;
			int height = Math.Max(pnlLeftBase.Height, pnlRightBase.Height);
			recommendedSize = new Size(width, height);
			// Resuming each suspended container lets the docking and table percentages take effect
			// in one pass now that the whole tree is built.
			this.pnlBase.ResumeLayout();
			this.pnlTableLayoutBase.ResumeLayout();
			this.pnlRightBase.ResumeLayout();
			this.pnlLeftBase.ResumeLayout();
			this.pnlTopLeft.ResumeLayout();
			this.pnlBottomRight.ResumeLayout();
			this.pnlTopRight.ResumeLayout();
			this.ResumeLayout();
		}

		/// <summary>
		/// Builds one 2 by 2 table that holds the four panels directly, without pnlLeftBase or
		/// pnlRightBase. Each column is as wide as its widest panel and each row as tall as its
		/// tallest panel, and both splits are turned into percentages.
		/// </summary>
		private void Layout2Col4Pane()
		{
			this.pnlBase = new System.Windows.Forms.Panel();
			this.pnlTableLayoutBase = new System.Windows.Forms.TableLayoutPanel();
			this.pnlTopLeft = new System.Windows.Forms.Panel();
			this.pnlBottomLeft = new System.Windows.Forms.Panel();
			this.pnlBottomRight = new System.Windows.Forms.Panel();
			this.pnlTopRight = new System.Windows.Forms.Panel();
			// Only the four slots this layout shows get default panes; TopCenter and BottomCenter
			// are left as they are.
			if(paneTopLeft == null)
				paneTopLeft = new HomePagePane();
			if(paneTopRight == null)
				paneTopRight = new HomePagePane();
			if(paneBottomLeft == null)
				paneBottomLeft = new HomePagePane();
			if(paneBottomRight == null)
				paneBottomRight = new HomePagePane();

			this.pnlBase.SuspendLayout();
			this.pnlTableLayoutBase.SuspendLayout();
			this.pnlBottomLeft.SuspendLayout();
			this.pnlTopLeft.SuspendLayout();
			this.pnlBottomRight.SuspendLayout();
			this.pnlTopRight.SuspendLayout();
			this.SuspendLayout();

			// Outer edges (bottom, left) take a full gutter; the edges facing TopLeft above and
			// BottomRight to the right take half, so neighbouring halves combine into one gutter.
			this.pnlBottomLeft.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlBottomLeft.Controls.Add(this.paneBottomLeft);
			this.pnlBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBottomLeft.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomLeft.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomLeft.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomLeft.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomLeft.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneBottomLeft.Margin = new System.Windows.Forms.Padding(0);

			this.pnlTopLeft.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlTopLeft.Controls.Add(this.paneTopLeft);
			this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			// Half gutter at the bottom because this layout has a BottomLeft panel below; in
			// Layout2Col3Pane the same panel takes a full gutter there.
			this.pnlTopLeft.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopLeft.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopLeft.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopLeft.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopLeft.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopLeft.Margin = new System.Windows.Forms.Padding(0);

			this.pnlBottomRight.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlBottomRight.Controls.Add(this.paneBottomRight);
			// Unlike the layouts that stack BottomRight inside pnlRightBase with Bottom docking,
			// here it fills its own table cell, so the row percentage sets its height.
			this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBottomRight.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomRight.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomRight.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Margin = new System.Windows.Forms.Padding(0);
			
			this.pnlTopRight.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlTopRight.Controls.Add(this.paneTopRight);
			this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopRight.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopRight.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopRight.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopRight.Margin = new System.Windows.Forms.Padding(0);

			this.paneBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneBottomRight.Margin = new System.Windows.Forms.Padding(0);

			// Same sizing as the other layouts: pane size plus one full and one half gutter per
			// axis, then truncated after scaling.
			this.pnlBottomRight.Height = paneBottomRight.Height + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Width = paneBottomRight.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Height = (int)(this.pnlBottomRight.Height * Themes.Enterprise.AccessibleScale);
			this.pnlBottomRight.Width = (int)(this.pnlBottomRight.Width * Themes.Enterprise.AccessibleScale);

			this.pnlTopRight.Height = paneTopRight.Height + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.Width = paneTopRight.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.Height = (int)(this.pnlTopRight.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopRight.Width = (int)(this.pnlTopRight.Width * Themes.Enterprise.AccessibleScale);

			// TopLeft's height adds only a half gutter, while TopRight and BottomLeft add one and
			// a half gutters, so with equal panes the top row's height comes from TopRight.
			this.pnlTopLeft.Width = paneTopLeft.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopLeft.Height = paneTopLeft.Height + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopLeft.Height = (int)(this.pnlTopLeft.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopLeft.Width = (int)(this.pnlTopLeft.Width * Themes.Enterprise.AccessibleScale);

			this.pnlBottomLeft.Width = paneBottomLeft.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomLeft.Height = paneBottomLeft.Height + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomLeft.Height = (int)(this.pnlBottomLeft.Height * Themes.Enterprise.AccessibleScale);
			this.pnlBottomLeft.Width = (int)(this.pnlBottomLeft.Width * Themes.Enterprise.AccessibleScale);

			// Despite their names, leftPercent and rightPercent hold pixel widths here: each is
			// the widest panel in its column. hLeftPercent is the actual percentage; widths 215
			// and 215 give 50.
			float leftPercent = Math.Max(pnlTopLeft.Width, pnlBottomLeft.Width);
			float rightPercent = Math.Max(pnlTopRight.Width, pnlBottomRight.Width);
			float hLeftPercent = leftPercent / (leftPercent + rightPercent) * 100;
			float hRightPercent = 100 - hLeftPercent;

			// The same pattern for rows: topPercent and bottomPercent are the tallest panel
			// heights per row in pixels. With 160 and 165 the top row gets 160 / 325 * 100, about
			// 49.2 percent.
			float topPercent = Math.Max(pnlTopLeft.Height, pnlTopRight.Height);
			float bottomPercent = Math.Max(pnlBottomLeft.Height, pnlBottomRight.Height);
			float vTopPercent = topPercent / (topPercent + bottomPercent) * 100;
			float vBottomPercent = 100 - vTopPercent;
			
			this.pnlTableLayoutBase.ColumnCount = 2;
			this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, hLeftPercent));
			this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, hRightPercent));
			// The first three panels are given explicit cells; BottomRight, added without one,
			// lands in the only cell left, column 1, row 1.
			this.pnlTableLayoutBase.Controls.Add(this.pnlTopLeft, 0, 0);
			this.pnlTableLayoutBase.Controls.Add(this.pnlTopRight, 1, 0);
			this.pnlTableLayoutBase.Controls.Add(this.pnlBottomLeft, 0, 1);
			this.pnlTableLayoutBase.Controls.Add(this.pnlBottomRight);
			this.pnlTableLayoutBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTableLayoutBase.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.pnlTableLayoutBase.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTableLayoutBase.Name = "pnlTableLayoutBase";
			this.pnlTableLayoutBase.RowCount = 2;
			this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, vTopPercent));
			this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, vBottomPercent));

			this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBase.Controls.Add(this.pnlTableLayoutBase);
			this.Controls.Add(this.pnlBase);
			Name = "HomePage";

			// The recommended size is the sum of the column maxima by the sum of the row maxima.
			// These floats were whole pixel counts from Math.Max over integers, so the casts lose
			// nothing.
			int width = (int) leftPercent + (int) rightPercent;
			int height = (int) topPercent + (int) bottomPercent;
			recommendedSize = new Size(width, height);
			this.pnlBase.ResumeLayout();
			this.pnlTableLayoutBase.ResumeLayout();
			this.pnlTopLeft.ResumeLayout();
			this.pnlBottomLeft.ResumeLayout();
			this.pnlBottomRight.ResumeLayout();
			this.pnlTopRight.ResumeLayout();
			this.ResumeLayout();
		}

		/// <summary>
		/// The left part puts TopLeft and TopCenter side by side in pnlTableLayoutLeftBase inside
		/// pnlLeftBase, and the right column stacks TopRight above BottomRight as in
		/// Layout2Col3Pane. An inner split within the left part and an outer split between left and
		/// right are each computed as percentages.
		/// </summary>
		private void Layout3Col4Pane()
		{
			// Create the new objects
			this.pnlBase = new System.Windows.Forms.Panel();
			// A second table is needed here because the left part has two panels side by side,
			// while the outer table still has only two columns.
			this.pnlTableLayoutBase = new System.Windows.Forms.TableLayoutPanel();
			this.pnlTableLayoutLeftBase = new System.Windows.Forms.TableLayoutPanel();
			this.pnlRightBase = new System.Windows.Forms.Panel();
			this.pnlLeftBase = new System.Windows.Forms.Panel();
			this.pnlTopLeft = new System.Windows.Forms.Panel();
			this.pnlTopCenter = new System.Windows.Forms.Panel();
			this.pnlBottomRight = new System.Windows.Forms.Panel();
			this.pnlTopRight = new System.Windows.Forms.Panel();
			// Create the new objects if they haven't been created by the user
			if(paneTopLeft == null)
				paneTopLeft = new HomePagePane();
			// BottomLeft and BottomCenter are not used by this layout, so they get no default
			// panes.
			if(paneTopCenter == null)
				paneTopCenter = new HomePagePane();
			if(paneTopRight == null)
				paneTopRight = new HomePagePane();
			if(paneBottomRight == null)
				paneBottomRight = new HomePagePane();

			this.pnlBase.SuspendLayout();
			this.pnlTableLayoutBase.SuspendLayout();
			this.pnlTableLayoutLeftBase.SuspendLayout();

			this.pnlRightBase.SuspendLayout();
			this.pnlLeftBase.SuspendLayout();
			this.pnlTopLeft.SuspendLayout();
			this.pnlTopCenter.SuspendLayout();
			this.pnlBottomRight.SuspendLayout();
			this.pnlTopRight.SuspendLayout();
			this.SuspendLayout();
			// pnlRightBase
			this.pnlRightBase.Controls.Add(this.pnlTopRight);
			// As in the other layouts, BottomRight keeps its computed height through Bottom
			// docking and TopRight fills the rest of the right column.
			this.pnlRightBase.Controls.Add(this.pnlBottomRight);
			this.pnlRightBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRightBase.Margin = new System.Windows.Forms.Padding(0);
			// pnlLeftBase
			this.pnlLeftBase.Controls.Add(this.pnlTableLayoutLeftBase);
			this.pnlLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeftBase.Margin = new System.Windows.Forms.Padding(0);
			
			// pnlTopLeft
			this.pnlTopLeft.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlTopLeft.Controls.Add(this.paneTopLeft);
			this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			// TopLeft spans the full height of the left part, so it takes full gutters at top and
			// bottom and a half gutter toward TopCenter.
			this.pnlTopLeft.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopLeft.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopLeft.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopLeft.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopLeft.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopLeft.Margin = new System.Windows.Forms.Padding(0);
			
			// TopCenter sits between two columns, so it takes half gutters on both sides and full
			// ones top and bottom.
			this.pnlTopCenter.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlTopCenter.Controls.Add(this.paneTopCenter);
			this.pnlTopCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopCenter.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopCenter.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopCenter.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopCenter.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopCenter.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneTopCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopCenter.Margin = new System.Windows.Forms.Padding(0);
			
			this.pnlBottomRight.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlBottomRight.Controls.Add(this.paneBottomRight);
			this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomRight.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomRight.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomRight.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Margin = new System.Windows.Forms.Padding(0);
			
			this.pnlTopRight.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlTopRight.Controls.Add(this.paneTopRight);
			this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopRight.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopRight.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopRight.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopRight.Margin = new System.Windows.Forms.Padding(0);

			this.paneBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneBottomRight.Margin = new System.Windows.Forms.Padding(0);

			this.pnlBottomRight.Height = paneBottomRight.Height + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Width = paneBottomRight.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Height = (int)(this.pnlBottomRight.Height * Themes.Enterprise.AccessibleScale);
			this.pnlBottomRight.Width = (int)(this.pnlBottomRight.Width * Themes.Enterprise.AccessibleScale);

			this.pnlTopRight.Height = paneTopRight.Height + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.Width = paneTopRight.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.Height = (int)(this.pnlTopRight.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopRight.Width = (int)(this.pnlTopRight.Width * Themes.Enterprise.AccessibleScale);

			pnlRightBase.Width = Math.Max(pnlTopRight.Width, pnlBottomRight.Width);
			pnlRightBase.Height = pnlTopRight.Height + pnlBottomRight.Height;

			this.pnlTopLeft.Width = paneTopLeft.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopLeft.Height = paneTopLeft.Height + Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopLeft.Height = (int)(this.pnlTopLeft.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopLeft.Width = (int)(this.pnlTopLeft.Width * Themes.Enterprise.AccessibleScale);
			// A centre panel's width adds only one gutter in total, two halves; with pane width
			// 200 and gutter 10 that is 210.
			this.pnlTopCenter.Width = paneTopCenter.Width + Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopCenter.Height = paneTopCenter.Height + Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopCenter.Height = (int)(this.pnlTopCenter.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopCenter.Width = (int)(this.pnlTopCenter.Width * Themes.Enterprise.AccessibleScale);
			
			// The two top panels sit side by side, so their widths add while the height is that of
			// the taller one; 215 + 210 gives 425 in the running example.
			pnlLeftBase.Width = pnlTopLeft.Width + pnlTopCenter.Width;
			pnlLeftBase.Height = Math.Max(pnlTopLeft.Height, pnlTopCenter.Height);

			// The inner split is TopLeft's share of the left part's width; 215 of 425 gives about
			// 50.6 percent, leaving about 49.4 for TopCenter.
			float leftPercent = (float) pnlTopLeft.Width / (float)(pnlTopLeft.Width + pnlTopCenter.Width) * 100;
			float rightPercent = 100 - leftPercent;
			this.pnlTableLayoutLeftBase.ColumnCount = 2;
			this.pnlTableLayoutLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftPercent));
			this.pnlTableLayoutLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightPercent));
			this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTopLeft, 0, 0);
			this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTopCenter, 1, 0);
			this.pnlTableLayoutLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTableLayoutLeftBase.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTableLayoutLeftBase.Name = "tableLayoutPanelLeft";
			this.pnlTableLayoutLeftBase.RowCount = 1;
			this.pnlTableLayoutLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

			// The same variables are reused for the outer split; the inner values have already
			// been handed to the inner table's column styles, so overwriting them is harmless.
			leftPercent = (float) pnlLeftBase.Width / (float)(pnlLeftBase.Width + pnlRightBase.Width) * 100;
			rightPercent = 100 - leftPercent;
			this.pnlTableLayoutBase.ColumnCount = 2;
			this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftPercent));
			this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightPercent));
			this.pnlTableLayoutBase.Controls.Add(this.pnlLeftBase, 0, 0);
			this.pnlTableLayoutBase.Controls.Add(this.pnlRightBase);
			this.pnlTableLayoutBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTableLayoutBase.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.pnlTableLayoutBase.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTableLayoutBase.Name = "pnlTableLayoutBase";
			this.pnlTableLayoutBase.RowCount = 1;
			this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

			this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBase.Controls.Add(this.pnlTableLayoutBase);
			this.Controls.Add(this.pnlBase);
			Name = "HomePage";

			// The recommended size adds the left part's width to the right column's width and
			// takes the taller of the two as the height.
			int width = pnlLeftBase.Width + pnlRightBase.Width;
			int height = Math.Max(pnlLeftBase.Height, pnlRightBase.Height);
			recommendedSize = new Size(width, height);
			this.pnlBase.ResumeLayout();
			this.pnlTableLayoutBase.ResumeLayout();
			this.pnlTableLayoutLeftBase.ResumeLayout();
			this.pnlRightBase.ResumeLayout();
			this.pnlLeftBase.ResumeLayout();
			this.pnlTopLeft.ResumeLayout();
			this.pnlTopCenter.ResumeLayout();
			this.pnlBottomRight.ResumeLayout();
			this.pnlTopRight.ResumeLayout();
			this.ResumeLayout();
		}

		/// <summary>
		/// The left part stacks pnlTopBase, which hosts paneTopLeft, above a nested table holding
		/// BottomLeft and BottomCenter side by side. The right column stacks TopRight above
		/// BottomRight. TopCenter is not used, so a pane stored there is never shown.
		/// </summary>
		private void Layout3Col5Pane()
		{
			// Create the new objects
			this.pnlBase = new System.Windows.Forms.Panel();
			this.pnlTableLayoutBase = new System.Windows.Forms.TableLayoutPanel();
			this.pnlTableLayoutLeftBase = new System.Windows.Forms.TableLayoutPanel();
			// This extra table holds the bottom pair of the left part; it is itself placed in row
			// 1 of pnlTableLayoutLeftBase.
			this.pnlTableLayoutLeftBottom = new System.Windows.Forms.TableLayoutPanel();
			this.pnlRightBase = new System.Windows.Forms.Panel();
			this.pnlLeftBase = new System.Windows.Forms.Panel();
			this.pnlTopBase = new System.Windows.Forms.Panel();
			this.pnlBottomLeft = new System.Windows.Forms.Panel();
			this.pnlBottomCenter = new System.Windows.Forms.Panel();
			this.pnlBottomRight = new System.Windows.Forms.Panel();
			this.pnlTopRight = new System.Windows.Forms.Panel();
			// Create the new panes if they haven't been created by the user
			if(paneTopLeft == null)
				paneTopLeft = new HomePagePane();
			if(paneTopRight == null)
				paneTopRight = new HomePagePane();
			if(paneBottomLeft == null)
				paneBottomLeft = new HomePagePane();
			if(paneBottomCenter == null)
				paneBottomCenter = new HomePagePane();
			if(paneBottomRight == null)
				paneBottomRight = new HomePagePane();

			this.pnlBase.SuspendLayout();
			this.pnlTableLayoutBase.SuspendLayout();
			this.pnlTableLayoutLeftBase.SuspendLayout();
			this.pnlTableLayoutLeftBottom.SuspendLayout();
			this.pnlRightBase.SuspendLayout();
			this.pnlLeftBase.SuspendLayout();
			this.pnlBottomLeft.SuspendLayout();
			this.pnlBottomCenter.SuspendLayout();
			this.pnlTopBase.SuspendLayout();
			this.pnlBottomRight.SuspendLayout();
			this.pnlTopRight.SuspendLayout();
			this.SuspendLayout();
			// pnlRightBase
			this.pnlRightBase.Controls.Add(this.pnlTopRight);
			this.pnlRightBase.Controls.Add(this.pnlBottomRight);
			this.pnlRightBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRightBase.Margin = new System.Windows.Forms.Padding(0);
			// pnlLeftBase
			this.pnlLeftBase.Controls.Add(this.pnlTableLayoutLeftBase);
			this.pnlLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeftBase.Margin = new System.Windows.Forms.Padding(0);
			// pnlBottomLeft
			this.pnlBottomLeft.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlBottomLeft.Controls.Add(this.paneBottomLeft);
			this.pnlBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBottomLeft.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomLeft.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomLeft.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomLeft.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomLeft.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneBottomLeft.Margin = new System.Windows.Forms.Padding(0);
			
			this.pnlBottomCenter.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlBottomCenter.Controls.Add(this.paneBottomCenter);
			this.pnlBottomCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBottomCenter.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomCenter.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomCenter.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomCenter.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomCenter.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneBottomCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneBottomCenter.Margin = new System.Windows.Forms.Padding(0);
			
			this.pnlTopBase.BackColor = Themes.Enterprise.HomePage.BackColor;
			// pnlTopBase, not pnlTopLeft, hosts paneTopLeft in this layout, so pnlTopLeft stays
			// unused here.
			this.pnlTopBase.Controls.Add(this.paneTopLeft);
			this.pnlTopBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopBase.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopBase.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopBase.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopBase.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopBase.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopLeft.Margin = new System.Windows.Forms.Padding(0);

			this.pnlBottomRight.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlBottomRight.Controls.Add(this.paneBottomRight);
			this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomRight.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomRight.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomRight.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Margin = new System.Windows.Forms.Padding(0);
			
			this.pnlTopRight.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlTopRight.Controls.Add(this.paneTopRight);
			this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopRight.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopRight.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopRight.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopRight.Margin = new System.Windows.Forms.Padding(0);

			this.paneBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneBottomRight.Margin = new System.Windows.Forms.Padding(0);

			this.pnlBottomRight.Height = paneBottomRight.Height + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Width = paneBottomRight.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Height = (int)(this.pnlBottomRight.Height * Themes.Enterprise.AccessibleScale);
			this.pnlBottomRight.Width = (int)(this.pnlBottomRight.Width * Themes.Enterprise.AccessibleScale);

			this.pnlTopRight.Height = paneTopRight.Height + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.Width = paneTopRight.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.Height = (int)(this.pnlTopRight.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopRight.Width = (int)(this.pnlTopRight.Width * Themes.Enterprise.AccessibleScale);

			pnlRightBase.Width = Math.Max(pnlTopRight.Width, pnlBottomRight.Width);
			pnlRightBase.Height = pnlTopRight.Height + pnlBottomRight.Height;

			// pnlTopBase's width comes from paneTopLeft alone, even though it sits above two
			// panels; pnlLeftBase below takes the larger of the two widths.
			this.pnlTopBase.Width = paneTopLeft.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopBase.Height = paneTopLeft.Height + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopBase.Height = (int)(this.pnlTopBase.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopBase.Width = (int)(this.pnlTopBase.Width * Themes.Enterprise.AccessibleScale);

			this.pnlBottomLeft.Width = paneBottomLeft.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomLeft.Height = paneBottomLeft.Height + Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomLeft.Height = (int)(this.pnlBottomLeft.Height * Themes.Enterprise.AccessibleScale);
			this.pnlBottomLeft.Width = (int)(this.pnlBottomLeft.Width * Themes.Enterprise.AccessibleScale);
			// BottomCenter's width adds one gutter, two halves, like the other centre panels.
			this.pnlBottomCenter.Width = paneBottomCenter.Width + Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomCenter.Height = paneBottomCenter.Height + Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomCenter.Height = (int)(this.pnlBottomCenter.Height * Themes.Enterprise.AccessibleScale);
			this.pnlBottomCenter.Width = (int)(this.pnlBottomCenter.Width * Themes.Enterprise.AccessibleScale);
			
			// The left part must fit both the top panel and the bottom pair, so its width is the
			// larger of the two and its height is the top height plus the taller bottom panel.
			// With a 215 by 155 top, a 215 by 160 left and a 210 by 160 centre, that is 425 by
			// 315.
			pnlLeftBase.Width = Math.Max(pnlTopBase.Width, pnlBottomLeft.Width + pnlBottomCenter.Width);
			pnlLeftBase.Height = pnlTopBase.Height + Math.Max(pnlBottomLeft.Height, pnlBottomCenter.Height);

			// This split only divides the bottom pair; pnlTopBase spans the whole width of the
			// left part.
			float leftPercent = (float) pnlBottomLeft.Width / (float)(pnlBottomLeft.Width + pnlBottomCenter.Width) * 100;
			float rightPercent = 100 - leftPercent;
			this.pnlTableLayoutLeftBottom.ColumnCount = 2;
			this.pnlTableLayoutLeftBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftPercent));
			this.pnlTableLayoutLeftBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightPercent));
			this.pnlTableLayoutLeftBottom.Controls.Add(this.pnlBottomLeft, 0, 0);
			this.pnlTableLayoutLeftBottom.Controls.Add(this.pnlBottomCenter, 1, 0);
			this.pnlTableLayoutLeftBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTableLayoutLeftBottom.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTableLayoutLeftBottom.Name = "pnlTableLayoutLeftBottom";
			this.pnlTableLayoutLeftBottom.RowCount = 1;
			this.pnlTableLayoutLeftBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

			// A single column, because pnlTopBase and the bottom table each span the full width of
			// the left part.
			this.pnlTableLayoutLeftBase.ColumnCount = 1;
			this.pnlTableLayoutLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTopBase, 0, 0);
			this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTableLayoutLeftBottom, 0, 1);
			this.pnlTableLayoutLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTableLayoutLeftBase.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTableLayoutLeftBase.Name = "pnlTableLayoutLeftBase";
			this.pnlTableLayoutLeftBase.RowCount = 2;
			// The rows are fixed at 50 and 50 percent and do not follow the computed heights, so
			// unequal panel heights still get equal halves of the available height.
			this.pnlTableLayoutLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this.pnlTableLayoutLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));

			// The outer split is the left part's share of the total width, with pnlLeftBase
			// widened to fit either the top panel or the bottom pair.
			leftPercent = (float) pnlLeftBase.Width / (float)(pnlLeftBase.Width + pnlRightBase.Width) * 100;
			rightPercent = 100 - leftPercent;
			this.pnlTableLayoutBase.ColumnCount = 2;
			this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftPercent));
			this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightPercent));
			this.pnlTableLayoutBase.Controls.Add(this.pnlLeftBase, 0, 0);
			this.pnlTableLayoutBase.Controls.Add(this.pnlRightBase);
			this.pnlTableLayoutBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTableLayoutBase.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.pnlTableLayoutBase.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTableLayoutBase.Name = "pnlTableLayoutBase";
			this.pnlTableLayoutBase.RowCount = 1;
			this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));

			this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBase.Controls.Add(this.pnlTableLayoutBase);
			this.Controls.Add(this.pnlBase);
			Name = "HomePage";

			// The recommended size adds the left part's width to the right column's width; its
			// height is the larger of the left part's height and the right column's stacked
			// height.
			int width = pnlLeftBase.Width + pnlRightBase.Width;
			int height = Math.Max(pnlLeftBase.Height, pnlRightBase.Height);
			recommendedSize = new Size(width, height);
			// Done
			this.pnlBase.ResumeLayout();
			this.pnlTableLayoutBase.ResumeLayout();
			this.pnlTableLayoutLeftBase.ResumeLayout();
			this.pnlTableLayoutLeftBottom.ResumeLayout();
			this.pnlRightBase.ResumeLayout();
			this.pnlLeftBase.ResumeLayout();
			this.pnlBottomCenter.ResumeLayout();
			this.pnlBottomLeft.ResumeLayout();
			this.pnlTopBase.ResumeLayout();
			this.pnlBottomRight.ResumeLayout();
			this.pnlTopRight.ResumeLayout();
			this.ResumeLayout();
		}

		/// <summary>
		/// The left part is a 2 by 2 table holding TopLeft, TopCenter, BottomLeft and BottomCenter.
		/// The right column stacks TopRight above BottomRight. All six slots are used, so each one
		/// that is empty receives a default pane.
		/// </summary>
		private void Layout3Col6Pane()
		{
			// Create the new objects
			this.pnlBase = new System.Windows.Forms.Panel();
			this.pnlTableLayoutBase = new System.Windows.Forms.TableLayoutPanel();
			this.pnlTableLayoutLeftBase = new System.Windows.Forms.TableLayoutPanel();
			this.pnlRightBase = new System.Windows.Forms.Panel();
			this.pnlLeftBase = new System.Windows.Forms.Panel();
			this.pnlTopLeft = new System.Windows.Forms.Panel();
			this.pnlTopCenter = new System.Windows.Forms.Panel();
			this.pnlBottomLeft = new System.Windows.Forms.Panel();
			this.pnlBottomCenter = new System.Windows.Forms.Panel();
			this.pnlBottomRight = new System.Windows.Forms.Panel();
			this.pnlTopRight = new System.Windows.Forms.Panel();
			// Create the new panes if they weren't created by the user
			if(paneTopLeft == null)
				paneTopLeft = new HomePagePane();
			if(paneTopCenter == null)
				paneTopCenter = new HomePagePane();
			if(paneTopRight == null)
				paneTopRight = new HomePagePane();
			if(paneBottomLeft == null)
				paneBottomLeft = new HomePagePane();
			if(paneBottomCenter == null)
				paneBottomCenter = new HomePagePane();
			if(paneBottomRight == null)
				paneBottomRight = new HomePagePane();

			this.pnlBase.SuspendLayout();
			this.pnlTableLayoutBase.SuspendLayout();
			this.pnlTableLayoutLeftBase.SuspendLayout();
			this.pnlRightBase.SuspendLayout();
			this.pnlLeftBase.SuspendLayout();
			this.pnlBottomLeft.SuspendLayout();
			this.pnlBottomCenter.SuspendLayout();
			this.pnlTopLeft.SuspendLayout();
			this.pnlTopCenter.SuspendLayout();
			this.pnlBottomRight.SuspendLayout();
			this.pnlTopRight.SuspendLayout();
			this.SuspendLayout();
			// pnlRightBase
			this.pnlRightBase.Controls.Add(this.pnlTopRight);
			this.pnlRightBase.Controls.Add(this.pnlBottomRight);
			this.pnlRightBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlRightBase.Margin = new System.Windows.Forms.Padding(0);
			// pnlLeftBase
			this.pnlLeftBase.Controls.Add(this.pnlTableLayoutLeftBase);
			this.pnlLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlLeftBase.Margin = new System.Windows.Forms.Padding(0);
			// pnlBottomLeft
			this.pnlBottomLeft.BackColor = Themes.Enterprise.HomePage.BackColor;
			// BottomLeft takes full gutters on the outer edges (left, bottom) and halves toward
			// TopLeft above and BottomCenter to the right.
			this.pnlBottomLeft.Controls.Add(this.paneBottomLeft);
			this.pnlBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBottomLeft.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomLeft.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomLeft.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomLeft.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomLeft.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneBottomLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneBottomLeft.Margin = new System.Windows.Forms.Padding(0);
			
			this.pnlBottomCenter.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlBottomCenter.Controls.Add(this.paneBottomCenter);
			this.pnlBottomCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBottomCenter.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomCenter.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomCenter.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomCenter.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomCenter.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneBottomCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneBottomCenter.Margin = new System.Windows.Forms.Padding(0);
			
			// TopLeft has a panel below it here, so its bottom gutter is a half, unlike
			// Layout3Col4Pane where it spans the full height.
			this.pnlTopLeft.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlTopLeft.Controls.Add(this.paneTopLeft);
			this.pnlTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopLeft.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopLeft.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopLeft.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopLeft.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopLeft.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneTopLeft.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopLeft.Margin = new System.Windows.Forms.Padding(0);
			
			this.pnlTopCenter.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlTopCenter.Controls.Add(this.paneTopCenter);
			this.pnlTopCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			// TopCenter has neighbours on three sides, so only its top edge takes a full gutter.
			this.pnlTopCenter.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopCenter.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopCenter.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopCenter.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopCenter.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneTopCenter.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopCenter.Margin = new System.Windows.Forms.Padding(0);

			this.pnlBottomRight.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlBottomRight.Controls.Add(this.paneBottomRight);
			this.pnlBottomRight.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.pnlBottomRight.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomRight.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomRight.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Margin = new System.Windows.Forms.Padding(0);
			
			this.pnlTopRight.BackColor = Themes.Enterprise.HomePage.BackColor;
			this.pnlTopRight.Controls.Add(this.paneTopRight);
			this.pnlTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTopRight.DockPadding.Bottom = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.DockPadding.Left = Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.DockPadding.Right = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopRight.DockPadding.Top = Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopRight.Margin = new System.Windows.Forms.Padding(0);
			
			this.paneTopRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneTopRight.Margin = new System.Windows.Forms.Padding(0);

			this.paneBottomRight.Dock = System.Windows.Forms.DockStyle.Fill;
			this.paneBottomRight.Margin = new System.Windows.Forms.Padding(0);

			this.pnlBottomRight.Height = paneBottomRight.Height + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Width = paneBottomRight.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomRight.Height = (int)(this.pnlBottomRight.Height * Themes.Enterprise.AccessibleScale);
			this.pnlBottomRight.Width = (int)(this.pnlBottomRight.Width * Themes.Enterprise.AccessibleScale);

			this.pnlTopRight.Height = paneTopRight.Height + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.Width = paneTopRight.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopRight.Height = (int)(this.pnlTopRight.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopRight.Width = (int)(this.pnlTopRight.Width * Themes.Enterprise.AccessibleScale);

			pnlRightBase.Width = Math.Max(pnlTopRight.Width, pnlBottomRight.Width);
			pnlRightBase.Height = pnlTopRight.Height + pnlBottomRight.Height;

			this.pnlTopLeft.Width = paneTopLeft.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			// Both top panels add only a half gutter to their height, while the bottom panels add
			// a full one; with 150-high panes the top row is 155 and the bottom row 160.
			this.pnlTopLeft.Height = paneTopLeft.Height + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopLeft.Height = (int)(this.pnlTopLeft.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopLeft.Width = (int)(this.pnlTopLeft.Width * Themes.Enterprise.AccessibleScale);
			this.pnlTopCenter.Width = paneTopCenter.Width + Themes.Enterprise.HomePage.GutterWidth;
			this.pnlTopCenter.Height = paneTopCenter.Height + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlTopCenter.Height = (int)(this.pnlTopCenter.Height * Themes.Enterprise.AccessibleScale);
			this.pnlTopCenter.Width = (int)(this.pnlTopCenter.Width * Themes.Enterprise.AccessibleScale);

			this.pnlBottomLeft.Width = paneBottomLeft.Width + Themes.Enterprise.HomePage.GutterWidth + Themes.Enterprise.HomePage.GutterWidth / 2;
			this.pnlBottomLeft.Height = paneBottomLeft.Height + Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomLeft.Height = (int)(this.pnlBottomLeft.Height * Themes.Enterprise.AccessibleScale);
			this.pnlBottomLeft.Width = (int)(this.pnlBottomLeft.Width * Themes.Enterprise.AccessibleScale);
			this.pnlBottomCenter.Width = paneBottomCenter.Width + Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomCenter.Height = paneBottomCenter.Height + Themes.Enterprise.HomePage.GutterWidth;
			this.pnlBottomCenter.Height = (int)(this.pnlBottomCenter.Height * Themes.Enterprise.AccessibleScale);
			this.pnlBottomCenter.Width = (int)(this.pnlBottomCenter.Width * Themes.Enterprise.AccessibleScale);

			// Width must fit the wider of the two rows and height the taller of the two columns.
			// In the example, rows 215 + 210 = 425 wide and columns 155 + 160 = 315 high.
			pnlLeftBase.Width = Math.Max(pnlTopLeft.Width + pnlTopCenter.Width, pnlBottomLeft.Width + pnlBottomCenter.Width);
			pnlLeftBase.Height = Math.Max(pnlTopLeft.Height + pnlBottomLeft.Height, pnlTopCenter.Height + pnlBottomCenter.Height);

			// Each inner column is as wide as its widest panel, so both panels in that column fit;
			// with widths 215 and 210 the left column gets about 50.6 percent.
			float leftPercentWidth = Math.Max(pnlTopLeft.Width, pnlBottomLeft.Width);
			float rightPercentWidth = Math.Max(pnlTopCenter.Width, pnlBottomCenter.Width);
			float leftPercent = (float)leftPercentWidth / (float)(leftPercentWidth + rightPercentWidth) * 100;
			float rightPercent = 100 - leftPercent;

			// Each inner row is as tall as its tallest panel; with heights 155 and 160 the top row
			// gets 155 / 315 * 100, about 49.2 percent.
			float topPercentHeight = Math.Max(pnlTopLeft.Height, pnlTopCenter.Height);
			float bottomPercentHeight = Math.Max(pnlBottomLeft.Height, pnlBottomCenter.Height);
			float topPercent = (float)topPercentHeight / (float)(topPercentHeight + bottomPercentHeight)  * 100;
			float bottomPercent = 100 - topPercent;
			this.pnlTableLayoutLeftBase.ColumnCount = 2;
			this.pnlTableLayoutLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftPercent));
			this.pnlTableLayoutLeftBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightPercent));
			// All four cells are given explicitly, so no panel depends on the table's
			// next-free-cell placement.
			this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTopLeft, 0, 0);
			this.pnlTableLayoutLeftBase.Controls.Add(this.pnlTopCenter, 1, 0);
			this.pnlTableLayoutLeftBase.Controls.Add(this.pnlBottomLeft, 0, 1);
			this.pnlTableLayoutLeftBase.Controls.Add(this.pnlBottomCenter, 1, 1);
			this.pnlTableLayoutLeftBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTableLayoutLeftBase.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTableLayoutLeftBase.Name = "pnlTableLayoutLeftBase";
			this.pnlTableLayoutLeftBase.RowCount = 2;
			this.pnlTableLayoutLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, topPercent));
			this.pnlTableLayoutLeftBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, bottomPercent));

			// The inner percentages are already held by the inner table's styles, so the variables
			// are free to hold the outer split between the left part and the right column.
			leftPercent = (float) pnlLeftBase.Width / (float)(pnlLeftBase.Width + pnlRightBase.Width) * 100;
			rightPercent = 100 - leftPercent;
			this.pnlTableLayoutBase.ColumnCount = 2;
			this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, leftPercent));
			this.pnlTableLayoutBase.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, rightPercent));
			this.pnlTableLayoutBase.Controls.Add(this.pnlLeftBase, 0, 0);
			this.pnlTableLayoutBase.Controls.Add(this.pnlRightBase);
			this.pnlTableLayoutBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlTableLayoutBase.GrowStyle = System.Windows.Forms.TableLayoutPanelGrowStyle.FixedSize;
			this.pnlTableLayoutBase.Margin = new System.Windows.Forms.Padding(0);
			this.pnlTableLayoutBase.Name = "pnlTableLayoutBase";
			this.pnlTableLayoutBase.RowCount = 1;
			this.pnlTableLayoutBase.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			
			this.pnlBase.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnlBase.Controls.Add(this.pnlTableLayoutBase);
			this.Controls.Add(this.pnlBase);
			Name = "HomePage";

			// As in the other three-column layouts, widths add across the two outer columns and
			// the height is the larger of the two.
			int width = pnlLeftBase.Width + pnlRightBase.Width;
			int height = Math.Max(pnlLeftBase.Height, pnlRightBase.Height);
			recommendedSize = new Size(width, height);
			this.pnlBase.ResumeLayout();
			this.pnlTableLayoutBase.ResumeLayout();
			this.pnlTableLayoutLeftBase.ResumeLayout();
			this.pnlRightBase.ResumeLayout();
			this.pnlLeftBase.ResumeLayout();
			this.pnlBottomCenter.ResumeLayout();
			this.pnlBottomLeft.ResumeLayout();
			this.pnlTopLeft.ResumeLayout();
			this.pnlTopCenter.ResumeLayout();
			this.pnlBottomRight.ResumeLayout();
			this.pnlTopRight.ResumeLayout();
			this.ResumeLayout();
		}

		#endregion

		#region Methods - Disposal

		/// <summary>
		/// Disposes the components container only on an explicit dispose and only if it exists,
		/// then hands over to the base class, which also disposes the child controls still in
		/// Controls.
		/// </summary>
		protected override void Dispose(bool disposing )
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			// This runs for both disposal paths, so the base class can release its own resources
			// even when disposing is false.
			base.Dispose( disposing );
		}

		#endregion

		#region Enums - Public

		/// <summary>
		/// Each member maps to exactly one Layout method through the switch in InitializeHomePage;
		/// the name gives the column count and the number of panes shown.
		/// </summary>
		public enum PaneLayoutStyle
		{
			/// <summary>
			/// Left column TopLeft; right column TopRight above BottomRight.
			/// </summary>
			TwoCol3Pane,
			/// <summary>
			/// A 2 by 2 grid of TopLeft, TopRight, BottomLeft and BottomRight.
			/// </summary>
			TwoCol4Pane,
			/// <summary>
			/// TopLeft and TopCenter side by side, then TopRight above BottomRight in the right
			/// column.
			/// </summary>
			ThreeCol4Pane,
			/// <summary>
			/// TopLeft spanning above BottomLeft and BottomCenter, then TopRight above BottomRight
			/// in the right column.
			/// </summary>
			ThreeCol5Pane,
			/// <summary>
			/// A 2 by 2 grid of TopLeft, TopCenter, BottomLeft and BottomCenter, then TopRight
			/// above BottomRight in the right column.
			/// </summary>
			ThreeCol6Pane
		}

		/// <summary>
		/// Names the six slots AddPane writes to. TopLeft, TopRight and BottomRight are shown in
		/// every layout. BottomLeft is shown in TwoCol4Pane, ThreeCol5Pane and ThreeCol6Pane;
		/// TopCenter only in ThreeCol4Pane and ThreeCol6Pane; BottomCenter only in ThreeCol5Pane
		/// and ThreeCol6Pane.
		/// </summary>
		public enum PaneLocation
		{
			TopLeft,
			TopCenter,
			TopRight,
			BottomLeft,
			BottomCenter,
			BottomRight
		}

		#endregion
	}
}
