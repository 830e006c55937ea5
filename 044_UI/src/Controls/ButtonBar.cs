/*
 * Bottom-docked panel that paints its own background and acts as an extender provider that gives
 * Buttons and Labels a boolean flag. With theme system colors it fills the clipped area below a
 * one-pixel dark top border. Otherwise FillStyle chooses between a solid fill and a fill topped by
 * three separator lines. The flags live in autoResize508, one entry appended per added child, and
 * are read and written by the child's index in Controls. Child controls are re-centered vertically
 * whenever the client size changes.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

namespace UI.Controls {
	[
	Designer (typeof (ButtonBarDesigner)),
	ToolboxBitmap (typeof (ToolStrip)),
	ProvideProperty ("AutoResize508Button", typeof (Button)),
	ProvideProperty ("AutoResize508Label", typeof (Label))
	]
	public class ButtonBar : Panel, IExtenderProvider {
		/// <summary>
		/// Parallel to defaultText: defaultText[i] holds the last Text seen on controlArray[i].
		/// </summary>
		private Control[] controlArray;
		private string[] defaultText;
		/// <summary>
		/// Indexed like Controls, because ControlAdded appends one entry per child in the order
		/// they are added.
		/// </summary>
		public ArrayList autoResize508 = new ArrayList ();
		/// <summary>
		/// While true, the text-change handler returns at once without recording text or resizing.
		/// </summary>
		private bool mIsButtonBarUpdatingText = false;

		private ContainerWindowStyle fillStyle = ContainerWindowStyle.SecondaryWindow_GradientFill;

		public ButtonBar () {
			InitializeComponent ();
			// we are always docked to the bottom
			this.Dock = DockStyle.Bottom;
		}

		private void OnButtonBar_Paint (object sender, PaintEventArgs e) {
			// Nothing is painted when the clip rectangle is empty.
			if (!e.ClipRectangle.IsEmpty) {
				if (UI.Themes.Enterprise.UseSystemColors) {
					#region system colors
					Rectangle rectTopBorder = new Rectangle (0, 0, this.Width, 1);
					Region fillRegion = new Region (e.ClipRectangle);
					// Keeps the fill off the top row so the border drawn afterward is the only
					// paint there.
					fillRegion.Exclude (rectTopBorder);
					Brush fillBrush = new SolidBrush (UI.Themes.Enterprise.ButtonBar.PrimaryWindowBackgroundColor);
					SolidBrush borderBrush = new SolidBrush (SystemColors.ControlDarkDark);

					try {
						e.Graphics.FillRegion (fillBrush, fillRegion);
						e.Graphics.FillRectangle (borderBrush, rectTopBorder);
					} finally {
						fillBrush.Dispose ();
						borderBrush.Dispose ();
					}
					#endregion
				} else {
					// fillStyle is consulted only when the theme is not using system colors.
					switch (fillStyle) {
						case ContainerWindowStyle.PrimaryWindow_SolidFill:
							Brush backgroundBrush = new SolidBrush (UI.Themes.Enterprise.ButtonBar.PrimaryWindowBackgroundColor);
							try {
								e.Graphics.FillRectangle (backgroundBrush, e.ClipRectangle);
							} finally {
								backgroundBrush.Dispose ();
							}

							break;

						case ContainerWindowStyle.SecondaryWindow_GradientFill:
							Brush fillBrush = new SolidBrush (UI.Themes.Enterprise.ButtonBar.ButtonBarBackgroundColor);
							Brush solidLineBrush = new SolidBrush (UI.Themes.Enterprise.ButtonBar.ButtonBarSeparatorTopLineColor);
							Brush midLineBrush = new SolidBrush (UI.Themes.Enterprise.ButtonBar.ButtonBarSeparatorMiddleLineColor);
							Brush endLineBrush = new SolidBrush (UI.Themes.Enterprise.ButtonBar.ButtonBarSeparatorBottomLineColor);
							Pen penSolid = new Pen (solidLineBrush, 1.0f);
							Pen penMid = new Pen (midLineBrush, 1.0f);
							Pen penEnd = new Pen (endLineBrush, 1.0f);

							try {
								// The fill covers only the clip rectangle, while the three
								// separator lines at y = 0, 1 and 2 always span the full width.
								e.Graphics.FillRectangle (fillBrush, e.ClipRectangle);
								e.Graphics.DrawLine (penSolid, 0, 0, this.Width, 0);
								e.Graphics.DrawLine (penMid, 0, 1, this.Width, 1);
								e.Graphics.DrawLine (penEnd, 0, 2, this.Width, 2);
							} finally {
								penSolid.Dispose ();
								penMid.Dispose ();
								penEnd.Dispose ();
								fillBrush.Dispose ();
								solidLineBrush.Dispose ();
								midLineBrush.Dispose ();
								endLineBrush.Dispose ();
							}
							break;

						default: // do nothing
							break;
					} // switch
				} // if use system colors
			} // if can draw in place
		}

		protected override void OnCreateControl () {
			this.CreateControl ();
			// Each time the control is created, the theme height replaces the 40-pixel designer
			// height.
			this.Height = UI.Themes.Enterprise.ButtonBar.Height;
		}

		private void DoParentForm_Resize (object sender, EventArgs e) {
			this.ResizeControls ();
			// Removing itself means this handler runs once per subscription.
			this.FindForm ().Resize -= new System.EventHandler (this.DoParentForm_Resize);
		}

		private void DoParentForm_ResizeEnd (object sender, EventArgs e) {
			this.ResizeControls ();
		}

		private void ResizeControls () {
		} // ResizeControls()

		private void OnButtonBar_ControlTextChanged (object sender, EventArgs e) {
			if (mIsButtonBarUpdatingText) {
				return;
			}

			if (this.controlArray != null) {
				// Stops at the first match; a sender not in the array records nothing, but
				// ResizeControls still runs.
				for (int i = 0; i < this.controlArray.Length; i ++) {
					if (sender == this.controlArray[i]) {
						this.defaultText[i] = this.controlArray[i].Text;
						break;
					}
				}
			}
			ResizeControls ();
		}

		private void OnButtonBar_ControlAdded (object sender, ControlEventArgs e) {
			// Every child gets a flag, Button or not, and it starts as true.
			autoResize508.Add (true);
		}

		[
		Category ("Appearance"),
		Description ("The fill style depends on the type of window that contains the Button Bar.  Primary windows have a solid background, and secondary windows have a gradient background.")
		]
		public ContainerWindowStyle FillStyle {
			get { return fillStyle; }
			set { fillStyle = value; }
		}
		public enum ContainerWindowStyle {
			PrimaryWindow_SolidFill,
			SecondaryWindow_GradientFill,
		}

		[DefaultValue (false)]
		public bool GetAutoResize508Button (Button button) {
			// A removed or reordered control would misalign the flags; the Parent check only
			// guards against controls that are not inside this ButtonBar.
			return (button.Parent == this && (bool) autoResize508[this.Controls.IndexOf (button)]);
		}

		[DefaultValue (false)]
		public bool GetAutoResize508Label (Label label) {
			// Labels use the same index lookup as buttons.
			return (label.Parent == this && (bool) autoResize508[this.Controls.IndexOf (label)]);
		}

		public void SetAutoResize508Button (Button button, bool value) {
			// Writes are ignored for controls whose parent is not this bar, so no flag changes.
			if (button.Parent == this)
				autoResize508[this.Controls.IndexOf (button)] = value;
		}

		public void SetAutoResize508Label (Label label, bool value) {
			if (label.Parent == this)
				autoResize508[this.Controls.IndexOf (label)] = value;
		}

		public bool CanExtend (object extendee) {
			// Exactly the two control types named in the ProvideProperty attributes.
			if (extendee is Button || extendee is Label)
				return true;

			return false;
		}

		private void ButtonBar_ClientSizeChanged (object sender, EventArgs e) {
			// center vertically
			foreach (Control c in this.Controls) {
				// Centers with a 4-pixel downward bias: with Height 40 and a 23-pixel child, (40 +
				// 4 - 23) / 2 = 10 by integer division.
				c.Top = (this.Height + 4 - c.Height) / 2;
			}
		}

		#region Component Designer generated code

		private IContainer components;
		private ToolTip toolTip;

		protected override void Dispose (bool disposing) {
			// The components container owns the tooltip, so disposing it releases the tooltip as
			// well.
			if (disposing && components != null) {
				components.Dispose ();
			}
			base.Dispose (disposing);
		}

		private void InitializeComponent () {
        components = new System.ComponentModel.Container();
			this.toolTip = new System.Windows.Forms.ToolTip(components);
			this.SuspendLayout();
			// 
			// toolTip
			// 
			this.toolTip.ShowAlways = true;
			// 
			// ButtonBar
			// 
			this.AutoScrollMargin = new System.Drawing.Size(6, 6);
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(194)), ((System.Byte)(201)), ((System.Byte)(209)));
			this.Size = new System.Drawing.Size(242, 40);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.OnButtonBar_Paint);
			this.ControlAdded += new System.Windows.Forms.ControlEventHandler(this.OnButtonBar_ControlAdded);
			// Wires child centering to client size changes, alongside the paint and control-added
			// handlers above.
			this.ClientSizeChanged += new System.EventHandler(ButtonBar_ClientSizeChanged);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
