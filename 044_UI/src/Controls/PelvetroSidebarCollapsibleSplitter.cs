using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using UI;

namespace UI.Controls
{
	//========================================================================
	/// <summary>
	/// Represents a multi-thickness splitter panel that you drag to expand or
	/// contract another window.  This variant is optimized for the PelvetroSidebar.
	/// 
	/// The functional operation is to alternate between expanded/contracted, when
	/// the splitter is dragged to the left (or up using the horizontal breakdown)
	/// the Parent window automatically clamps to the minimum width (or height) of
	/// the Parent window.  When the splitter is dragged back, the width (or height)
	/// is restored.
	/// </summary>
	//========================================================================
	internal class PelvetroSidebarCollapsibleSplitter : System.Windows.Forms.UserControl
	{
		#region Fields
		/// <summary>
		/// Used for generating the gradient like coloring on the splitters.
		/// </summary>
		System.Collections.ArrayList	colorsArray = new System.Collections.ArrayList();
		bool							isHorizontal;
		System.Windows.Forms.Control	controlOne;
		System.Windows.Forms.Control	controlTwo;
		bool							onEdge;
		System.Drawing.Size				lastSize1 = new System.Drawing.Size(0, 0);
		#endregion

		#region Properties
		[Category("Splitter"), Description("Splitter orientation")]
		public bool Horizontal
		{
			get { return isHorizontal; }
			set { isHorizontal = value; }
		}

		[Category("Splitter"), Description("Left -OR- Top control the splitter controls.")]
		public System.Windows.Forms.Control ControlOne
		{
			get { return controlOne;	}
			set { controlOne = value; }
		}

		[Category("Splitter"), Description("Right -OR- Bottom control the splitter controls.")]
		public System.Windows.Forms.Control ControlTwo
		{
			get { return controlTwo; }
			set { controlTwo = value; }
		}

		[Category("Splitter"), Description("Get/Set the splitter thickness.")]
		public int Thickness
		{
			get { return isHorizontal ? Height : Width; }
			set { if(isHorizontal) Height = value; else Width = value; }
		}

		internal bool OnEdge
		{
			get { return onEdge; }
			// The cursor follows the state: no resize cursor while collapsed, since drags are
			// ignored then.
			set { onEdge = value; Cursor = onEdge ? Cursors.Default : Cursors.VSplit; }
		}

		internal int LastWidth
		{
			get { return lastSize1.Width; }
			set { lastSize1.Width = value; }
		}
		#endregion

		public PelvetroSidebarCollapsibleSplitter()
		{
			InitializeComponent();

			// Defaults for thickness [4] and OnEdge [false].
			Thickness									= 4;
			OnEdge										= false;

			// Get the darker color
			if(SystemInformation.HighContrast)
			{
				BackColor = SystemColors.ControlDarkDark;
			}
			else
			{
				BackColor = Color.FromArgb(204, 204, 204);
			}
		}

		#region Component Designer generated code
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// PelvetroSidebarCollapsibleSplitter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.Name = "PelvetroSidebarCollapsibleSplitter";
			this.Size = new System.Drawing.Size(4, 480);
			this.ResumeLayout(false);
		}
		#endregion

		#region Events
		protected override void OnMouseUp(MouseEventArgs e)
		{
			// First, check for the left mouse button -> bail if anything else.
			if(e.Button != MouseButtons.Left)
				return;

			// Bail out if the OnEdge property is true, because that means the splitter is (or at
			// lease should be) docked on the left edge, and can only be opened with the button.
			if(OnEdge)
				return;

			// e.X is relative to the splitter at the parent's right edge, so adding it gives the
			// released width, clamped to the theme minimum. Example: a parent 200 wide released at
			// X = -50 gives 150, unless that is below Sidebar.Width.
			int newWidth = Parent.Width + e.X < Themes.Enterprise.Sidebar.Width ? Themes.Enterprise.Sidebar.Width : Parent.Width + e.X;

			if(Parent.Width != newWidth)
			{
				Parent.Width = newWidth;
			}
		}

		/// <summary>
		/// Click event handler for the Open/Close button.  Processes the Splitter OnEdge transition
		/// states.  This works by saving the size of the first control so that its width
		/// can be restored when the sidebar is reopened.
		/// </summary>
		internal void CollapseButton_Click(object sender, EventArgs e)
		{
			// The first the nice thing we do is bail out if there is no control to
			// change the size of (or in this case, PelvetroSidebar with an empty panel).
			if(controlOne == null)
				return;

			int IAmWidth = 1;

			// Store this control's size, we will need to resize to get the 
			// CollapsibleSplitter to stay flush with the Sidebar with
			// different width Control One sizes.
			Size IAmSize = Size;

			// Effectively toggle the Expanded/Contracted mode of the Sidebar
			if(OnEdge)
			{
				// Expanding: the parent becomes the splitter size plus the saved panel width, e.g.
				// 4 + 156 = 160, and the height comes from the full-height splitter. Callers pass
				// null or the splitter itself, and neither argument is read.
				OnEdge = false;
				// Need to offset the sidebar's width back to its original width.
				IAmSize.Width += lastSize1.Width;

				if(Parent != null)
				{
					// The theme minimum is restored so later drags cannot shrink the sidebar below
					// it.
					Parent.MinimumSize	= new Size(Themes.Enterprise.Sidebar.Width, 0);
				}
			}
			else
			{
				// Collapsing: the panel size is saved before the parent shrinks to the splitter's
				// own size, floored by the 34-pixel minimum.
				OnEdge = true;
				lastSize1 = controlOne.Size;
				if(Parent != null)
				{
					Parent.MinimumSize	= new Size(34, 0);
				}
			}

			// AUTOSIZE SIDEBAR WINDOW
			if(IAmWidth != 0 && Parent != null)
			{
				Parent.Size = IAmSize;
			}
		}
		#endregion
	}
}
