namespace UI.Controls
{
	using System;
	using System.Collections.Generic;
	using System.ComponentModel;
	using System.Data;
	using System.Drawing;
	using System.Resources;
	using System.Windows.Forms;
	using UI.Resources;

	/// <summary>
	/// An implementation of <see cref="MenuStrip"/> that has the ability
	/// to show status strips on the right side of the menu using a uniform design.
	/// Supports code designer.
	/// </summary>
	[ToolboxBitmap( typeof( MenuStrip ) )]
	public class MenuStatusStrip : MenuStrip
	{
		#region Event Delegates

		/// <summary>
		/// Represents the method that will handle the <see cref="MenuStatusStrip.StatusItemClicked"/> event
		/// </summary>
		/// <param name="sender">The <see cref="MenuStatusStrip"/> object that contains the item</param>
		/// <param name="item">The status item that was clicked</param>
		public delegate void StatusItemClickedHandler( MenuStatusStrip sender, ToolStripItem item );

		/// <summary>
		/// Represents the method that will handle the <see cref="MenuStatusStrip.StatusItemDoubleClicked"/> event
		/// </summary>
		/// <param name="sender">The <see cref="MenuStatusStrip"/> object that contains the item</param>
		/// <param name="item">The status item that was double clicked</param>
		public delegate void StatusItemDoubleClickedHandler( MenuStatusStrip sender, ToolStripItem item );
		
		/// <summary>
		/// Represents the method that will handle the <see cref="MenuStatusStrip.StatusItemVisibleChanged"/> event
		/// </summary>
		/// <param name="sender">The <see cref="MenuStatusStrip"/> object that contains the item</param>
		/// <param name="item">The status item whose visibility was changed</param>
		public delegate void StatusItemVisibleChangedHandler( MenuStatusStrip sender, ToolStripItem item );
		#endregion Event Delegates

		#region Enumerations
		/// <summary>
		/// Specifies the direction in which status strip items are hidden.
		/// </summary>
		public enum HideItemsDirectionStyle
		{
			/// <summary>
			/// Items will be hidden from the left side.
			/// </summary>
			Left,

			/// <summary>
			/// Items will be hidden from the right side.
			/// </summary>
			Right
		}
		#endregion Enumerations

		#region Events

		/// <summary>
		/// Raised when one of the status strip items is clicked.
		/// </summary>
		public event StatusItemClickedHandler StatusItemClicked;

		/// <summary>
		/// Raised when one of the status strip items is double clicked.
		/// <para/>
		/// --- By default status strip items do not raise double click events. This behaviour
		/// can be turned on using <see cref="MenuStatusStrip.EnableDoubleClick"/> property. ---
		/// </summary>
		public event StatusItemDoubleClickedHandler StatusItemDoubleClicked;
		
		/// <summary>
		/// Raised when the visibiolity of one of the status strip items is changed.
		/// </summary>
		public event StatusItemVisibleChangedHandler StatusItemVisibleChanged;
		#endregion Events

		#region Public Static Fields

		/// <summary>
		/// The error icon.
		/// </summary>
		public static readonly Bitmap ErrorIcon;

		/// <summary>
		///	The information icon.
		/// </summary>
		public static readonly Bitmap InfoIcon;

		/// <summary>
		///	The success icon.
		/// </summary>
		public static readonly Bitmap SuccessIcon;

		/// <summary>
		///	The warning icon.
		/// </summary>
		public static readonly Bitmap WarningIcon;
		#endregion Public Static Fields

		#region Private Fields

		/// <summary>
		/// Hide the items from the right or left.
		/// </summary>
		private HideItemsDirectionStyle hideItemsDirection = HideItemsDirectionStyle.Right;

		/// <summary>
		/// The status strip items.
		/// </summary>
		private ArrangedItemsCollection<ToolStripItem> statusStripItems;

		/// <summary>
		/// A dictionary containing all status strip items and their preferred visibility.
		/// </summary>
		private Dictionary<ToolStripItem, bool> preferredItemVisibility;

		/// <summary>
		/// Specifies weather the status items should raise DoubleClicked events or not.
		/// </summary>
		private bool enableDoubleClick;

		/// <summary>
		/// Caches the current font.
		/// </summary>
		private Font ourFont;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		#endregion Private Fields

		#region Construction and Destruction

		/// <summary>
		/// Creates a new instance of this status strip and initializes its fields.
		/// </summary>
		public MenuStatusStrip()
		{
			//
			// Required for Windows Form Designer support
			//
			this.InitializeComponent();

			// Set initial height and skin
			this.Height = Themes.Enterprise.MenuStatusStrip.Height;
			// Cached once, so the Font getter always returns this theme font.
			this.ourFont = Themes.Enterprise.MenuStatusStrip.Font;

			// Initialize fields
			this.statusStripItems = new ArrangedItemsCollection<ToolStripItem>();
			this.preferredItemVisibility = new Dictionary<ToolStripItem, bool>();

			// Listen to insertions and removals
			this.statusStripItems.ArrangedItemAdded += new ArrangedItemAddedHandler<ToolStripItem>( this.OnStatusItemAdded );
			// Both handlers are attached before any item can be added; otherwise Items and the
			// visibility dictionary would miss items.
			this.statusStripItems.ArrangedItemRemoved += new ArrangedItemRemovedHandler<ToolStripItem>( this.OnStatusItemRemoved );
		}

		/// <summary>
		/// Creates resources and prepares icons.
		/// </summary>
		static MenuStatusStrip()
		{
			// Each icon uses its own top-left pixel as the background colour to make transparent.
			// MakeTransparent changes the bitmap in place, and these bitmaps are shared statics.
			ResourceManager t = new ResourceManager( typeof( Properties.Resources ) );
			ErrorIcon = Properties.Resources.status_bad_16;
			ErrorIcon.MakeTransparent( ErrorIcon.GetPixel( 0, 0 ) );

			InfoIcon = Properties.Resources.Icon_Information_16;
			InfoIcon.MakeTransparent( InfoIcon.GetPixel( 0, 0 ) );

			WarningIcon = Properties.Resources.status_problem_16;
			WarningIcon.MakeTransparent( WarningIcon.GetPixel( 0, 0 ) );

			SuccessIcon = Properties.Resources.status_good_16;
			SuccessIcon.MakeTransparent( SuccessIcon.GetPixel( 0, 0 ) );
		}
		#endregion Construction and Destruction

		#region Code

		/// <summary>
		/// Resizes and repositions status strip items.
		/// </summary>
		private void LayoutStatusStrips()
		{
			// Cancel layout if there are no status items
			if( this.statusStripItems == null || this.statusStripItems.Count == 0 )
				return;

			// Get available size
			int sizeFree = this.Width;

			// Skip items taking space on the right
			if( this.Items.Count > 0 )
			{
				// Finds the visible left-aligned item that reaches furthest right. Its right edge
				// marks where free space for status items begins. Without any such item, the whole
				// width counts as free.
				ToolStripItem extremeRightRegularItem = null;
				for( int i=this.Items.Count-1; i>=0; i-- )
				{
					if( this.Items[ i ].Visible )
						if( this.Items[ i ].Alignment == ToolStripItemAlignment.Left )
							// All alignments besides "Left" are equivalent to "Right"
							if( extremeRightRegularItem != null )
							{
								// Compares by right edge rather than index, because item order in
								// Items need not match screen order.
								if( extremeRightRegularItem.Bounds.Right < this.Items[ i ].Bounds.Right )
									extremeRightRegularItem = this.Items[ i ];
							}
							else
								extremeRightRegularItem = this.Items[ i ];
				}

				if( extremeRightRegularItem != null )
					// This code executes when there is at least 1 "Regular" item on the right of the Menu
					sizeFree = this.Width - extremeRightRegularItem.Bounds.Right;
			}

			// Declare size needed
			int sizeNeeded = 0;

			// Repeat for all status strip items
			if( this.hideItemsDirection == HideItemsDirectionStyle.Right )
			{
				// Hiding from Right

				// If the size already requested is smaller than space available, or if the item
				// is not preferred to be visible, hide the next item.
				for( int i=statusStripItems.Count-1; i>=0; i-- )
				{
					// If this item is preferred to be visible, include its size in the sizeNeeded
					if( this.preferredItemVisibility[ statusStripItems[ i ] ] )
						sizeNeeded += statusStripItems[ i ].Width;

					// If sizeNeeded does not exceed sizeFree, and if this item is preffered to be
					// visible, make it visible, otherwise hide it.
					statusStripItems[ i ].Visible = sizeNeeded < sizeFree && 
						this.preferredItemVisibility[ statusStripItems[ i ] ];
				}
			}
			else
			{
				// Hiding from Left

				// If the size already requested is smaller than space available, or if the item
				// is not preferred to be visible, hide the next item.
				for( int i=0; i<statusStripItems.Count; i++ )
				{
					// If this item is preferred to be visible, include its size in the sizeNeeded
					if( this.preferredItemVisibility[ statusStripItems[ i ] ] )
						sizeNeeded += statusStripItems[ i ].Width;

					// If sizeNeeded does not exceed sizeFree, and if this item is preffered to be
					// visible, make it visible, otherwise hide it.
					statusStripItems[ i ].Visible = sizeNeeded < sizeFree && 
						this.preferredItemVisibility[ statusStripItems[ i ] ];
				}
			}
		}

		/// <summary>
		/// Sets the preferred visibility of a status item.
		/// </summary>
		/// <param name="item">The status item that the visibility is set on</param>
		/// <param name="preferredVisibility">Whether the status item needs to be visible or not</param>
		public void SetPreferredVisibility( ToolStripItem item, bool preferredVisibility )
		{
			// Both checks run before the dictionary lookup, so a foreign item gets an
			// ArgumentException rather than a KeyNotFoundException.
			if( item == null )
				throw new ArgumentNullException( StringTable.GetString( "MENUSTATUS_ITEM_NULL" ) );
			if( !this.StatusItems.Contains( item ) )
				throw new ArgumentException( StringTable.GetString( "MENUSTATUS_ITEM_NOT_IN_STATUSITEMS" ) + ": " + item.ToString() );
			// Lays out again only on a real change, so setting the same value repeatedly costs
			// nothing.
			if( this.preferredItemVisibility[ item ] != preferredVisibility )
			{
				this.preferredItemVisibility[ item ] = preferredVisibility;
				this.LayoutStatusStrips();
			}
		}

		/// <summary>
		/// Gets the preferred visibility of a status item.
		/// </summary>
		/// <param name="item">The status item that the visibility is obtained on</param>
		public bool GetPreferredVisibility( ToolStripItem item )
		{
			// Same preconditions as SetPreferredVisibility: the item must be non-null and already
			// in StatusItems.
			if( item == null )
				throw new ArgumentNullException( StringTable.GetString( "MENUSTATUS_ITEM_NULL" ) );
			if( !this.StatusItems.Contains( item ) )
				throw new ArgumentException( StringTable.GetString( "MENUSTATUS_ITEM_NOT_IN_STATUSITEMS" ) + ": " + item.ToString() );
			return this.preferredItemVisibility[ item ];
		}
		#endregion Code
		#region Events Code

		/// <summary>
		/// Lays out the status items again when the strip is resized.
		/// </summary>
		/// <param name="sender">The .NET object that sent the message.</param>
		/// <param name="e">Message Data.</param>
		private void MenuStatusStrip_Resize( object sender, System.EventArgs e )
		{
			// Layout the status strip items again
			this.LayoutStatusStrips();
		}

		/// <summary>
		/// Adds event handlers to this status strip item.
		/// </summary>
		/// <param name="sender">The <see cref="ArrangedItemsCollection"/> sending the event</param>
		/// <param name="item">The item being added</param>
		/// <param name="index">The index of the item being added</param>
		private void OnStatusItemAdded( object sender, ToolStripItem item, int index )
		{
			// Set to not resize if button is smaller than designated image size
			item.ImageScaling = ToolStripItemImageScaling.None;
			
			// Wrap click event
			item.Click +=
				delegate( object itemSender, System.EventArgs e )
				{
					// Reports the item that raised Click instead of the strip, so a single handler
					// can serve every status item.
					if( this.StatusItemClicked != null )
						this.StatusItemClicked( this, (ToolStripItem)itemSender );
				};

			// Wrap double click event
			item.DoubleClick +=
				delegate( object itemSender, System.EventArgs e )
				{
					// Fires only while DoubleClickEnabled is set on the item, which mirrors
					// EnableDoubleClick.
					if( this.StatusItemDoubleClicked != null )
						this.StatusItemDoubleClicked( this, (ToolStripItem)itemSender );
				};
			
			// Wrap the visibility changed event
			item.VisibleChanged +=
				delegate( object itemSender, System.EventArgs e )
				{
					// Also fires when LayoutStatusStrips hides or shows an item for lack of space,
					// not only on a change of preferred visibility.
					if( this.StatusItemVisibleChanged != null )
						this.StatusItemVisibleChanged( this, (ToolStripItem)itemSender );
				};

			// Align items to the right
			item.Alignment = ToolStripItemAlignment.Right;

			// Insert in the right spot to keep order
			if( index == this.StatusItems.Count-1 )
				this.Items.Add( item );
			else
			{
				// Maps the index within StatusItems to a position in Items by counting
				// right-aligned items from the start. Index 0 inserts at position 0. For example,
				// with Items [File, Edit, S0, S1] and index 1, the count reaches -1 at S1
				// (position 3), so the new item goes between S0 and S1.
				int translatedIndex = 0;
				if( this.StatusItems.Count > 0 && index != 0 )
				{
					// Every right-aligned item in Items is counted, whether or not it is a status
					// item.
					for( int i=0; i<this.Items.Count; i++ )
						if( this.Items[ i ].Alignment == ToolStripItemAlignment.Right )
						{
							index--;
							if( index == -1 )
							{
								translatedIndex = i;
								break;
							}
						}
				}
				// The alignment must already be Right before this point so that later insertions
				// count this item.
				this.Items.Insert( translatedIndex, item );
			}

			// Add the item's preferred visibility
			this.preferredItemVisibility.Add( item, true );

			// Set double click support
			item.DoubleClickEnabled = this.enableDoubleClick;
			
			// Redo layout
			this.LayoutStatusStrips();
		}

		/// <summary>
		/// Removes an item from the preferred visibiolity collection.
		/// </summary>
		/// <param name="sender">The <see cref="ArrangedItemsCollection"/> sending the event</param>
		/// <param name="item">The item being removed</param>
		/// <param name="index">The index of the item being removed</param>
		private void OnStatusItemRemoved( object sender, ToolStripItem item, int index )
		{
			// The dictionary entry goes before the layout, which walks only the items that remain
			// in StatusItems.
			this.Items.Remove( item );
			this.preferredItemVisibility.Remove( item );
			this.LayoutStatusStrips();
		}
		#endregion Events Code
		#region Public Properties

		/// <summary>
		/// A collection of status items shown in this status strip.
		/// </summary>
		[Browsable( false )]
		public ArrangedItemsCollection<ToolStripItem> StatusItems
		{
			// Items added or removed through this collection raise the events that keep Items and
			// the visibility dictionary in step.
			get { return this.statusStripItems; }
		}

		/// <summary>
		/// Gets or sets the direction in which unnecessary items are hidden when this status bar
		/// resizes smaller.
		/// </summary>
		[Category( "Behavior" )]
		[Browsable( true )]
		[Description( "Items on which side are hidden first when the menu is resized." )]
		public HideItemsDirectionStyle HideItemsDirection
		{
			get { return this.hideItemsDirection; }
			set 
			{
				if( this.hideItemsDirection != value )
				{
					this.hideItemsDirection = value;
					// Visibility depends on the hiding direction, so a change needs a fresh
					// layout.
					this.LayoutStatusStrips();
				}
			}
		}

		/// <summary>
		/// Gets or set whether the status bar items are to raise double click events.
		/// </summary>
		[Category( "Behavior" )]
		[Browsable( true )]
		[DefaultValue( false )]
		[Description( "Should the status items raise double click events." )]
		public bool EnableDoubleClick
		{
			get { return this.enableDoubleClick; }
			
			set
			{
				// Returns early when nothing changes, which avoids touching every item.
				if( value == this.enableDoubleClick )
					return;

				this.enableDoubleClick = value;
				foreach( ToolStripItem item in this.StatusItems )
				{
					item.DoubleClickEnabled = this.enableDoubleClick;
				}
			}
		}
		#endregion Public Properties
		#region Hide From Toolbox

		/// <summary>
		/// Font used by this menu; always returns the cached theme font.
		/// </summary>
		[Browsable( false )]
		public override System.Drawing.Font Font
		{
			// Always returns the theme font cached in the constructor, whatever was passed to the
			// setter.
			get { return this.ourFont; }
				
			set
			{
				base.Font = value;
			}
		}

		/// <summary>
		/// Hide from toolbox
		/// </summary>
		[Browsable( false )]
		public new Color BackColor
		{
			get	{ return base.BackColor; }
			// The setter ignores every value, so the designer and callers cannot change this
			// property.
			set	{}
		}

		/// <summary>
		/// Hide from toolbox
		/// </summary>
		[Browsable( false )]
		public new bool AutoSize
		{
			get	{ return base.AutoSize; }
			set	{}
		}

		/// <summary>
		/// Hide from toolbox
		/// </summary>
		[Browsable( false )]
		public new Size AutoScrollMargin
		{
			get	{ return base.AutoScrollMargin;	}
			set	{}
		}

		/// <summary>
		/// Hide from toolbox
		/// </summary>
		[Browsable( false )]
		public new Size AutoScrollMinSize
		{
			get	{ return base.AutoScrollMinSize; }
			set	{}
		}

		/// <summary>
		/// Hide from toolbox
		/// </summary>
		[Browsable( false )]
		public new Size MaximumSize
		{
			get	{ return base.MaximumSize; }
			set	{}
		}

		/// <summary>
		/// Hide from toolbox
		/// </summary>
		[Browsable( false )]
		public new Size MinimumSize
		{
			get	{ return base.MinimumSize; }
			set {}
		}
		#endregion Hide From Toolbox
		#region Framework generated

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// MenuStatusStrip
			// 
			this.BackgroundImage = UI.Properties.Resources.tile_menubar;
			this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.Resize += new System.EventHandler( this.MenuStatusStrip_Resize );
			this.ResumeLayout( false );

		}
		#endregion Framework generated
	}
}
