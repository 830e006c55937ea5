/*
 * Executor binds trigger objects to Commands in a Hashtable and runs the bound Command when a
 * trigger fires. TriggerAdded stores the pair and, through reflection, attaches Execute to any
 * Click event the item has. SetEnabled and SetChecked set properties of those names by reflection
 * and do nothing when the item lacks them.
 */
using System;
using System.Reflection;
using System.Windows.Forms;
using System.Collections;

namespace UI.Controls
{
	/// <summary>
	/// A class used to automatically execute Commands from controls, such as MenuItems, MenuButtons, and ToolBarButtons.
	/// </summary>
	public class Executor
	{
		public const string DEFAULT_ENABLED_PROPERTY_NAME = "Enabled";
		public const string DEFAULT_CHECKED_PROPERTY_NAME = "Checked";
		public const string DEFAULT_CLICK_EVENT_NAME = "Click";

		private Hashtable mTriggers = new Hashtable();
		protected Hashtable Triggers{ get{ return mTriggers; }}

		public virtual void SetEnabled(object item, bool enabled)
		{
			InvokeBoolPropertySetter(item, DEFAULT_ENABLED_PROPERTY_NAME, enabled);
		}

		public virtual void SetChecked(object item, bool bChecked)
		{
			InvokeBoolPropertySetter(item, DEFAULT_CHECKED_PROPERTY_NAME, bChecked);
		}

		protected Command GetCommandForTrigger(object item)
		{
			// Returns null for an object that was never registered.
			return mTriggers.ContainsKey(item) ? mTriggers[item] as Command : null;
		}

		protected bool InvokeBoolPropertySetter(object o, String propertyName, bool value)
		{
			PropertyInfo prop = o.GetType().GetProperty(propertyName);
			if (prop != null) prop.SetValue(o, value, null);
			// Tells the caller whether the property existed; a missing property is not an error.
			return prop != null;
		}

		protected void Execute(object sender, EventArgs e)
		{
			if (e is MouseEventArgs)
			{ 
				// For mouse clicks only the left button runs the Command.
				if (((MouseEventArgs)e).Button == MouseButtons.Left)
				{
					Command c = GetCommandForTrigger(sender); 
					if (c != null) c.Execute();
				}
			}
			else
			{
				Command c = GetCommandForTrigger(sender); 
				if (c != null) c.Execute();
			}
		}
		public virtual void TriggerAdded(object item, Command cmd)
		{
			// Hashtable.Add throws for an item already registered, before any handler is attached.
			mTriggers.Add(item, cmd);
			EventInfo evtClick = item.GetType().GetEvent(DEFAULT_CLICK_EVENT_NAME);
			if (evtClick != null) 
			{
				evtClick.AddEventHandler(item, new EventHandler(Execute));
			}
		}
	}
}
