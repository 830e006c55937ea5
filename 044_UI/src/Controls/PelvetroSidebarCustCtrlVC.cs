using System.Drawing;
using System.Windows.Forms;

using Crownwood.DotNetMagic.Controls;

namespace UI.Controls
{

	/// -----------------------------------------------------------------------
	/// <summary>
	///		A Custom Control VC is responsible for drawing and measuring instances
	///		of PelvetroSidebarCustCtrl.
	/// </summary>
	/// -----------------------------------------------------------------------
	internal class PelvetroSidebarCustCtrlVC : Crownwood.DotNetMagic.Controls.DefaultNodeVC
	{
		/// <summary>
		/// Shared by every custom-control node.
		/// </summary>
		static PelvetroSidebarCustCtrlVC theInstance;
		const int					leftMarginPadding = 20;
		const int					verticalPadding = 4;
		const int					verticalGap = 2;
		const int					scrollBarGap = 20;

		public override Size MeasureSize(TreeControl tc, Node n, Graphics g)
		{
			// Other node types fall through to the default measuring.
			if(n is PelvetroSidebarCustCtrl)
			{
				Control c = ((PelvetroSidebarCustCtrl)n).CustomControl;
				if(c == null)
					return base.MeasureSize(tc, n, g);

				// HACK!  Without this, the proper size is not returned the first time and the control spills
				// outside the bounds of the associated Node... and now it works as it should + or - a few pixels
				c.Visible = false;

				// Calculate node size...
				return new Size(c.Width, c.Height + verticalPadding);
			}

			return base.MeasureSize(tc, n, g);
		}


		/// <summary>
		/// Casts unconditionally, so this view class must only be assigned to
		/// PelvetroSidebarCustCtrl nodes.
		/// </summary>
		public override void Draw(TreeControl tc, Node n, Graphics g, Rectangle clipRectangle, int leftOffset, int rightOffset)
		{
			PelvetroSidebarCustCtrl	custCtrlNode			= (PelvetroSidebarCustCtrl)n;
			Control				custCtrl				= custCtrlNode.CustomControl;

			// Make sure we have a good control
			if(custCtrl != null)
			{
				// Get the node point, and convert that to screen text point...
				Point nodePoint = tc.NodePointToClient(new Point(n.Bounds.X, n.Bounds.Y));

				// HACK!  The sizing of controls stopped flowing properly when I added the PelvetroSidebar Node to
				// PelvetroWorkflow -- don't know why exactly, but this fixes it.
				custCtrl.Size = new Size(tc.Width - nodePoint.X - scrollBarGap, custCtrlNode.Size.Height);

				// Pad the location from the node (also based off node size) to center vertically...
				custCtrl.Location = new Point(nodePoint.X, nodePoint.Y + verticalGap);
				// Shown again only after placement, since MeasureSize hides it. Its width runs
				// from the node to scrollBarGap short of the tree's right edge; e.g. a tree 200
				// wide with node X at 10 gives 170.
				custCtrl.Visible = true;
			}
		}

		public override void DrawText(TreeControl tc, Node n, Graphics g, Rectangle rect, int hotLeft)
		{
			// No text is drawn, because a custom control takes its place
		}

		public static PelvetroSidebarCustCtrlVC Instance
		{
			get { return (theInstance != null) ? theInstance : theInstance = new PelvetroSidebarCustCtrlVC(); }
		}
	}
}
