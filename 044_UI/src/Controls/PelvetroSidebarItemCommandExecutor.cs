using System;
using System.Windows.Forms;

namespace UI.Controls
{
	/// <summary>
	/// A subclass of Executor that handles PelvetroSidebarItems properly
	/// </summary>
	public class PelvetroSidebarItemCommandExecutor : Executor
	{
		public override void TriggerAdded(object item, Command cmd)
		{
			// The cast throws InvalidCastException for any item that is not a PelvetroSidebarItem.
			PelvetroSidebarItem ssbi = (PelvetroSidebarItem)item;
			EventHandler evthandler = new EventHandler(Execute);
			ssbi.Click += evthandler;
			base.TriggerAdded (item, cmd);
		}

		public override void SetChecked(object item, bool bCheck)
		{
			PelvetroSidebarItem ssbi = (PelvetroSidebarItem)item;
			// Sets Checked directly rather than through the reflection lookup in the base class.
			ssbi.Checked = bCheck;
		}
	}
}
