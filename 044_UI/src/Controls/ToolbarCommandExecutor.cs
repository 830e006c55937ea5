using System.Windows.Forms;

namespace UI.Controls
{
	/// <summary>
	/// A subclass of Executor that properly executes Commands in ToolBarButtons.
	/// </summary>
	public class ToolbarCommandExecutor : Executor
	{
		public override void TriggerAdded(object item, Command cmd)
		{
			// ToolBarButton raises no click itself; the owning ToolBar's ButtonClick is used, so
			// the button must already have a Parent.
			ToolBarButton tb = (ToolBarButton)item;
			ToolBarButtonClickEventHandler clickevt = new ToolBarButtonClickEventHandler(toolbar_ButtonClick);
			// Remove then add keeps one handler per toolbar when several of its buttons are
			// registered.
			tb.Parent.ButtonClick -= clickevt;
			tb.Parent.ButtonClick += clickevt;
			base.TriggerAdded (item, cmd);
		}

		public override void SetChecked(object item, bool bCheck)
		{
			// toolbarbuttons have no checked state
			ToolBarButton tb = (ToolBarButton)item;
			// Pushed is only shown for toggle-style buttons, so the style is switched first.
			tb.Style = ToolBarButtonStyle.ToggleButton;
			tb.Pushed = bCheck;
		}

		private void toolbar_ButtonClick(object sender, ToolBarButtonClickEventArgs args)
		{
			Command c = GetCommandForTrigger(args.Button);
			if (c != null) c.Execute();
		}
	}
}
