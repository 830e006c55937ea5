/*
 * Shows a score held in a NetPromoter object as a row or column of dots and lets the user change
 * it with the arrow keys or by clicking and dragging. Every input path goes through the Value
 * setter, which raises ValueChanged and, when an input handler has set mManualChange beforehand,
 * also raises ManualChange once and clears the flag. The dot size and caret rectangle are cached
 * and emptied whenever size, orientation or value changes, so the next paint recomputes them.
 * OnPaint draws every dot from NetPromoter.MAX_VALUE down to 0 and then a triangular caret over
 * the dot for the current value.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

namespace UI.Controls
{
	public class Evaluator : UI.Controls.PelvetroUserControl
	{
		private System.ComponentModel.IContainer components;
		NetPromoter mScore = new NetPromoter();
		bool mManualChange = false;
		EOrientation mOrientation = EOrientation.Horizontal;

		public event EventHandler ValueChanged;
		public event EventHandler ManualChange;

		public Evaluator()
		{
			// Lets the control take focus, which keyboard input and the focused caret colour
			// depend on.
			SetStyle(ControlStyles.Selectable, true);
			InitializeComponent();
			this.Cursor = Cursors.Hand;
			this.MouseDown += new MouseEventHandler(Evaluator_MouseDown);
			this.MouseUp += new MouseEventHandler(Evaluator_MouseUp);
			this.MouseMove += new MouseEventHandler(Evaluator_MouseMove);
			this.Enter += new EventHandler(Evaluator_Enter);
			this.Leave += new EventHandler(Evaluator_Leave);
		}

		/// <summary>
		/// Claims the arrow keys as input so they reach OnKeyDown and do not move focus to another
		/// control.
		/// </summary>
		protected override bool IsInputKey(Keys keyData)
		{
			switch (keyData)
			{
				case Keys.Left:
				case Keys.Up:
				case Keys.Right:
				case Keys.Down:
					return true;
				default:
					return base.IsInputKey(keyData);
			}
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			if (Enabled)
			{
				e.Handled = true;
				// Set before the change so the Value setter raises ManualChange, and cleared
				// afterwards because the setter clears it only when the value actually changes,
				// for example not at either end of the range.
				mManualChange = true;
				switch (e.KeyCode)
				{
					case Keys.Left:
					case Keys.Down:
						Value--;
						break;
					case Keys.Right:
					case Keys.Up:
						Value++;
						break;
					default:
						e.Handled = false;
						break;
				}
				mManualChange = false;
			}

			// Keys other than the arrows go on to the base class.
			if (!e.Handled)
				base.OnKeyDown(e);
		}


		private void Evaluator_Leave(object sender, EventArgs e)
		{
			// Repaints so the caret switches between its focused and unfocused colour.
			Invalidate();
		}

		private void Evaluator_Enter(object sender, EventArgs e)
		{
			Invalidate();
		}

		public enum EOrientation
		{
			Horizontal,
			Vertical
		}
		public EOrientation Orientation
		{
			get { return mOrientation; }
			set
			{
				if (mOrientation != value)
				{
					mOrientation = value;
					// Dot size depends on width or height according to orientation, so the cache
					// is emptied.
					mDotSize = Size.Empty;
					Invalidate();
				}
			}
		}

		private void Evaluator_MouseMove(object sender, MouseEventArgs e)
		{
			if (mDragging)
				SetValueFromPoint(e.Location);
		}

		/// <summary>
		/// Maps the point linearly onto 0..RANGE and truncates; vertically the bottom edge is 0.
		/// With a width of 101 and a RANGE of 10, x = 57 gives 57 / 100 * 10 = 5.7, so 5.
		/// </summary>
		private void SetValueFromPoint(Point p)
		{
			if (Orientation == EOrientation.Horizontal)
				Value = (int)(p.X / (double)(ClientRectangle.Width - 1) * NetPromoter.RANGE);
			else
				Value = (int)((ClientRectangle.Height - 1 - p.Y) / (double)(ClientRectangle.Height - 1) * NetPromoter.RANGE);
		}

		bool mDragging;
		public bool Dragging { get { return mDragging; } }
		/// <summary>
		/// Dragging stops here, and the release point sets the final value as a manual change.
		/// </summary>
		private void Evaluator_MouseUp(object sender, MouseEventArgs e)
		{
			if (Enabled)
			{
				mDragging = false;
				mManualChange = true;
				SetValueFromPoint(e.Location);
				mManualChange = false;
				Invalidate();
			}
		}

		private void Evaluator_MouseDown(object sender, MouseEventArgs e)
		{
			if (Enabled)
			{
				// Only the first value change while dragging raises ManualChange, because the
				// setter clears this flag, and mouse-up sets it again.
				mManualChange = true;
				mDragging = true;
				Focus();
				Invalidate();
			}
		}

		public int Value
		{
			get { return mScore.Value; }
			set
			{
				// The value passes through NetPromoter.ConstrainValue before comparing, so an
				// out-of-range request from a key or a point may be changed before it is stored.
				value = NetPromoter.ConstrainValue(value);
				if (mScore.Value != value)
				{
					mScore.Value = value;
					// The caret position depends on the value, so its cache is emptied.
					mCaretRect = Rectangle.Empty;
					OnValueChanged();
					if (mManualChange)
					{
						mManualChange = false;
						OnManualChange();
					}
					Invalidate();
				}
			}
		}

		private Size mDotSize = new Size();
		private Rectangle mCaretRect = new Rectangle();

		protected override void OnResize(EventArgs e)
		{
			mDotSize = Size.Empty;
			mCaretRect = Rectangle.Empty;
			base.OnResize (e);
		}

		protected void OnValueChanged()
		{
			if (ValueChanged != null)
				ValueChanged(this, EventArgs.Empty);
		}

		protected void OnManualChange()
		{
			if (ManualChange != null)
				ManualChange(this, EventArgs.Empty);
		}

		public Size DotSize
		{
			get
			{
				if (mDotSize.IsEmpty)
				{
					int size = (Orientation == EOrientation.Horizontal) ? ClientRectangle.Width : ClientRectangle.Height;
					// One dot step per unit of RANGE, but never under 5 pixels: a width of 201 and
					// RANGE 10 give 20, a width of 30 gives 5.
					size = Math.Max((size - 1) / NetPromoter.RANGE, 5);
					mDotSize = new Size(size, size);
				}
				return mDotSize;
			}
		}
		public Rectangle CaretRect
		{
			get
			{
				// The caret is a square of CaretBreadth along the control's top or left edge,
				// centred on the current value's dot.
				if (mCaretRect.IsEmpty)
				{
					Rectangle dotRect = GetDotRectForValue(Value);
					Point p;
					if (Orientation == EOrientation.Horizontal)
						p = new Point(dotRect.Left + (dotRect.Width - CaretBreadth) / 2, 0);
					else
						p = new Point(0, dotRect.Top + (dotRect.Height - CaretBreadth) / 2);
					mCaretRect = new Rectangle(p, new Size(CaretBreadth, CaretBreadth));
				}
				return mCaretRect;
			}
		}
		/// <summary>
		/// Dots run along the axis at DotSize steps, counted from the bottom when vertical, and sit
		/// CaretDepth + 1 pixels in from the edge to leave room for the caret. With 20-pixel dots,
		/// value 3 horizontal gives x = 60, y = 11.
		/// </summary>
		private Rectangle GetDotRectForValue(int value)
		{
			int p = value * this.DotSize.Width;
			int x = this.Orientation == EOrientation.Horizontal ? p : CaretDepth + 1;
			int y = this.Orientation == EOrientation.Horizontal ? CaretDepth + 1 : this.ClientRectangle.Height - 1 - p - this.DotSize.Height;
			return new Rectangle(new Point(x, y), this.DotSize);
		}
		private int CaretBreadth { get { return Orientation == EOrientation.Horizontal ? this.DotSize.Width : this.DotSize.Height; } }
		/// <summary>
		/// Half the breadth rounded up, so 20 gives 10 and 5 gives 3.
		/// </summary>
		private int CaretDepth { get { return (CaretBreadth + 1) / 2; } }

		private Color ModifyColorForEnabledStatus(Color c)
		{
			// Disabled controls draw each colour at alpha 64.
			return this.Enabled ? c : Color.FromArgb(64, c);
		}

		private Color GetFillColorForValue(int i)
		{
			// Dots up to and including the current value take their NetPromoter colour, the rest a
			// neutral grey.
			return (i <= this.Value) ? NetPromoter.ColorForValue[i] : SystemColors.ControlDark;
		}

		private Color GetOutlineColorForValue(int i)
		{
			return (i <= this.Value) ? Color.Black : Color.Gray;
		}

		protected override void OnPaint(PaintEventArgs pe)
		{
			Graphics g = pe.Graphics;
			for (int i = NetPromoter.MAX_VALUE; i >= 0; --i)
			{
				Rectangle r = GetDotRectForValue(i);
				Color c = ModifyColorForEnabledStatus(GetFillColorForValue(i));
				Color o = ModifyColorForEnabledStatus(GetOutlineColorForValue(i));
				Brush b = new SolidBrush(c);
				Pen p = new Pen(o);
				// The pen and brush are made for each dot and disposed even if drawing throws.
				try
				{
					g.DrawEllipse(p, r);
					g.FillEllipse(b, r);
				}
				finally
				{
					p.Dispose();
					b.Dispose();
				}
			}
			{
				Rectangle r = this.CaretRect;
				bool horiz = this.Orientation == EOrientation.Horizontal;
				// The triangle's base lies along the edge, with its tip at the caret square's
				// centre pointing toward the dots.
				Point p1 = new Point(r.Left, r.Top);
				Point p2 = new Point(horiz ? r.Right : r.Left, horiz ? r.Top : r.Bottom);
				Point p3 = new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
				Point[] p = new Point[] { p1, p2, p3 };
				Color c = ModifyColorForEnabledStatus(Focused ? SystemColors.Highlight : Color.Black);
				g.FillPolygon(new SolidBrush(c), p);
			}
		}

		#region Component Designer generated code
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
		}
		#endregion
	}
}
