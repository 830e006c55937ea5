using System;
using System.Configuration;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;


using System.Xml.Serialization;

namespace UI.Controls {
	/// <summary>
	/// Commands specify some action (such as a file open) that a process
	/// can execute. The action is executed when one of that command's
	/// triggers gets executed.
	/// </summary>
	public class Command {
		private TriggerList mTriggers;
		private CommandManager mManager;
		private string mName;

		private bool mEnabled = true;
		private bool mChecked;
		private bool mAuthorized = true;
		private ValidSelection validSelection;


		private const string TOOLTIP_PROPERTY_NAME = "ToolTipText";
		private const string IMAGE_PROPERTY_NAME = "Image";
		private const string SHORTCUT_KEYS_PROPERTY_NAME = "ShortcutKeys";

		/// <summary>
		/// An enumeration of valid selections for a command.
		/// </summary>
		public enum ValidSelection {
			NOT_SELECTION_BASED = 0,
			ONE_ITEM_SELECTED = 1,
			MULTIPLE_ITEMS_SELECTED = 2
		}

		/// <summary>
		/// On Update
		/// </summary>
		/// <param name="cmd"></param>
		public delegate void UpdateHandler ( Command cmd );

		/// <summary>
		/// On Execute
		/// </summary>
		/// <param name="cmd"></param>
		public delegate void ExecuteHandler ( Command cmd );

		/// <summary>
		/// Both the Update and Execute event handler for each command are assigned in the constructor
		/// </summary>
		/// <param name="name"></param>
		/// <param name="executeHandler"></param>
		/// <param name="updateHandler"></param>
		public Command ( string name, ExecuteHandler executeHandler, UpdateHandler updateHandler ) {
			// A list of triggers associated with this command.
			mTriggers = new TriggerList ( this );
			mName = name;
			this.OnUpdate += updateHandler;
			this.OnExecute += executeHandler;
		}

		// returns the first trigger in the list that has the specified property
		private object GetTriggerWithProperty ( string propertyName ) {
			if ( mTriggers != null ) {
				foreach ( object trigger in mTriggers ) {
					if ( trigger.GetType ().GetProperty ( propertyName ) != null ) {
						return trigger;
					}
				}
			}
			return null;
		}

		/// <summary>
		/// Sets all props the same.
		/// </summary>
		/// <param name="propertyName"></param>
		/// <param name="value"></param>
		private void SetAllProperties ( string propertyName, object value ) {
			if ( mTriggers != null ) {
				foreach ( object trigger in mTriggers ) {
					// Triggers without the property are skipped silently.
					InvokePropertySetter ( trigger, propertyName, value );
				}
			}
		}

		public Keys ShortcutKeys {
			get {
				object value = GetPropertyFromTrigger ( SHORTCUT_KEYS_PROPERTY_NAME );
				if ( value == null ) {
					value = Keys.None;
				}
				// Returns Keys.None when no trigger has a ShortcutKeys property.
				return ( Keys ) value;
			}
			set {
				SetAllProperties ( SHORTCUT_KEYS_PROPERTY_NAME, value );
			}
		}

		public Image Image {
			get {
				// The getter reads only the first trigger that has the property; the setter writes
				// to every trigger that has it.
				return GetPropertyFromTrigger ( IMAGE_PROPERTY_NAME ) as Image;
			}
			set {
				SetAllProperties ( IMAGE_PROPERTY_NAME, value );
			}
		}

		public string ToolTipText {
			get {
				return GetPropertyFromTrigger ( TOOLTIP_PROPERTY_NAME ) as string;
			}
			set {
				SetAllProperties ( TOOLTIP_PROPERTY_NAME, value );
			}
		}

		private object GetPropertyFromTrigger ( string propertyName ) {
			object ret = null;
			object trigger = GetTriggerWithProperty ( propertyName );
			if ( trigger != null ) {
				ret = InvokePropertyGetter ( trigger, propertyName );
			}
			return ret;
		}

		private bool InvokePropertySetter ( object o, string propertyName, object value ) {
			PropertyInfo prop = o.GetType ().GetProperty ( propertyName );
			if ( prop != null ) {
				prop.SetValue ( o, value, null );
			}
			return prop != null;
		}

		private object InvokePropertyGetter ( object o, string propertyName ) {
			PropertyInfo prop = o.GetType ().GetProperty ( propertyName );
			if ( prop != null ) {
				return prop.GetValue ( o, null );
			}
			return null;
		}

		public TriggerList Triggers {
			get {
				return mTriggers;
			}
		}

		/// <summary>
		/// Name of the command.
		/// </summary>
		public string Name {
			get {
				return mName;
			}
			set {
				if ( value != mName ) {
					UI.Forms.AlertDialog.Show("Changing name to " + value);
					// The manager's list is keyed by name, so the command is removed under its old
					// name and added back under the new one.
					CommandManager manager = Manager;
					string oldName = mName;
					mName = value;
					if ( manager != null ) {
						try {
							manager.Commands.Remove ( oldName );
							manager.Commands.Add ( this );
						} catch ( Exception ex ) {
							UI.Forms.AlertDialog.Show("Can't change name of command.\n" + ex.ToString() );
							// On failure the old name is restored and the command put back if it
							// was already removed, so the manager is never left without it.
							mName = oldName;
							if ( manager.Commands.Contains ( oldName ) == false ) {
								manager.Commands.Add ( this );
							}
						}
					}
				}
			}
		}

		internal void ProcessUpdates () {
			if ( this.OnUpdate != null ) this.OnUpdate ( this );
		}

		public Command MakeCopy () {
			// Shallow copy: the copy shares the trigger list and event handlers with the original.
			return ( Command ) this.MemberwiseClone ();
		}

		internal CommandManager Manager {
			get {
				return mManager;
			}
			set {
				mManager = value;
			}
		}

		/// <summary>
		/// Setting this property enables/disables the command. The entire
		/// command and all of its tools are updated based on this setting.
		/// </summary>
		public bool Enabled {
			get {
				return mEnabled;
			}
			set {
				// Cannot set Enabled to true if the command is not authorized.

				if ( !mAuthorized )
					mEnabled = false;
				else
					mEnabled = value;

				foreach ( object trigger in mTriggers ) {
					// Needs Manager to be set whenever any triggers exist; each trigger's executor
					// applies the state.
					Manager.GetExecutor ( trigger ).SetEnabled ( trigger, mEnabled );
				}
			}
		}

		/// <summary>
		/// Setting this property checks/unchecks the command. The entire
		/// command and all of its tools are updated based on this setting.
		/// </summary>
		public bool Checked {
			get {
				return mChecked;
			}
			set {
				mChecked = value;

				foreach ( object trigger in mTriggers ) {
					Manager.GetExecutor ( trigger ).SetChecked ( trigger, mChecked );
				}
			}
		}

		public bool Authorized {
			get {
				return mAuthorized;
			}
			set {
				mAuthorized = value;
				// Removing authorization also turns Enabled off and pushes that to every trigger.
				if ( !mAuthorized )
					Enabled = false;
			}
		}

		public ValidSelection ValidSelectionType {
			get {
				return this.validSelection;
			}
			set {
				this.validSelection = value;
			}
		}

		public override string ToString () {
			return Name;
		}

		public void Execute () {
			// Unauthorized commands do nothing, even when they are called directly.
			if ( mAuthorized ) {
				if ( OnExecute != null ) OnExecute ( this );
			}
		}

		public event UpdateHandler OnUpdate;
		public event ExecuteHandler OnExecute;

		/// <summary>
		/// A collection of triggers associated with a command.
		/// </summary>
		public class TriggerList : CollectionBase {
			private Command mCommand;

			internal TriggerList ( Command cmd ) {
				mCommand = cmd;
			}

			public void Add ( object trigger ) {
				List.Add ( trigger );
				// Sets each state back to its current value so the new trigger picks up the
				// command's Enabled and Checked state.
				mCommand.Enabled = mCommand.Enabled;
				mCommand.Checked = mCommand.Checked;
			}
			public void Add( object[] items ) {
				foreach ( object trigger in items ) {
					Add( trigger );
				}
				// Triggers were already synced one by one inside Add; this sync runs once more for
				// the whole batch.
				mCommand.Enabled = mCommand.Enabled;
				mCommand.Checked = mCommand.Checked;
			}

			public void Remove ( object trigger ) {
				// Removing a trigger does not notify the executor; only inserts call TriggerAdded.
				List.Remove ( trigger );
			}

			public object this [ int index ] {
				get {
					return List [ index ];
				}
			}

			protected override void OnInsertComplete ( int index, object value ) {
				// Runs for every insert, so the command must already have a Manager before any
				// triggers are added.
				mCommand.Manager.GetExecutor ( value ).TriggerAdded ( value, mCommand );
			}
		}
	}
}
