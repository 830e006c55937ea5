/*
 * Paints a ToolStrip as a breadcrumb bar: a one-pixel bevel line along the bottom of the strip, a
 * themed fill with a dark border behind selected buttons, and system menu colors for text, arrows
 * and item backgrounds inside drop-downs. Buttons and drop-down buttons share
 * DrawButtonBackground. A split button gets a second outline around its arrow part. Each handler
 * creates its brushes and pens and disposes them in a finally block.
 */
using System.Drawing;
using System.Windows.Forms;

using UI.Controls;

namespace UI.Controls {
	internal class BreadCrumbBarToolStripRenderer : ToolStripRenderer {
		protected override void OnRenderToolStripBackground (ToolStripRenderEventArgs e) {
			SolidBrush brush = new SolidBrush (UI.Themes.Enterprise.BreadCrumbsBar.BevelColor);
			try {
				// Only the bottom pixel row is filled, at y = Height - 1; for a 24-pixel strip
				// that is y = 23, and the rest of the background is not painted here.
				e.Graphics.FillRectangle (brush, 0, e.ToolStrip.Height - 1, e.ToolStrip.Width, 1);
			} finally {
				brush.Dispose ();
			}
		}

		protected override void OnRenderButtonBackground (ToolStripItemRenderEventArgs e) {
			DrawButtonBackground (e);
		}

		protected override void OnRenderDropDownButtonBackground (ToolStripItemRenderEventArgs e) {
			DrawButtonBackground (e);
		}

		protected override void OnRenderArrow (ToolStripArrowRenderEventArgs e) {
			// Only items inside a drop-down are recolored; items on the bar itself keep the arrow
			// color already set in e.
			if (e.Item.IsOnDropDown) {
				if (e.Item.Selected) {
					e.ArrowColor = SystemColors.HighlightText;
				} else {
					e.ArrowColor = SystemColors.MenuText;
				}
			}

			base.OnRenderArrow (e);
		}

		protected override void OnRenderItemText (ToolStripItemTextRenderEventArgs e) {
			// As with arrows, only drop-down items switch to highlight or menu text colors before
			// the base class draws the text.
			if (e.Item.IsOnDropDown) {
				if (e.Item.Selected) {
					e.TextColor = SystemColors.HighlightText;
				} else {
					e.TextColor = SystemColors.MenuText;
				}
			}

			base.OnRenderItemText (e);
		}

		protected override void OnRenderMenuItemBackground (ToolStripItemRenderEventArgs e) {
			Rectangle rBackground = new Rectangle (0, 0, e.Item.Width, e.Item.Height);
			// The border is one pixel smaller than the fill because DrawRectangle with a 1-pixel
			// pen covers Width + 1 pixels; a 100x22 item gets a fill from 0 to 99 and an outline
			// from 0 to 99.
			Rectangle rBorder = new Rectangle (0, 0, e.Item.Width - 1, e.Item.Height - 1);

			if (e.Item.Selected) {
				SolidBrush backgroundBrush = new SolidBrush (SystemColors.GradientInactiveCaption);
				SolidBrush borderBrush = new SolidBrush (SystemColors.ControlDarkDark);
				Pen borderPen = new Pen (borderBrush);

				try {
					e.Graphics.FillRectangle (backgroundBrush, rBackground);
					e.Graphics.DrawRectangle (borderPen, rBorder);
				} finally {
					backgroundBrush.Dispose ();
					borderBrush.Dispose ();
					borderPen.Dispose ();
				}
			} else {
				SolidBrush backgroundBrush = new SolidBrush (SystemColors.Window);

				try {
					e.Graphics.FillRectangle (backgroundBrush, rBackground);
				} finally {
					backgroundBrush.Dispose ();
				}
			}
			base.OnRenderMenuItemBackground (e);
		}

		public virtual void DrawButtonBackground (ToolStripItemRenderEventArgs e) {
			// Unselected buttons get nothing painted here.
			if (e.Item.Selected) {
				Rectangle rPrimary = Rectangle.Empty;
				// Matches the exact runtime type name, so a subclass of these types hits no case
				// and rPrimary stays Rectangle.Empty.
				switch (e.Item.GetType ().ToString ()) {
					case "System.Windows.Forms.ToolStripButton":
						rPrimary = new Rectangle (0, 0, e.Item.Width - 1, e.Item.Height - 1);
						break;

					case "System.Windows.Forms.ToolStripDropDownButton":
						rPrimary = new Rectangle (0, 0, e.Item.Width - 1, e.Item.Height - 1);
						break;

					case "System.Windows.Forms.ToolStripSplitButton":
						ToolStripSplitButton sb = (ToolStripSplitButton)e.Item;
						// The main part stops short of the arrow part: with Width 60 and
						// DropDownButtonWidth 11 the rectangle is 51 wide.
						rPrimary = new Rectangle (0, 0, e.Item.Width + 2 - sb.DropDownButtonWidth, e.Item.Height - 1);
						break;
				}

				SolidBrush brushBackground = new SolidBrush (UI.Themes.Enterprise.BreadCrumbsBar.ScrollButtonFocusColor);
				SolidBrush brushBorder = new SolidBrush (SystemColors.ControlDarkDark);
				Pen penBorder = new Pen (brushBorder);

				try {
					e.Graphics.FillRectangle (brushBackground, rPrimary);

					e.Graphics.DrawRectangle (penBorder, rPrimary);

					if (e.Item.GetType ().ToString () == "System.Windows.Forms.ToolStripSplitButton") {
						ToolStripSplitButton sb = (ToolStripSplitButton)e.Item;
						// Outlines the arrow part without filling it: in the same example it
						// starts at x = 51 and is 8 wide, ending inside the 60-pixel item.
						Rectangle rSecondary = new Rectangle (e.Item.Width + 2 - sb.DropDownButtonWidth, 0, sb.DropDownButtonWidth - 3, e.Item.Height - 1);
						e.Graphics.DrawRectangle (penBorder, rSecondary);
					}
				} finally {
					brushBackground.Dispose ();
					brushBorder.Dispose ();
					penBorder.Dispose ();
				}
			}
		}
	}
}
