/*
 * Listens to one event of one UI component. Each time the event fires, it appends a timestamped
 * ActionInstance to the shared sequence and adds one to the active context's tally under this
 * action's ID. The ID joins the component's path in the control tree with the event name, so it
 * stays stable between runs. Sequence and tallies are held through weak references, and once
 * either is collected its record is skipped.
 */
using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Forms;

namespace UI.UsageAnalysis
{
	[Serializable]
	public class Action
	{
		private string mID;
		private WeakReference mTallies;
		private WeakReference mSequence;

		[XmlAttribute]
		public string ID
		{
			get { return mID; } set { mID = value; }
		}

		internal Tallies Tallies
		{
			get { return mTallies == null || ! mTallies.IsAlive ? null : mTallies.Target as Tallies; }
		}

		internal ActionSequence Sequence
		{
			get { return mSequence == null || ! mSequence.IsAlive ? null : mSequence.Target as ActionSequence; }
		}

		/// <summary>
		/// Walks up to the top-level parent. For okButton in panel1 on form MainForm of type
		/// App.MainForm from App.exe, the result is "App.exe.App MainForm.panel1.okButton".
		/// </summary>
		private static string GetFullyQualifiedControlName(Control ctl)
		{
			string name = ctl.Name;
			while (ctl.Parent != null)
			{
				ctl = ctl.Parent;
				name = ctl.Name + "." + name;
			}

			if (ctl is Form)
			{
				// Be as specific as we can about the form.
				string t = ctl.GetType().FullName;
				string s = "." + ctl.Name;
				if (t.IndexOf(s) == t.Length - s.Length)
					t = t.Substring(0, t.Length - s.Length);
				name = t + " " + name;
			}

			name = ctl.GetType().Module.Name + "." + name;

			return name;
		}

	
		private static string GetFullyQualifiedComponentName(IComponent component, Control container, int itemNumInContainer)
		{
			if (component is Control)
				return GetFullyQualifiedControlName(component as Control);

			string name = null;
			
			Type t = component.GetType();
			PropertyInfo prop =  t.GetProperty("Name");
			if (prop != null)
			{
				object o = prop.GetGetMethod().Invoke(component, null);
				if (o != null)
					name = o as string;
			}

			// Components without a string Name get their type name plus their position among
			// hooked siblings, e.g. MenuItem2.
			if (name == null)
				name = t.Name + itemNumInContainer;

			return GetFullyQualifiedControlName(container) + "." + name;
		}

		private void HandleEvent(object sender, EventArgs args)
		{
			// Exceptions are swallowed so recording never disturbs the event being listened to.
			try
			{
				if (Sequence != null)
					Sequence.Actions.Add(new ActionInstance(this));

				if (Tallies != null)
					Tallies.ActiveContextTallies.Update(ID, 1);
			}

			catch(Exception)
			{
			}
		}

		internal Action(IComponent component, Control container, int itemNumInContainer, EventInfo evt, ActionSequence sequence, Tallies tallies)
		{
			if (component != null)
			{
				mSequence = new WeakReference(sequence);
				mTallies = new WeakReference(tallies);
				mID = GetFullyQualifiedComponentName(component, container, itemNumInContainer) + "_" + evt.Name;
				try
				{
					evt.AddEventHandler(component, new EventHandler(HandleEvent));
				}

				catch {}
			}
		}

		public Action()
		{
		}
	}
}
