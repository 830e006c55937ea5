namespace UI.Controls
{
	using System;
	using System.Collections;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Drawing;
	using System.Net;
	using System.Net.NetworkInformation;
	using System.Security.Permissions;
	using System.Text.RegularExpressions;
	using System.Windows.Forms;
	using UI.Properties;

	/// <summary>
	/// List view with typed column sorting and controls embedded in subitems.
	/// </summary>
	public class SymListView : ListView
	{
		/// <summary>
		/// Encapsulates info for an embedded control.
		/// </summary>
		internal class EmbeddedControl
		{
			public Control Control;
			public DockStyle Dock;
			public ListViewItem Item;
			public ListViewItem.ListViewSubItem SubItem;
			public bool IsProgressBar;

			public EmbeddedControl() {}
		}

		/// <summary>
		/// Class to sort columns.
		/// </summary>
		internal class SymListViewColumnSorter : IComparer
		{
			private int sortColumn;
			private Type sortType;
			private SortOrder sortOrder;
			private CaseInsensitiveComparer ObjectCompare;
			private Comparison<string> comparer;

			/// <summary>
			/// Compares two string values as text
			/// </summary>
			/// <param name="x">First string</param>
			/// <param name="y">Second string</param>
			/// <returns>An integer that represents the comparison result: -1 if x &lt; y, 0 if x == y, or 1 if x &gt; y</returns>
			public static int StringComparer(string x, string y)
			{
				// Ordinal-free, culture-sensitive and case-sensitive text comparison; a null x
				// throws here.
				return x.CompareTo(y);
			}

			/// <summary>
			/// Compares two string values in a numeric perspective
			/// </summary>
			/// <remarks>Non-numeric strings are compared as text</remarks>
			/// <param name="x">First string</param>
			/// <param name="y">Second string</param>
			/// <returns>An integer that represents the comparison result: -1 if x &lt; y, 0 if x == y, or 1 if x &gt; y</returns>
			public static int NumberComparer(string x, string y)
			{
				try
				{
					// Double.Parse uses the current culture, so the decimal separator accepted
					// depends on the machine's regional settings. Any value that fails to parse
					// makes the whole pair fall back to text comparison.
					double a = Double.Parse(x);
					double b = Double.Parse(y);
					return a.CompareTo(b);
				}
				catch
				{
					return StringComparer(x, y);
				}
			}

			/// <summary>
			/// Compares two string values in a date/time perspective
			/// </summary>
			/// <remarks>Non-DateTime strings are compared as text</remarks>
			/// <param name="x">First string</param>
			/// <param name="y">Second string</param>
			/// <returns>An integer that represents the comparison result: -1 if x &lt; y, 0 if x == y, or 1 if x &gt; y</returns>
			public static int DateTimeComparer(string x, string y)
			{
				try
				{
					// DateTime.Parse also follows the current culture, so day/month order in the
					// cell text must match the running machine's settings to sort as dates.
					DateTime xDate = DateTime.Parse(x);
					DateTime yDate = DateTime.Parse(y);
					return DateTime.Compare(xDate, yDate);
				}
				catch
				{
					return StringComparer(x, y);
				}
			}

			/// <summary>
			/// Compares two string values in an IP address format (ex:  203.0.113.10)
			/// </summary>
			/// <remarks>Strings that do not look like IP addresses compare as equal</remarks>
			/// <param name="x">First string</param>
			/// <param name="y">Second string</param>
			/// <returns>An integer that represents the comparison result: -1 if x &lt; y, 0 if x == y, or 1 if x &gt; y</returns>
			public static int IPAddressComparer(string x, string y)
			{
				Regex ipRegEx = new Regex(@"\b(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\.(25[0-5]|2[0-4][0-9]|[01]?[0-9][0-9]?)\b");

				// If either value does not match the dotted IPv4 pattern, the pair compares as
				// equal, so rows without an address keep no defined place relative to rows with
				// one.
				if (!ipRegEx.Match(x).Success || !ipRegEx.Match(y).Success)
				{
					return 0;
				}

				IPAddress ipAddress;
				IPAddress ipAddress2;

				try
				{
					ipAddress = IPAddress.Parse(x);
					ipAddress2 = IPAddress.Parse(y);
				}
				catch
				{
					return StringComparer(x, y);
				}

				byte[] b = ipAddress.GetAddressBytes();
				byte[] c = ipAddress2.GetAddressBytes();

				long n = 16777216L*b[0] + 65536L*b[1] + 256L*b[2] + b[3];
				long m = 16777216L*c[0] + 65536L*c[1] + 256L*c[2] + c[3];

				if (n < m)
				{
					return -1;
				}
				if (n > m)
				{
					return +1;
				}
				return 0;
			}

			/// <summary>
			/// Constructor
			/// </summary>
			public SymListViewColumnSorter()
			{
				// Initialize the column to '0'
				sortColumn = 0;
					
				// Initialize the sort order to 'ascending'
				sortOrder = SortOrder.Ascending;
				
				this.ColumnType = typeof(string);

				// Initialize the CaseInsensitiveComparer object
				this.ObjectCompare = new NumberCaseInsensitiveComparer();
			}

			/// <summary>
			/// This method is inherited from the IComparer interface.  It compares the two items using the comparer for the column type.
			/// </summary>
			/// <param name="x">First object to be compared</param>
			/// <param name="y">Second object to be compared</param>
			/// <returns>The result of the comparison. "0" if equal, negative if 'x' is less than 'y' and positive if 'x' is greater than 'y'</returns>
			public int Compare(object x, object y)
			{
				ListViewItem l1 = (ListViewItem) x;
				ListViewItem l2 = (ListViewItem) y;

				// Compare the two items
				if (ColumnType == typeof(ProgressBar))
				{
					SymListView listView = (SymListView) l1.ListView;
					ProgressBar progressBar1 = (ProgressBar) listView.GetEmbeddedControl(l1.SubItems[sortColumn]);
					ProgressBar progressBar2 = (ProgressBar) listView.GetEmbeddedControl(l2.SubItems[sortColumn]);
					
					if(progressBar1 != null && progressBar2 != null)
					{
						string valueX = progressBar1.Value.ToString();
						string valueY = progressBar2.Value.ToString();
						// Compute the correct comparison based on sort order
						return ((this.sortOrder == SortOrder.Descending) ? -1 : 1)*comparer(valueX, valueY);
					}
					else
					{
						// A row with no progress bar in the sort column compares equal to every
						// other row, so mixed columns do not get a consistent order.
						return 0;
					}
				}
				else if (ColumnType == typeof(LinkLabel))
				{
					SymListView listView = (SymListView) l1.ListView;
					LinkLabel linkLabel1 = (LinkLabel)listView.GetEmbeddedControl(l1.SubItems[sortColumn]);
					LinkLabel linkLabel2 = (LinkLabel)listView.GetEmbeddedControl(l2.SubItems[sortColumn]);
					
					string valueX = String.Empty;
					string valueY = String.Empty;

					if (linkLabel1 != null)
					{
						valueX = linkLabel1.Text;
					}
					else
					{
						valueX = (l1.SubItems.Count > sortColumn && l1.SubItems[sortColumn] != null) ? l1.SubItems[sortColumn].Text : "";
					}

					if (linkLabel2 != null)
					{
						valueY = linkLabel2.Text;
					}
					else
					{
						valueY = (l2.SubItems.Count > sortColumn && l2.SubItems[sortColumn] != null) ? l2.SubItems[sortColumn].Text : "";
					}
					
					// Compute the correct comparison based on sort order
					return ((this.sortOrder == SortOrder.Descending) ? -1 : 1)* comparer(valueX, valueY);
				}
				else if (ColumnType == typeof(List<>))
				{
					List<object> pair1 = null;
					List<object> pair2 = null;

					// This branch reads the row Tag as a List<object> and sorts on its second
					// element, parsed as a date; a row without a Tag compares equal to all rows.
					if (l1.Tag == null || l2.Tag == null)
					{
						return 0;
					}

					pair1 = (List<object>) l1.Tag;
					pair2 = (List<object>) l2.Tag;

					// The subitem check only decides whether a value is used; the compared value
					// itself always comes from the Tag list, not the subitem text.
					string valueX = (l1.SubItems.Count > sortColumn && l1.SubItems[sortColumn] != null) ? pair1[1].ToString() : "";
					string valueY = (l2.SubItems.Count > sortColumn && l2.SubItems[sortColumn] != null) ? pair2[1].ToString() : "";
					return ((this.sortOrder == SortOrder.Descending) ? -1 : 1) * comparer(valueX, valueY);
				}
				else
				{
					string valueX = (l1.SubItems.Count > sortColumn && l1.SubItems[sortColumn] != null) ? l1.SubItems[sortColumn].Text : "";
					string valueY = (l2.SubItems.Count > sortColumn && l2.SubItems[sortColumn] != null) ? l2.SubItems[sortColumn].Text : "";
					// Compute the correct comparison based on sort order
					return ((this.sortOrder == SortOrder.Descending) ? -1 : 1)*comparer(valueX, valueY);
				}
			}

			/// <summary>
			/// Gets or sets the number of the column to which to apply the sorting operation (Defaults to '0').
			/// </summary>
			public int SortColumn
			{
				set
				{
					sortColumn = value;
				}
				get
				{
					return sortColumn;
				}
			}

			/// <summary>
			/// Gets or sets the sorting order
			/// </summary>
			public SortOrder Order
			{
				set
				{
					sortOrder = value;
				}
				get
				{
					return sortOrder;
				}
			}

			/// <summary>
			/// Gets or sets the type to interpret the column's value
			/// </summary>
			public Type ColumnType
			{
				get
				{
					return this.sortType;
				}

				set
				{
					// bool is routed to the number comparer, but "True" and "False" do not parse
					// as doubles, so such columns end up compared as text.
					if (value == typeof(int) ||
						value == typeof(short) ||
						value == typeof(byte) ||
						value == typeof(double) ||
						value == typeof(bool))
					{
						// Each column type selects a string comparison delegate; Compare always
						// converts cell contents to strings first and then calls it.
						comparer = new Comparison<string>(NumberComparer);
					}
					
					else if (value == typeof(DateTime))
					{
						comparer = new Comparison<string>(DateTimeComparer);
					}

					else if (value == typeof(PhysicalAddress))
					{
						comparer = new Comparison<string>(StringComparer);
					}
					else if (value == typeof(IPAddress))
					{
						comparer = new Comparison<string>(IPAddressComparer);
					}
					else if (value == typeof(ProgressBar))
					{
						comparer = new Comparison<string>(NumberComparer);
					}
					else if (value == typeof(List<>))
					{
						comparer = new Comparison<string>(DateTimeComparer);
					}
					
					else
					{
						comparer = new Comparison<string>(StringComparer);
					}

					this.sortType = value;
				}
			}
		}

		#region ImageTextComparer

		/// <summary>
		/// Compare strings taking in accounts the ImageIndex of the entries.
		/// </summary>
		public class ImageTextComparer : IComparer
		{
			private NumberCaseInsensitiveComparer ObjectCompare;

			public ImageTextComparer()
			{
				// Initialize the CaseInsensitiveComparer object
				this.ObjectCompare = new NumberCaseInsensitiveComparer();
			}

			#region Implementation of IComparer
			public int Compare(object x, object y)
			{
				ListViewItem l1 = (ListViewItem) x;
				int image1 = l1.ImageIndex;

				ListViewItem l2 = (ListViewItem) y;
				int image2 = l2.ImageIndex;
				
				if (image1 < image2)
				{
					return -1;
				}

				if (image1 == image2)
				{
					// Same image index falls back to a text comparison, so rows group by icon
					// first and then by label.
					return this.ObjectCompare.Compare(l1.Text, l2.Text); 
				}
				return 1;
			}
			#endregion
		}
		#endregion

		#region Constants

		private const int WM_PAINT = 0x000F;
		private const int LVM_FIRST = 0x1000;				// List messages
		private const int DATE = 1;
		private const int LVM_GETCOUNTPERPAGE = (LVM_FIRST + 40);

		#endregion

		#region Variables and Objects

		private Hashtable embeddedControls = new Hashtable();
		private Hashtable columnTypesTable = new Hashtable();

		private SymListViewColumnSorter lvColumnSorter = new SymListViewColumnSorter();

		private Image ascendingImage;
		private Image descendingImage;
		private SortOrder columnSortOrder;
		private int itemsPerPage;
		private IContainer components;

		#endregion

		/// <summary>
		/// Constructor.
		/// </summary>
		public SymListView() 
		{
			InitializeComponent();

			this.OwnerDraw = true;
			this.ascendingImage = Properties.Resources.uptwistarrows16;
			this.descendingImage = Properties.Resources.downtwistarrows16;

			// Sorting
			this.Sorting = SortOrder.Ascending;

			this.DrawItem += new DrawListViewItemEventHandler(this.OnDrawItem);
			this.DrawSubItem += new DrawListViewSubItemEventHandler(OnDrawSubItem);
			this.DrawColumnHeader += new DrawListViewColumnHeaderEventHandler(OnDrawColumnHeader);

			this.ColumnClick += new ColumnClickEventHandler(OnColumnClick);
		}

		/// <summary>
		/// Click method for each header column.
		/// </summary>
		/// <param name="sender">The object that throws the event.</param>
		/// <param name="e">The event arguments.</param>
		private void OnColumnClick(object sender, ColumnClickEventArgs e)
		{
			if (sender.GetType()	== typeof(SymListView))
			{
				// Check if the clicked column is already the column that is being sorted.
				int column = lvColumnSorter.SortColumn;
				// Clicking the current sort column toggles direction; clicking another column
				// starts it ascending. columnSortOrder is kept in step because the header drawing
				// reads it to pick the arrow image.
				if (e.Column == column)
				{
					// Reverse the current sort direction.
					if (lvColumnSorter.Order ==	SortOrder.Ascending)
					{
						lvColumnSorter.Order = SortOrder.Descending;
						this.columnSortOrder = SortOrder.Descending;
					}
					else
					{
						lvColumnSorter.Order = SortOrder.Ascending;
						this.columnSortOrder = SortOrder.Ascending;
					}
				}
				else
				{
					// Set the column number that is to be sorted; default to ascending.
					lvColumnSorter.SortColumn = e.Column;
					lvColumnSorter.Order = SortOrder.Ascending;
					this.columnSortOrder = SortOrder.Ascending;
				}
				// The sorter takes the clicked column's type (see SortColumn).
				this.SortColumn = e.Column;

				// Sort() uses the sorter configured above, so the column, order and type must all
				// be set before this call.
				SuspendLayout();
				// Perform the sort with these new sort options.
				Sort();
				Refresh();
				ResumeLayout();
			}
		}

		/// <summary>
		/// Gets or sets the column to sort the items in a ListView.
		/// </summary>
		public int SortColumn
		{
			set
			{
				// The upper bound is only checked once columns exist, so a sort column can be set
				// before columns are added.
				if (value < 0 || (this.Columns.Count > 0 && value > this.Columns.Count - 1))
				{
					throw new ArgumentOutOfRangeException("SortColumn", "SortColumn value out of range");
				}
				this.lvColumnSorter.SortColumn = value;

				// The sorter takes the sort column's type; columns never given a type through
				// SetColumnSortType sort as plain text.
				if (value < this.Columns.Count && this.columnTypesTable.Contains(this.Columns[value]))
				{
					this.lvColumnSorter.ColumnType = (Type) this.columnTypesTable[this.Columns[value]];
				}
				else
				{
					this.lvColumnSorter.ColumnType = typeof(string);
				}
			}
			get
			{
				return this.lvColumnSorter.SortColumn;
			}
		}

		/// <summary>
		/// Gets or sets the sort order of items in the ListView.
		/// </summary>
		public SortOrder ColumnSortOrder
		{
			set
			{
				this.lvColumnSorter.Order = value;
			}
			get
			{
				return this.lvColumnSorter.Order;
			}
		}

		/// <summary>
		/// Gets or sets the image to be displayed to represent an "ascending" sort.
		/// </summary>
		public Image AscendingSortImage
		{
			get
			{
				return this.ascendingImage;
			}
			set
			{
				this.ascendingImage = value;
			}
		}

		/// <summary>
		/// Gets or sets the image to be displayed to represent a "descending" sort.
		/// </summary>
		public Image DescendingSortImage
		{
			get
			{
				return this.descendingImage;
			}
			set
			{
				this.descendingImage = value;
			}
		}

		/// <summary>
		/// Determines how an item is drawn.
		/// </summary>
		private void OnDrawItem(object sender, DrawListViewItemEventArgs e)
		{
			// In Details view the subitem handler draws every cell, so the item itself is left to
			// it; other views use default drawing.
			if (View == View.Details)
				return;

			e.DrawDefault = true;
		}

		/// <summary>
		/// Determines how a column header is drawn.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void OnDrawColumnHeader(object sender, DrawListViewColumnHeaderEventArgs e)
		{
			// Only the header of the active sort column in Details view is drawn here; all other
			// headers, and hot or selected ones, use the default drawing.
			if (View != View.Details
				|| this.Sorting == SortOrder.None
				|| (e.State & ListViewItemStates.Selected) != 0
				|| (e.State & ListViewItemStates.Hot) != 0
				|| e.ColumnIndex != this.lvColumnSorter.SortColumn)
			{
				e.DrawDefault = true;
				return;
			}

			e.DrawBackground();

			// Working area for the column meain content
			Rectangle r = new Rectangle(e.Bounds.X + 7, e.Bounds.Y, e.Bounds.Width - 26, e.Bounds.Height);

			if (r.Width > 0)
			{
				StringFormat sf = new StringFormat();
				sf.FormatFlags = StringFormatFlags.NoWrap;
				sf.Trimming = StringTrimming.EllipsisCharacter;
				sf.LineAlignment = StringAlignment.Center;

				SolidBrush brush = new SolidBrush(SystemColors.ControlText);
				
				try
				{
					e.Graphics.DrawString(e.Header.Text, Font, brush, r, sf);
				}
				finally
				{
					brush.Dispose();
				}
			}

			if (e.Bounds.Width >= 26)
			{
				// Places the 16x16 arrow 21 pixels from the right edge and centres it vertically
				// within the header height.
				Rectangle rSortImage = new Rectangle(e.Bounds.Right - 21, (e.Bounds.Height - 16) / 2, 16, 16);
				if (this.columnSortOrder == SortOrder.Ascending)
				{
					e.Graphics.DrawImage(this.ascendingImage, rSortImage);
				}
				else
				{
					e.Graphics.DrawImage(this.descendingImage, rSortImage);
				}
			}
		}

		/// <summary>
		/// Determines how an item's subitem is drawn.
		/// </summary>
		private void OnDrawSubItem(object sender, DrawListViewSubItemEventArgs e)
		{
			e.DrawDefault = true;
			
			if (this.embeddedControls[e.SubItem] == null)
				return;
			
			EmbeddedControl c = (EmbeddedControl) this.embeddedControls[e.SubItem];

			if(c != null && c.Control != null)
			{
				// if the column is not visible, make control not visible
				if (this.Columns[e.ColumnIndex].Width == 0)
				{
					c.Control.Visible = false;
					return;
				}
				
				// make the control visible and do not draw the default subitem
				c.Control.Visible = true;
				// The embedded control covers the cell, so the subitem's own text is not drawn
				// underneath it.
				e.DrawDefault = false;
				
				// determine the correct control height and width
				Rectangle r = e.Bounds;
				if (this.FullRowSelect && e.Item.Selected)
				{
					SolidBrush brush = new SolidBrush(SystemColors.Highlight);
					
					try
					{
						e.Graphics.FillRectangle(brush, e.Bounds);
					}
					finally
					{
						brush.Dispose();
					}
				}

				// Progress bars are inset a little more, and one pixel further when grid lines are
				// shown, so the bar does not cover the grid lines.
				if (c.IsProgressBar)
				{
					if (GridLines)
					{
						r.Width -= 3;
						r.Height -= 3;
						r.Offset(2, 1);
					}
					else
					{
						r.Width -= 2;
						r.Height -= 2;
						r.Offset(1, 1);
					}
				}
				else
				{
					r.Width -= 2;
					r.Height -= 1;
					r.Offset(1, 0);
				}

				// determine the docking for the control in cell
				switch (c.Dock)
				{
					case DockStyle.Top:
						if (r.Height > c.Control.Height)
						{
							r.Height = c.Control.Height;
						}
						break;

					case DockStyle.Left:
						if (r.Width > c.Control.Width)
						{
							r.Width = c.Control.Width;
						}
						break;

					case DockStyle.Bottom:
						if (r.Height > c.Control.Height)
						{
							r.Offset(0, r.Height - c.Control.Height);
							r.Height = c.Control.Height;
						}
						break;

					case DockStyle.Right:
						if (r.Width > c.Control.Width)
						{
							r.Offset(r.Width - c.Control.Width, 0);
							r.Width = c.Control.Width;
						}
						break;

					case DockStyle.None:
						if (r.Width > c.Control.Width)
						{
							r.Width = c.Control.Width;
						}
						if (r.Height > c.Control.Height)
						{
							r.Height = c.Control.Height;
						}
						break;
				}

				// set the control size and location
				c.Control.Bounds = r;
			}
		}

		/// <summary>
		/// Updates the number of items per page when the size changes.
		/// </summary>
		private void SymListView_SizeChanged(object sender, EventArgs e)
		{
			this.itemsPerPage = this.GetItemsPerPage();
		}

		/// <summary>
		/// Processes Windows messages.  
		/// </summary>
		/// <param name="m">The Windows Message to process.</param>

		/* 
		  Checks for a paint message.  
		  If so, it hides embedded controls that are not visible.
		*/
		[SecurityPermission(SecurityAction.LinkDemand, Flags=SecurityPermissionFlag.UnmanagedCode)]
		protected override void WndProc(ref Message m) 
		{
			// Hiding off-screen controls before the base paint stops controls for rows scrolled
			// out of view from lingering at stale positions.
			if (m.Msg == WM_PAINT)
			{
				this.HideOutOfRangeEmbeddedControls();
			}

			base.WndProc(ref m);
		}

		/// <summary>
		/// Determines if a list view item is visible.
		/// </summary>
		/// <param name="item">The list view item to check.</param>
		/// <returns>True if the item is visible, false if it is not.</returns>
		private bool IsItemVisible(ListViewItem item)
		{
			ListViewItem topItem = (this.View == View.Details || this.View == View.List) ? this.TopItem : null;
			if (topItem == null)
			{
				return false;
			}

			// if the item's is out of the range, it is not visible
			if (item.Index < topItem.Index || item.Index > topItem.Index + this.itemsPerPage)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Hides embedded controls that are not visible.
		/// </summary>	
		private void HideOutOfRangeEmbeddedControls()
		{
			if (this.embeddedControls.Count > 0)
			{
				foreach(DictionaryEntry drow in this.embeddedControls)
				{
					EmbeddedControl c = (EmbeddedControl)drow.Value;
					if (!IsItemVisible(c.Item))
					{
						c.Control.Visible = false;
					}
				}
			} 
		}

		/// <summary>
		/// Suspends sorting taking place.
		/// </summary>
		public void SuspendSorting()
		{
			this.ListViewItemSorter = null;
		}

		/// <summary>
		/// Resumes sorting suspended using the suspend method.
		/// </summary>
		public void ResumeSorting()
		{
			this.ListViewItemSorter = lvColumnSorter;
		}

		/// <summary>
		/// Adds an embedded control to a listview item subitem.
		/// </summary>
		/// <param name="control">The control to be added.</param>
		/// <param name="item">The item the embedded control's subitem belongs to.</param>
		/// <param name="subItem">The ListViewSubItem the embedded control is going to be in.</param>
		/// <param name="dockStyle">How the control is going to be docked in the cell. (ex: top, left, etc.)</param>
		public void AddControlToSubItem(Control control, ListViewItem item, ListViewItem.ListViewSubItem subItem, DockStyle dockStyle)
		{
			// make sure required objects are initialized
			if (control == null || subItem == null || item == null)
				return;

			// create new embedded control
			EmbeddedControl cntrl = new EmbeddedControl();
			cntrl.Control = control;
			cntrl.Dock = dockStyle;
			cntrl.Item = item;
			cntrl.SubItem = subItem;

			// check if control is the progress bar control for specitial handling
			if ( control is ProgressBar )
			{
				cntrl.IsProgressBar = true;
			}
			else
			{
				cntrl.IsProgressBar = false;
			}

			// add the embedded control
			this.embeddedControls.Add(subItem, cntrl);

			// associate the control with the sub item
			subItem.Tag = cntrl.Control;

			// hide the control for now
			control.Visible = false;

			// add control to ListView control collection
			this.Controls.Add(control);
		}

		/// <summary>
		/// Removes an embedded control from a listview item subitem.
		/// </summary>
		/// <param name="subItem">The embedded control's ListViewSubItem.</param>
		public void RemoveControlFromSubItem(ListViewItem.ListViewSubItem subItem) 
		{
			if (subItem == null)
				return;

			EmbeddedControl trow = (EmbeddedControl) this.embeddedControls[subItem];
			
			if(trow == null)
				return;

			// The control is taken out of the list view's Controls but not disposed; the caller
			// keeps ownership of it.
			this.Controls.Remove(trow.Control);

			this.embeddedControls.Remove(subItem);
		}

		/// <summary>
		/// Gets an embedded control.
		/// </summary>
		/// <param name="subItem">The corresponding ListViewSubItem.</param>
		/// <returns>The embedded control or null if not found.</returns>
		public Control GetEmbeddedControl(ListViewItem.ListViewSubItem subItem)
		{

			if(subItem == null)
			{
				return null;
			}

			EmbeddedControl c = (EmbeddedControl) this.embeddedControls[subItem];

			if(c != null)
			{
				return c.Control;
			}

			return null;
		}

		/// <summary>
		/// Clears all embedded controls from the list view.
		/// </summary>
		public void ClearEmbeddedControls()
		{
			// remove the embede controls from the list view control collection
			foreach(DictionaryEntry drow in this.embeddedControls)
			{
				EmbeddedControl c = (EmbeddedControl)drow.Value;
				this.Controls.Remove(c.Control);
			}

			// clear the embedded control collection
			this.embeddedControls.Clear(); 
		}

		/// <summary>
		/// Hides the embedded controls.  This is useful when switching List View modes for
		/// when the controls are embedded in detail view and then the list is switched to
		/// a different mode.
		/// </summary>
		public void HideEmbeddedControls()
		{
			// go through the embedded control collection and hide control
			foreach(DictionaryEntry drow in this.embeddedControls)
			{
				((EmbeddedControl)drow.Value).Control.Visible = false;
			}
		}

		/// <summary>
		/// Shows the embedded controls.  This is useful when switching List View modes for
		/// when the controls are embedded in detail view and then the list is switched to
		/// a different mode.
		/// </summary>
		public void ShowEmbeddedControls()
		{
			foreach(DictionaryEntry drow in this.embeddedControls)
				((EmbeddedControl)drow.Value).Control.Visible = true;

		}

		/// <summary>
		/// Sets the column sort type, and overrides the default sort as a string.
		/// </summary>
		/// <param name="columnIndex">The zero-based index of the column that is to be sorted.</param>
		/// <param name="sortType">The column type to be sorted as.</param>
		public void SetColumnSortType(int columnIndex, System.Type sortType)
		{
			if (columnIndex < 0 || columnIndex > this.Columns.Count - 1)
			{
				throw new System.ArgumentOutOfRangeException("columnIndex", "columnIndex value out of range");
			}

			ColumnHeader columnHeader = this.Columns[columnIndex];

			//'replace' the column's sort type.
			if (this.columnTypesTable.Contains(columnHeader))
			{
				this.columnTypesTable[columnHeader] = sortType;
			}
			else
			{
				this.columnTypesTable.Add(columnHeader, sortType);
			}

			// The active sorter takes this type only when the column is the current sort column;
			// any other column takes it when it becomes the sort column.
			if (columnIndex == this.lvColumnSorter.SortColumn)
			{
				this.lvColumnSorter.ColumnType = sortType;
			}
		}

		/// <summary>
		/// Gets number of items that would be visible in a full visible region of the listview if set to LVS_LIST or LVS_REPORT.
		/// </summary>
		/// <returns>Number of items</returns>
		public int GetItemsPerPage()
		{
			// Sends LVM_GETCOUNTPERPAGE to the native list; this needs a created handle and counts
			// only fully visible rows.
			return UnManagedMethods.SendMessage(this.Handle, LVM_GETCOUNTPERPAGE, 0, 0);  
		}

		/// <summary>
		/// Gets or sets the View property for the list view.
		/// </summary>
		[
		DefaultValue(View.LargeIcon),
		]
		new public View View
		{
			get { return base.View; }
			set
			{
				// loop through embedded controls
				foreach(DictionaryEntry drow in this.embeddedControls)
				{
					EmbeddedControl c = (EmbeddedControl)drow.Value;

					// Controls still at a zero X or Y coordinate have not been placed by a draw
					// yet, so they are left hidden.
					if (c.Control.Bounds.X != 0 && c.Control.Bounds.Y != 0)
					{
						c.Control.Visible = value == View.Details ? true : false;
					}
				}

				base.View = value;
			}
		}

		/// <summary>
		/// Gets or sets the sort order in the ListView.
		/// </summary>
		[
		DefaultValue(SortOrder.None),
		]
		new public SortOrder Sorting
		{
			get { return base.Sorting; }
			set
			{
				if (value != SortOrder.None)
				{
					// Specify CompareTo as the comparer. 
					this.SortColumn = 0;
					this.ListViewItemSorter = lvColumnSorter;

					this.columnSortOrder = value;
				}

				base.Sorting = value;
			}
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SymListView
			// 
			this.SizeChanged += new System.EventHandler (this.SymListView_SizeChanged);
			this.ResumeLayout(false);
		}
		#endregion

	}

}
