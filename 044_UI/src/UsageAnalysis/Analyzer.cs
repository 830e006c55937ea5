/*
 * Singleton that records how the user drives a WinForms app. Start subscribes to Application.Idle
 * and ApplicationExit, then looks for a temp file left by a run that never reached Save. On idle,
 * newly created forms are walked by reflection and a Click Action is attached to each leaf
 * component; the running sequence goes to the temp file at most every two minutes. On exit,
 * sequence and tallies are saved and the temp file removed.
 */
using System;
using System.IO;
using System.Threading;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Reflection;
using System.ComponentModel;

namespace UI.UsageAnalysis
{
	public class Analyzer
	{
		private int mLastOpenFormsCount;
		/// <summary>
		/// Holds names of form types already handled. A type stays here even when a HookingForm
		/// handler vetoed it, so each form class is considered once.
		/// </summary>
		private List<string> mHookedList;
		private List<UI.UsageAnalysis.Action> mActions;
		private Tallies mTallies;
		private ActionSequence mSequence;
		private static Analyzer theInstance = null;
		private DateTime mLastTempSave = DateTime.MinValue;

		public event HookingFormHandler HookingForm;
		public event HookingComponentHandler HookingComponent;
		public event AbendDetectedHandler AbendDetected;

		public Tallies Tallies { get {return mTallies;} }
		public ActionSequence Sequence { get {return mSequence;} }
		/// <summary>
		/// Created on first access; the sequence and tallies exist from then on, but nothing is
		/// hooked until Start.
		/// </summary>
		public static Analyzer Instance { get { if(theInstance == null) theInstance = new Analyzer(); return theInstance; } }

		private void OnAppIdle(object sender, EventArgs args)
		{
			// Forms are rescanned only when the open-form count changes. A form that opens while
			// another closes between idle ticks is not seen until the next change.
			if (Application.OpenForms.Count != mLastOpenFormsCount)
			{
				mLastOpenFormsCount = Application.OpenForms.Count;
				foreach (Form f in Application.OpenForms)
				{
					if (f.Created)
					{ 
						bool hooked = false;
						foreach (string n in mHookedList)
						{
							if (f.GetType().ToString() == n)
								hooked = true;
						}
						if (!hooked)
						{ 
							bool doHook = true;
							if (HookingForm != null)
							{
								HookingFormEventArgs hfea = new HookingFormEventArgs(f);
								HookingForm(this, hfea);
								doHook = hfea.DoHook;
							}

							if (doHook)
								HookEvents(f);

							mHookedList.Add(f.GetType().ToString());
						}
					}
				}
			}

			TimeSpan dt = DateTime.UtcNow - mLastTempSave;
			// mLastTempSave only advances on a successful write, so a failed temp save is retried
			// on the next idle tick.
			if (dt.TotalSeconds > 2*60)
				SaveTemp();
		}

		private void OnAppExit(object sender, EventArgs args)
		{
			Save();
		}

		private Analyzer()
		{
			mHookedList = new List<string>();
			mActions = new List<Action>();
			
			mSequence = ActionSequence.MakeForActiveContext();
			mTallies = Tallies.MakeForActiveContext();
		}

		public void Start(string appInfo)
		{
			Application.Idle		+= new EventHandler(OnAppIdle);
			Application.ApplicationExit	+= new EventHandler(OnAppExit);
			CheckAbend();
		}

		public class HookingFormEventArgs : EventArgs
		{
			public readonly Form Form;
			public bool	DoHook;

			public HookingFormEventArgs(Form f)
			{
				Form = f;
				DoHook = true;
			}
		}

		public class HookingComponentEventArgs : EventArgs
		{
			public readonly IComponent Component;
			public bool	DoHook;

			public HookingComponentEventArgs(IComponent comp)
			{
				Component = comp;
				DoHook = true;
			}
		}
		
		public class AbendDetectedArgs
		{
			public DateTime ApproximateTime;
			public ActionSequence LastActions;
		}

		public delegate void HookingFormHandler(object sender, HookingFormEventArgs args);
		public delegate void HookingComponentHandler(object sender, HookingComponentEventArgs args);
		public delegate void AbendDetectedHandler(object sender, AbendDetectedArgs args);

		private void CheckAbend()
		{
			// A temp file at startup means the last run never reached Save, which deletes it. The
			// abend count goes up, and handlers get the file's local write time and its sequence,
			// or null if it could not be read.
			if (File.Exists(TempFilePath))
			{
				ActionSequence temp = Util.DeserializeFromXml<ActionSequence>(TempFilePath);
				mTallies.ActiveContextTallies.AbendCount++;
				if (AbendDetected != null)
				{
					AbendDetectedArgs a = new AbendDetectedArgs();
					a.ApproximateTime = File.GetLastWriteTime(TempFilePath);
					a.LastActions = temp;
					AbendDetected(this, a);
				}
			}

			// Writes the current sequence at once, so an abnormal end of this run leaves its own
			// temp file.
			SaveTemp();
		}

		public static string TempFileName
		{
			get { return "tmp.xml"; }
		}

		public static string TempFilePath
		{
			get { return Util.DataFolder + TempFileName; }
		}

		private void SaveTemp()
		{
			try
			{
				mSequence.Save(TempFilePath);
				mLastTempSave = DateTime.UtcNow;
			}
			catch(Exception)
			{
			}
		}

		#region HookEvents

		/// <summary>
		/// Hooks each IComponent item of every collection property named propName, numbering only
		/// those items. Children of a non-control component are named against the nearest control
		/// container. Returns how many Actions were created below.
		/// </summary>
		private int HookChildren(string propName, Type t, IComponent component, Control container)
		{
			int	retval = 0;

			PropertyInfo[] props = GetProperties(t, propName);

			foreach (PropertyInfo prop in props)
			{
				if (prop != null)
				{
					MethodInfo m = prop.GetGetMethod();
					if (m != null)
					{
						object o = m.Invoke(component, null);
						if (o != null)
						{
							System.Collections.ICollection ic = o as System.Collections.ICollection;
							if (ic != null)
							{
								Control ctr = component as Control;
								if (ctr == null)
									ctr = container;

								int itemNum = 0;
								foreach (object c in ic)
								{
									IComponent ci = c as IComponent;
									if (ci != null)
									{
										retval += DoHookEvents(ci, ctr, itemNum);
										itemNum++;
									}
								}
							}
						}	
					}
				}
			}

			return retval;
		}

		private static PropertyInfo[] GetProperties(Type t, string propName)
		{
			try
			{
				PropertyInfo prop = t.GetProperty(propName);
				return new PropertyInfo[] { prop };
			}
			catch (AmbiguousMatchException)
			{
				// More than one property carries this name: collect every public one.
				PropertyInfo[] props = t.GetProperties(BindingFlags.Public | BindingFlags.Instance);
				List<PropertyInfo> pl = new List<PropertyInfo>();
				foreach (PropertyInfo p in props)
				{
					if (p.Name == propName)
						pl.Add(p);
				}

				props = new PropertyInfo[pl.Count];
				int i = 0;
				foreach (PropertyInfo p in pl)
					props[i++] = p;

				return props;
			}
		}

	
		/// <summary>
		/// Descends first; Click is hooked only when nothing below produced an Action. A panel with
		/// two hooked buttons returns 2 and keeps its own Click unhooked, while an empty panel gets
		/// one Action.
		/// </summary>
		private int DoHookEvents(IComponent component, Control container, int itemNum)
		{
			Type t = component.GetType();

			int retval = 0;

			retval += HookChildren("Controls", t, component, container);
			retval += HookChildren("Items", t, component, container);
			retval += HookChildren("Components", t, component, container);
			retval += HookChildren("DropDownItems", t, component, container);

			if (retval == 0)
			{
				EventInfo evt = t.GetEvent("Click");
				if (evt != null)
				{
					bool doHook = true;
					if (HookingComponent != null)
					{
						HookingComponentEventArgs hcea = new HookingComponentEventArgs(component);
						HookingComponent(this, hcea);
						doHook = hcea.DoHook;
					}

					if (doHook)
					{
						mActions.Add(new UI.UsageAnalysis.Action(component, container, itemNum, evt, mSequence, mTallies));
						retval++;
					}
				}
			}

			return retval;
		}

		private void HookEvents(Form f)
		{
			DoHookEvents(f, f.Parent, 0);
		}

		#endregion

		public void Save()
		{
			mSequence.Partial = false;
			mSequence.Save();
			mTallies.Save();

			// allow up to 1 second for busy file to be released - fail silently anyway...
			bool retry = true;
			int count = 0;
			do 
			{
				try 
				{
					File.Delete(TempFilePath);
					retry = false;
				}
				catch 
				{
					count++;
					Thread.Sleep(100);

					// Gives up after the eleventh failed attempt, about 1.1 seconds of sleeping.
					// File.Delete does not throw for a missing file, so an absent temp file ends
					// the loop at once.
					if (count > 10)
						break;
				}
			} while (retry);
		}
	}
}
