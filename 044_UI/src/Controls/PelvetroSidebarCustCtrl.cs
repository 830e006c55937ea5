using System.Windows.Forms;
using Crownwood.DotNetMagic.Controls;

namespace UI.Controls
{	
	//====================================================================
	/// <summary>
	/// Provides the ability to have a Node which hosts a custom control.
	/// You use this big lump to drop them anywhere in a sidebar.
	/// 
	/// This control gets special trapped and will always clip to the edge
	/// of the window so it is running long only when you resize the
	/// Splitter to be wider.
	/// </summary>
	//====================================================================
	public class PelvetroSidebarCustCtrl : Node
	{
		/// <summary>
		/// Hosted control; null is allowed, and CustCtrlVisible then reads false and ignores
		/// writes.
		/// </summary>
		Control customControl;

		public PelvetroSidebarCustCtrl(Control customControl)
		{
			this.customControl			= customControl;

			Tooltip						= "";
			// Every instance shares one view class that sizes and places the hosted control
			// instead of drawing text.
			VC							= PelvetroSidebarCustCtrlVC.Instance;
		}

		public Control CustomControl
		{
			get { return customControl; }
		}

		public bool CustCtrlVisible
		{
			get { return (customControl == null) ? false : customControl.Visible; }
			set { if(customControl != null) customControl.Visible = value; }
		}
	}
}
