/*
 * Draws one owner-drawn tile of a tile menu: an optional image above up to a set number of lines
 * of centred text, with a checked background, a dotted focus frame and a short separator line. Its
 * width is held to the primary navigation bar's width, and its height grows or shrinks to fit the
 * text, reported through HeightChanged. Clicking with the left button, or pressing Return or Space
 * while active, sets Checked, which raises a cancellable CheckedChanging before CheckedChanged.
 * The checked background bitmaps are shared static images, cut from one resource and released when
 * the last tile is disposed. Enter/MouseEnter and Leave/MouseLeave drive the Active state that
 * draws the focus frame and hover colour.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

using UI.Properties;
using UI.Themes;

namespace UI.Controls
{
	/// <summary>
	/// Owner draw class for Tile in TileMenu component
	/// </summary>
	[ToolboxItem(false)]
	public class Tile : UserControl
	{
		#region Private Constants
		private const int INVALID_IMAGE_INDEX = -1;
		private static readonly Point Origin = new Point(0,0);
       		private const int SELECTION_MARGIN = 5;
                /// <summary>
                /// Top-left corner of the focus frame, inset SELECTION_MARGIN pixels from each
                /// edge.
                /// </summary>
                private static readonly Point SELECTION_RECTANGLE_LOCATION = new Point(SELECTION_MARGIN, SELECTION_MARGIN);
		#endregion //Private Constants

		#region Private Member Variables
		private bool mActive = false;
		private bool mChecked = false;
		private Image mImage = null;
		private ImageList mImageList = null;
		private string mText = null;
		private string mMnemonicText = null;
		/// <summary>
		/// Text actually drawn: Text shortened to maxDisplayTextLength, and shortened again in
		/// TextRectangle if it needs more than maxDisplayableLines lines.
		/// </summary>
		private string mDisplayText = null;

		private int maxDisplayTextLength = 80;
		private int maxDisplayableLines = 2;
		private int mImageIndex = INVALID_IMAGE_INDEX;
		/// <summary>
		/// Cached text area; Rectangle.Empty means it must be measured again, which can also change
		/// the tile height.
		/// </summary>
		private Rectangle mTextRectangle = Rectangle.Empty;

		private static int LineHeight = 0;
		/// <summary>
		/// Shared by all tiles and measured once, from the first Graphics and font given to
		/// MaxTextHeight.
		/// </summary>
		private static int LineSpace = 0;

		private static System.Drawing.Image gCheckedTileBackground = null;
		private static System.Drawing.Image gCheckedTileTop = null;
		private static System.Drawing.Image gCheckedTileMiddle = null;
		/// <summary>
		/// Top, middle and bottom thirds of the checked background, cut lazily for tiles whose
		/// height is not the default.
		/// </summary>
		private static System.Drawing.Image gCheckedTileBottom = null;

		/// <summary>
		/// Live tile count; when it drops to zero the shared bitmaps are disposed.
		/// </summary>
		static int gInstanceCount = 0;

		#endregion //Private Member Variables

		#region Constructors
		static Tile()
		{
			System.Drawing.Bitmap bmp = Properties.Resources.CheckedTileBackground;
			// Crops the resource to the navigation bar's width when the bar is narrower than the
			// bitmap.
			int tileWidth = Enterprise.PrimaryNavBar.Width > bmp.Width ? bmp.Width : Enterprise.PrimaryNavBar.Width;
			gCheckedTileBackground = bmp.Clone(new Rectangle(0,0, tileWidth, bmp.Height), System.Drawing.Imaging.PixelFormat.Undefined);
		}
		public Tile()
		{
			++gInstanceCount;
			// The shared background is null after the last tile was disposed, so it is rebuilt for
			// the next one.
			if (gCheckedTileBackground == null)
			{
				ResetTileBackground();
			}
			Font = Enterprise.Tile.Font;

			InitializeComponent();

			// InitializeComponent sets its own colour, size and font, so the theme values are
			// applied afterwards to override them.
			BackColor = Enterprise.Tile.BackColor;
			ForeColor = Enterprise.Tile.ForeColor;
			Size = Enterprise.Tile.DefaultSize;
			Font = Enterprise.Tile.Font;

			SetStyle(ControlStyles.StandardClick | ControlStyles.Selectable, true);
			UpdateStyles();
		}

		public Tile(string text) : this()
		{
			Text = text; 
		}

		public Tile(string text, ImageList imageList, int imageIndex) : this(text)
		{
			ImageList = imageList;
			ImageIndex = imageIndex;
		}

		public Tile(string text, Image image) : this(text)
		{
			Image = image;
		}

		#endregion //Constructors

		#region Private helper methods
		private static void LoadCustomCheckedBackgroundBitmaps()
		{
			// Cut only once; later calls reuse the three pieces until the last tile's Dispose
			// clears them.
			if (gCheckedTileMiddle == null)
			{
				Bitmap bmp = gCheckedTileBackground as Bitmap;

				// Cuts the bitmap into three horizontal bands; for a 62-pixel-high bitmap the top
				// and bottom are 20 pixels and the middle gets the remaining 22.
				int sectionHeight = bmp.Height / 3;
				Size topAndBottomSize = new Size(bmp.Width, sectionHeight);
				Size middleSize = new Size(bmp.Width, bmp.Height - 2 * sectionHeight);

				gCheckedTileTop = bmp.Clone(new Rectangle(GeneralLayout.PointOfOrigin, topAndBottomSize), System.Drawing.Imaging.PixelFormat.Undefined);
				gCheckedTileBottom = bmp.Clone(new Rectangle(new Point(0, bmp.Height - sectionHeight), topAndBottomSize), System.Drawing.Imaging.PixelFormat.Undefined);
				gCheckedTileMiddle = bmp.Clone(new Rectangle(new Point(0, sectionHeight), middleSize), System.Drawing.Imaging.PixelFormat.Undefined);
			}
		}
		#endregion

		#region Public Helper Methods
		public void ResetTileBackground()
		{
			if (gCheckedTileBackground != null)
			{
				gCheckedTileBackground.Dispose();
			}
			System.Drawing.Bitmap bmp = Properties.Resources.CheckedTileBackground;
			int tileWidth = Enterprise.PrimaryNavBar.Width > bmp.Width ? bmp.Width : Enterprise.PrimaryNavBar.Width;
			gCheckedTileBackground = bmp.Clone(new Rectangle(0,0, tileWidth, bmp.Height), System.Drawing.Imaging.PixelFormat.Undefined);
		}
		#endregion

		#region Private Helper Methods
		private void LoadImageFromImageList()
		{
			Image newImage = null;
			// An index past the end of the list, or no list, gives no image rather than an error.
			if (null != mImageList && INVALID_IMAGE_INDEX != mImageIndex && mImageIndex < mImageList.Images.Count)
			{
				newImage = mImageList.Images[mImageIndex];
			}
			// Repaints only when the resolved image actually changed.
			if (mImage != newImage)
			{
				mImage = newImage;
				Invalidate(); // force repaint
			}
		}
		public override string ToString()
		{
			return mText;
		}
		#endregion //Private Helper Methods

		#region Painting
		protected override void OnPaint (PaintEventArgs e)
		{
			// Draws nothing at all unless the width matches the navigation bar, which
			// Tile_SizeChanged enforces.
			if (Width == Enterprise.PrimaryNavBar.Width)
			{
				base.OnPaint (e);

				int right = Width - 1; // 0 based;
				Graphics dc = e.Graphics;

				// Draw Background
				if (mChecked)
				{
					// In high contrast the checked state is shown by a system-coloured border
					// instead of the background bitmap.
					if (SystemInformation.HighContrast)
					{
						// Draw focus indicator.
						Rectangle border = new Rectangle(0, 0, Width + SystemInformation.FixedFrameBorderSize.Width, Height-1);

						Pen pen = new Pen(mActive? SystemColors.ActiveBorder : SystemColors.InactiveBorder, SystemInformation.FixedFrameBorderSize.Width);
						pen.Alignment = PenAlignment.Inset;
						try
						{
							dc.DrawRectangle(pen, border);
						}
						finally
						{
							pen.Dispose();
						}
					}
					else
					{
						// A default-height tile draws the whole background at once; taller or
						// shorter tiles are built from top, repeated middle and bottom pieces.
						if (Height == Enterprise.Tile.DefaultSize.Height)
						{
							Rectangle destRect = new Rectangle(GeneralLayout.PointOfOrigin, new Size(Enterprise.PrimaryNavBar.Width, 62));
							dc.DrawImage(gCheckedTileBackground, destRect);
						}
						else
						{
							LoadCustomCheckedBackgroundBitmaps();
							Rectangle rect = new Rectangle(GeneralLayout.PointOfOrigin, gCheckedTileTop.Size);
							dc.DrawImage(gCheckedTileTop, rect);
							rect.Location = new Point(0, gCheckedTileTop.Height);
							rect.Size = gCheckedTileMiddle.Size;
							int totalMiddleHeight = Height - gCheckedTileTop.Height - gCheckedTileBottom.Height;
							// Tiles the middle piece at least once until the space between top and
							// bottom is covered; for example height 100 with 20-pixel ends and a
							// 22-pixel middle draws it at 20, 42 and 64, and the bottom drawn
							// afterwards at 80 covers the overrun.
							for (;;)
							{
								dc.DrawImage(gCheckedTileMiddle, rect);
								totalMiddleHeight -= rect.Height;
								if (totalMiddleHeight <= 0) break;
								rect.Location = new Point(0, rect.Top + rect.Height);
							}
							rect.Location = new Point(0, Height - gCheckedTileBottom.Height);
							rect.Size = gCheckedTileBottom.Size;
							dc.DrawImage(gCheckedTileBottom, rect);
						}
					}

					Pen bevelPen = new Pen(Enterprise.PrimaryNavBar.BevelColor, 2);
					try
					{
						// Short bevel strokes at the top and bottom of the right edge.
						dc.DrawLine(bevelPen, right, 0, right, 3);
						dc.DrawLine(bevelPen, right, Height - 4, right, Height);
					}
					finally
					{
						bevelPen.Dispose();
					}
				}
				else
				{
					SolidBrush background = new SolidBrush(BackColor);
					Pen bevelPen = new Pen(Enterprise.PrimaryNavBar.BevelColor, 2);
					try
					{
						dc.FillRectangle(background, ClientRectangle);
						dc.DrawLine(bevelPen, Width - 1, 0, Width - 1, Height);
					}
					finally
					{
						background.Dispose();
						bevelPen.Dispose();
					}
				}
		
				// The high-contrast checked tile already shows its border, so the dotted focus
				// frame is skipped there.
				if (mActive && ((!SystemInformation.HighContrast) || (!mChecked)))
				{
					Pen pen = new Pen(SystemInformation.HighContrast ? SystemColors.ActiveBorder : Color.FromArgb(128,0,0,0), 1);
					try
					{
					pen.DashStyle = DashStyle.Dot;
					if ((!mChecked) || SystemInformation.HighContrast)
					{
						dc.DrawRectangle(pen, ActiveRectangle);
					}
					else
					{
						// A checked tile in normal contrast gets a frame following the theme's
						// rounded outline instead of a plain rectangle.
						dc.DrawLines(pen, Enterprise.Tile.Core.RoundedPoints(Size));
					}
				}
					finally
					{
						pen.Dispose();
					}
				}

				// Draw Image
				if (null != Image)
				{
                    Size tileSize = new Size(Enterprise.PrimaryNavBar.Width, 62);
					// Centres the image horizontally at 9 pixels from the top, scaled to the
					// theme's image size.
					Point imageLocation = new Point((tileSize.Width - Enterprise.Tile.Image.Size.Width)/2, 9);
					Rectangle imageRectangle = new Rectangle(imageLocation, Enterprise.Tile.Image.Size);
					dc.DrawImage(Image, imageRectangle);
				}

				// Draw text
				StringFormat sf = new StringFormat();
				sf.Alignment = StringAlignment.Center;
				Color fgColor = (mActive)? (SystemInformation.HighContrast? SystemColors.HotTrack: Enterprise.Tile.Text.MouseOverColor) : ForeColor;
				// TextRectangle is called during painting, so the first paint after a text change
				// can also resize the tile.
				dc.DrawString(DisplayText, Font, new SolidBrush(fgColor), TextRectangle(dc, sf), sf);

				// Draw Separator Line
				Pen linePen = new Pen(Enterprise.Tile.Separator.Color, 1);
				try
				{
					// Centres a 50-pixel separator on the bottom row; with width 80 it runs from
					// 15 to 65.
					int linemargin = (Width - 50)/2;
					dc.DrawLine(linePen, linemargin, Height-1, linemargin + 50, Height-1);
				}
				finally
				{
					linePen.Dispose();
				}
			}
		}
		#endregion //Painting

		#region Events
		public event TileHeightChangedHandler HeightChanged;


		protected virtual void OnHeightChanged(HeightChangedEventArgs e)
		{
			if ( HeightChanged != null )
				HeightChanged( this, e);
		}

		public event TileCheckedChangingHandler	CheckedChanging;

		
		protected virtual void OnCheckedChanging(CheckedChangingEventArgs e)
		{
			if ( CheckedChanging != null )
				CheckedChanging( this, e);
		}

		public event EventHandler CheckedChanged;

		
		protected virtual void OnCheckedChanged(EventArgs e)
		{
			if ( CheckedChanged != null )
				CheckedChanged( this, e);
		}

		/// <summary>
		/// Check tile in Click Event
		/// </summary>
		private void Tile_Click(object sender, EventArgs e)
		{
			// Only a left mouse click checks the tile; Click events that are not mouse events are
			// ignored.
			MouseEventArgs m = e as MouseEventArgs;
			if (m != null && System.Windows.Forms.MouseButtons.Left == m.Button)
			{
				Checked = true;
			}
		}

		private void Tile_Enter(object sender, EventArgs e)
		{
			Active = true;
		}

		private void Tile_Leave(object sender, EventArgs e)
		{
			Active = false;
		}

		private void Tile_KeyUp(object sender, KeyEventArgs e)
		{
			// Return or Space only checks an active tile that is not already checked.
			if (Active && !Checked)
			{
				if (Keys.Return == e.KeyCode || Keys.Space == e.KeyCode)
				{
					Checked = true;
				}
			}
		}
		#endregion //Events

		#region Public Properties
		[Category("Appearance"), Description("The text that should be displayed in the Tile. May be truncated if it does not fit."), Browsable(true)]
		public override string Text
		{
			get
			{
				return mText;
			}
			set
			{
				// Assigning the same text does nothing, so the text area is not measured again.
				if (mText != value)
				{
					mText = value;
					DisplayText = value;
				}
			}
		}

		private string DisplayText
		{
			get
			{
				return mDisplayText;
			}
			set
			{
				// Text longer than maxDisplayTextLength is cut; a null value is stored as an empty
				// string.
				if (value != null && value.Length > maxDisplayTextLength)
				{
					value = value.Substring(0, maxDisplayTextLength);
				}
				if (mDisplayText != value)
				{
					if (null == value)
					{
						mDisplayText = "";
					}
					else
					{
						mDisplayText = value;
					}
					//reset the text rectangle to trigger a height recalc
					mTextRectangle = Rectangle.Empty;
					Invalidate();
				}
			}
		}

		public string MnemonicText
		{
			get
			{
				return mMnemonicText;
			}
			set
			{
				mMnemonicText = value;
			}
		}

		[Category("Appearance"), Description("The ImageList that supplies an image to the Tile.")]
		public ImageList ImageList
		{
			get
			{
				return mImageList;
			}
			set
			{
				if (mImageList != value)
				{
					mImageList = value;
					if (INVALID_IMAGE_INDEX != mImageIndex)
					{
						// reload image with new ImageList
						LoadImageFromImageList();
					}
				}
			}
		}

		[Category("Appearance"), Description("The index of an Image within the ImageList associated with the Tile.")]
		public int ImageIndex
		{
			get
			{
				return mImageIndex;
			}
			set
			{
				// Any value below -1 is treated as "no image".
				if (value < INVALID_IMAGE_INDEX)
				{
					value = INVALID_IMAGE_INDEX;
				}
				if (value != mImageIndex)
				{
					mImageIndex = value;
					if (null != mImageList)
					{
						LoadImageFromImageList();
					}
				}
			}
		}

		[Category("Appearance"), Description("The Image displayed by the Tile")]
		public Image Image
		{
			get
			{
				return mImage;
			}
			set
			{
				if (mImage != value)
				{
					mImage = value;
					// A directly set image replaces any image-list image, so the index is cleared
					// to keep the two from disagreeing.
					mImageIndex = INVALID_IMAGE_INDEX;
				}
			}
		}

		[Category("Appearance"), Description("Is the Tile currently checked (indented)?")]
		public bool Checked
		{
			get
			{
				return mChecked;
			}
			set
			{
				if (mChecked != value)
				{
					// Handlers can set Cancel to keep the old state; only when not cancelled is
					// the value stored, the tile repainted and CheckedChanged raised.
					CheckedChangingEventArgs intercept = new CheckedChangingEventArgs(value);
					OnCheckedChanging(intercept);
					if (!intercept.Cancel)
					{
						mChecked = value;
						Invalidate();
						OnCheckedChanged(EventArgs.Empty);
					}
				}
			}
		}

		private Rectangle ActiveRectangle
		{
			get
			{
				// Inset by the margin on all sides, with 2 more pixels off the width for the
				// bevel; an 80 by 62 tile gives a 68 by 52 frame at (5, 5).
				Size size = new Size(Width - SELECTION_MARGIN - SELECTION_MARGIN - 2, Height - SELECTION_MARGIN - SELECTION_MARGIN);
				
				return new Rectangle(SELECTION_RECTANGLE_LOCATION, size);
			}
		}

		static private int MaxTextHeight(Graphics g, Font fnt, int maxDisplayableLines)
		{
			// Line height comes from "Hg" and the extra gap from measuring two lines; for example
			// 15 and 31 give a gap of 1, so 2 lines allow 31 pixels.
			if (0 == LineHeight)
			{
				SizeF sz = new SizeF(5000, 5000);
				sz = g.MeasureString("Hg", fnt);
				LineHeight = (int)sz.Height;
				sz = g.MeasureString("H\ng", fnt);
				LineSpace = (int)sz.Height - LineHeight * 2;
			}
			return maxDisplayableLines * LineHeight + LineSpace;
		}

		private Rectangle TextRectangle(Graphics g, StringFormat sf)
		{
			// Measured only when the cache is empty and the width is correct; otherwise the cached
			// rectangle is returned.
			if (Rectangle.Empty == mTextRectangle && this.Width == Enterprise.PrimaryNavBar.Width)
			{
                // Leaves the margin on both sides plus 4 pixels; a width of 80 gives 66.
                int textWidth = this.Width - SELECTION_MARGIN - SELECTION_MARGIN -  (2 * 2);
				SizeF sz = new SizeF (textWidth, MaxTextHeight(g, Font, maxDisplayableLines));

				int charFit;
				int lineFill;
				sz = g.MeasureString(mDisplayText, Font, sz, sf, out charFit, out lineFill); 
				// When more lines are needed than allowed, keeps only the characters that fit the
				// allowed lines.
				if( lineFill > maxDisplayableLines )
					mDisplayText = mDisplayText.Substring(0, charFit);

				// The tile height follows the text: the default height minus 15 plus the measured
				// text height, raising HeightChanged when it differs.
				int newHeight = Enterprise.Tile.DefaultSize.Height - 15 + (int)sz.Height;
				if (newHeight != Height)
				{
					int oldHeight = Height;
					Height = newHeight;
					OnHeightChanged(new HeightChangedEventArgs(oldHeight, Height));
				}
				// Places the text 6 pixels above the bottom edge, 7 pixels from the left.
				mTextRectangle = new Rectangle (7, Height - 4 - 2 - (int)sz.Height, textWidth, (int)sz.Height);
			}
			return mTextRectangle;
		}

		private void Tile_SizeChanged(object sender, EventArgs e)
		{
			// Width is always held to the navigation bar's width; only the height may vary.
			if (Width != Enterprise.PrimaryNavBar.Width)
			{
				Width = Enterprise.PrimaryNavBar.Width;
			}
		}

		[Category("Appearance"), Description("Does the Tile have the focus?")]
		public bool Active
		{
			get
			{
				return mActive;
			}
			set
			{
				if (mActive != value)
				{
					mActive = value;
					Invalidate();
				}
			}
		}

		internal int MaxDisplayTextLength
		{
			get
			{
				return maxDisplayTextLength;
			}
			set
			{
				// Zero or negative lengths are rejected with a message from the string table.
				if (value <= 0)
				{
					throw new ArgumentException(Resources.StringTable.GetString("TILE_MAXDISPLAYTEXTLENGTH_SHOULD_BE_POSITIVE") + " : " + value.ToString());
				}
				if (maxDisplayTextLength != value)
				{
					maxDisplayTextLength = value;
					//reset the text rectangle to trigger a height recalc
					mTextRectangle = Rectangle.Empty;
					Invalidate();
				}
			}
		}

		internal int MaxDisplayableLines
		{
			get
			{
				return maxDisplayableLines;
			}
			set
			{
				if (value <= 0)
				{
					throw new ArgumentException(Resources.StringTable.GetString("TILE_MAXDISPLAYABLELINES_SHOULD_BE_POSITIVE") + " : " + value.ToString());
				}
				if (maxDisplayableLines != value)
				{
					maxDisplayableLines = value;
					//reset the text rectangle to trigger a height recalc
					mTextRectangle = Rectangle.Empty;
					Invalidate();
				}
			}
		}
		#endregion //Public Properties

		#region Base Class Overrides
		protected override void Dispose(bool disposing) 
		{
			if( disposing )
			{
				if (components != null)
				{
					components.Dispose();
				}
				--gInstanceCount;
				// The last tile disposed releases all the shared bitmaps and sets them to null so
				// a later tile rebuilds the background.
				if (gInstanceCount <= 0)
				{
					if (gCheckedTileBackground != null)
					{
						gCheckedTileBackground.Dispose();
						gCheckedTileBackground = null;
					}
					if (gCheckedTileTop != null)
					{
						gCheckedTileTop.Dispose();
						gCheckedTileTop = null;
					}
					if (gCheckedTileMiddle != null)
					{
						gCheckedTileMiddle.Dispose();
						gCheckedTileMiddle = null;
					}
					if (gCheckedTileBottom != null)
					{
						gCheckedTileBottom.Dispose();
						gCheckedTileBottom = null;
					}
				}
			}
			base.Dispose( disposing );
		}
		#endregion

		#region Designer Generated Code
		private System.ComponentModel.IContainer components;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.BackColor = System.Drawing.SystemColors.Control;
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "Tile";
			this.Size = new System.Drawing.Size(80, 62);
			this.Click += new System.EventHandler(this.Tile_Click);
			this.SizeChanged += new System.EventHandler(this.Tile_SizeChanged);
			this.Enter += new System.EventHandler(this.Tile_Enter);
			this.MouseEnter += new System.EventHandler(this.Tile_Enter);
			this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.Tile_KeyUp);
			this.Leave += new System.EventHandler(this.Tile_Leave);
			this.MouseLeave += new System.EventHandler(this.Tile_Leave);

		}
		#endregion

	} // Tile

	#region Event Argument Classes
	public class HeightChangedEventArgs
	{
		/// <summary>
		/// Height before and after a text-driven resize.
		/// </summary>
		public int OldHeight;
		public int NewHeight;

		internal HeightChangedEventArgs(int oldHeight, int newHeight)
		{
			OldHeight = oldHeight;
			NewHeight = newHeight;
		}
	}

	public class CheckedChangingEventArgs
	{
		/// <summary>
		/// Set to true by a CheckedChanging handler to stop the change; NewValue is the state being
		/// requested.
		/// </summary>
		public bool Cancel;
		public readonly bool NewValue;

		internal CheckedChangingEventArgs (bool newValue)
		{
			NewValue = newValue;
			Cancel = false;
		}
	}
	#endregion //Event Argument Classes
}
