/*
 * Lets a form mark each menu or control with a required role and a lockdown method, then disables,
 * hides, makes read-only or hands off to a handler every marked component whose role is missing
 * from the current role list. Per-component settings live in a hashtable keyed by component,
 * filled through the Get/Set extender methods the designer calls. Setting CurrentRoles parses the
 * list and, at run time with AutoReset on, calls Reset, which asks ActionFor what each component
 * needs and uses Apply to undo the last action and apply the new one. Each entry's LastMethodUsed
 * records what is currently applied, so Reset can skip components that need no change.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Reflection;

namespace UI.Controls
{
	[ProvideProperty("RequiredRole",typeof(System.ComponentModel.Component))]
	[ProvideProperty("LockdownMethod",typeof(System.ComponentModel.Component))]
	[ToolboxBitmap(typeof(ErrorProvider))]
	public class Lockdown : Component, IExtenderProvider
	{		         
		/// <summary>
		/// How a component is locked when its role is missing; Intercept changes nothing itself,
		/// and callers ask Intercept(c) before acting.
		/// </summary>
		public enum Method
		{
			DontLock            = 0,
			Disable             = 1,
		    Hide                = 2,
			ReadOnly            = 3,
			Intercept			= 4,
			Custom				= 5
		}

		public delegate void LockdownNeededHandler(object sender, LockdownNeededEventArgs e);

		// default property values
		private const Method DEFAULT_METHOD     = Method.DontLock;
		private const string DEFAULT_REQROLE    = "";
	
		private string[] mRoles 	            = null;
		private bool     mCaseSensitive         = false;
		private Hashtable mMap                  = null;
		private bool mSimulated			        = false; 
		private bool mAutoReset = true;

		/// <summary>
		/// Per-component settings; a new entry starts with Method Disable, so a component given
		/// only a role is disabled, not left alone.
		/// </summary>
		private class Properties
		{
			public string        RequiredRole;
			public Method        Method;
			public Method        LastMethodUsed;

			public Properties()
			{
				RequiredRole   = DEFAULT_REQROLE;
				this.Method    = Method.Disable;
				LastMethodUsed = Method.DontLock;
			}

			/// <summary>
			/// True only when both a real method and a non-empty role are set; other entries never
			/// lock.
			/// </summary>
			public bool Lockable
			{
				get
				{
					return (this.Method != Method.DontLock
						 && this.RequiredRole != DEFAULT_REQROLE);
				}
			}
		}
		public Lockdown()
		{
			// Keyed by the extended component; entries equal to the defaults are kept out of the
			// map.
			mMap = new Hashtable(20, (float)0.7);
		}

		///////////////////////////////////////////////////

		bool IExtenderProvider.CanExtend(object target)
		{
			// Offers the extra properties only to menus and controls.
			if (   ((target is Menu)||(target is Control))
			    	&& !(target is Lockdown)
		       )
			{
				return true;
			}
			else
			{
				return false;
			}
		}
		
		public void SetRequiredRole(System.ComponentModel.Component c, string value)
		{
			if (value == null)
			{
				value = DEFAULT_REQROLE;
			}
			// The role is stored trimmed, so " Admin " and "Admin" are the same role; a blank role
			// with no entry creates nothing.
			value = value.Trim();
			if (!this.mMap.ContainsKey(c))
			{
				if (value == DEFAULT_REQROLE)
				{
					return;
				}
				Properties props = new Properties();
				props.RequiredRole = value;
				this.mMap[c] = props;
			}
			else
			{
				Properties props = (Properties)this.mMap[c];
				// Drops the entry when the new role and the current method are both the defaults.
				if (this.PropertiesAreDefault(value, props.Method))
				{
					this.mMap.Remove(c);
				}
				props.RequiredRole = value;
			}
		}

		[DefaultValue(DEFAULT_REQROLE)]
		public string GetRequiredRole(System.ComponentModel.Component c)
		{
			// Components with no entry report the default role.
			string value = DEFAULT_REQROLE;
			if (this.mMap.ContainsKey(c))
			{
				value = ((Properties)this.mMap[c]).RequiredRole;
			}
			return value;
		}

		public void SetLockdownMethod(System.ComponentModel.Component c, Method value)
		{
			if (!this.mMap.ContainsKey(c))
			{
				// Setting DontLock on a component with no entry adds nothing to the map.
				if (value == DEFAULT_METHOD)
				{
					return;
				}
				Properties props = new Properties();
				props.Method = value;
				this.mMap[c] = props;
			}
			else
			{
				Properties props = (Properties)this.mMap[c];
				if (this.PropertiesAreDefault(props.RequiredRole, value))
				{
					this.mMap.Remove(c);
				}
				props.Method = value;
			}
		}

		[DefaultValue(DEFAULT_METHOD)]
		public Method GetLockdownMethod(System.ComponentModel.Component c)
		{
			Method value = DEFAULT_METHOD;
			if (this.mMap.ContainsKey(c))
			{
				value = ((Properties)this.mMap[c]).Method;
			}
			return value;
		}

		///////////////////////////////////////////////////

		private bool PropertiesAreDefault(string requiredRole, Method method)
		{
			return (    requiredRole == DEFAULT_REQROLE
				    && method == DEFAULT_METHOD);
		}

		///////////////////////////////////////////////////

		private void InvokeBoolPropertySetter(Object o, String propertyName, Boolean value)
		{
			// Finds the public property setter by name through reflection, so any component type
			// with that bool property works; a component without it is left unchanged.
			MethodInfo m = o.GetType().GetMethod("set_" + propertyName);
			if (m != null)
			{
				Object[] args = new Object[] {value};
				m.Invoke(o, args);
			}
		}

		/// <summary>
		/// Splits a comma list into trimmed, non-empty roles, lowered unless case-sensitive; for
		/// example " Admin, ,User " gives ["admin", "user"], while a null, empty or all-blank list
		/// gives null.
		/// </summary>
		public static string[] RolesStringToArray(string commaDelimitedListOfRoles, bool caseSensitive)
		{
			string lockdownStr = commaDelimitedListOfRoles;
			if (lockdownStr == null)
			{
				lockdownStr = "";
			}
			lockdownStr = lockdownStr.Trim();
			if (!caseSensitive)
			{
				lockdownStr = lockdownStr.ToLower();
			}
			// First pass trims and counts non-empty entries so the result array can be sized
			// exactly.
			string[] lockdownRoles = lockdownStr.Split(",".ToCharArray());
			int n = 0;
			// determine how many entries have non-zero length
			// and trim entries
			for (int i = 0; i < lockdownRoles.Length; i ++)
			{
				lockdownRoles[i] = lockdownRoles[i].Trim();
				if (lockdownRoles[i].Length > 0)
				{
					n ++;
				}
			}
			string[] result = null;
			if (n > 0)
			{
				result = new string[n];
				n = 0;
				// load result
				for (int i = 0; i < lockdownRoles.Length; i ++)
				{
					if (lockdownRoles[i].Length > 0)
					{
						result[n++] = lockdownRoles[i];
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Joins the non-empty roles with ", " and lowers them unless case-sensitive; for example
		/// ["a", null, "b"] gives "a, b" and null gives "".
		/// </summary>
		public static string RolesArrayToString(string[] roles, bool caseSensitive)
		{
			string result = "";
			if (roles != null)
			{
				// load result and trim off last comma
				foreach(string r in roles)
				{
					if (r != null && r != "")
					{
						result += r + ", ";
					}
				}
			}
			if (result.EndsWith(", "))
			{
				result = result.Substring(0, result.Length - 2);
			}
			if (!caseSensitive)
			{
				result = result.ToLower();
			}
			return result;
		}

		///////////////////////////////////////////////////

		public void Reset()
		{
			if (mMap != null)
			{
				// apply lockdown
				IDictionaryEnumerator ie = mMap.GetEnumerator();
				while (ie.MoveNext())
				{
					Component c = (Component)ie.Key;
					Properties props = (Properties)ie.Value;
					Method m = this.ActionFor(c);
					// Only components whose needed action changed are touched: the last action is
					// undone before the new one is applied.
					if (props.LastMethodUsed != m)
					{
						this.Apply(c, props.LastMethodUsed, true);
						this.Apply(c, m, false);
					}
				}
			}
		}
		/// <summary>
		/// With reverse false the method is applied, with reverse true it is undone; for example
		/// Disable sets Enabled to false, its reverse sets it back to true.
		/// </summary>
		public void Apply(Component c, Method m, bool reverse)
		{
			Properties props = null;
			if (mMap.ContainsKey(c))
			{
				props = (Properties)mMap[c];
			}
			switch (m)
			{
				case Method.Custom:
					string requiredRole = (props == null) ? String.Empty : props.RequiredRole;
					// Custom lockdown is done by LockdownNeeded handlers, which receive the
					// reverse flag and must undo their own work when it is true.
					OnLockdownNeeded(new LockdownNeededEventArgs(c, requiredRole, m, reverse));
					break;

				case Method.Disable:
					this.InvokeBoolPropertySetter(c, "Enabled", reverse);
					break;

				case Method.Hide:
					this.InvokeBoolPropertySetter(c, "Visible", reverse);
					break;

				case Method.ReadOnly:
					this.InvokeBoolPropertySetter(c, "ReadOnly", ! reverse);
					break;

				case Method.Intercept:
					break;
				default:
					break;
			}
			if (props != null)
			{
				// Records what is now applied; undoing leaves DontLock.
				props.LastMethodUsed = reverse ? Method.DontLock : m;
			}
		}

		//////////////////////////////////////////////////

		public static bool RequiredRoleIsPresent(string requiredRole, string[] roles)
		{
			foreach (string r in roles)
			{
				if (r == requiredRole)
					return true;
			}
			return false;
		}

		public Method ActionFor(Component c)
		{
			Method method = Method.DontLock;

			if (this.mMap.ContainsKey(c))
			{
				Properties props = (Properties) this.mMap[c];
				if (props.Lockable)
				{
					// Roles from CurrentRoles are lowered when parsed if case-insensitive, so the
					// required role is lowered too before comparing.
					string requiredRole = this.mCaseSensitive ? props.RequiredRole : props.RequiredRole.ToLower();
					// With no role list set (null), nothing is ever locked; a component is locked
					// only when a list exists and lacks its role.
					if ( this.mRoles != null
						 && !RequiredRoleIsPresent(requiredRole, this.mRoles)
					   )
					{
						// lockdown needed
						method = props.Method;
					}
				}
			}
			return method;
		}

		public bool Intercept(Component c)
		{
			bool result = false;
			if (this.ActionFor(c) == Method.Intercept)
			{
				result = true;
			}
			return result;
		}

		///////////////////////////////////////////////////

		[DefaultValue(DEFAULT_METHOD)]
		public string CurrentRoles
		{
			get 
			{
				return Lockdown.RolesArrayToString(mRoles, this.mCaseSensitive);
			}
			set
			{
				string lockdownStr = value;
				// Roles are lowered here according to CaseSensitive as it stands now, so
				// CaseSensitive should be set before CurrentRoles.
				mRoles = Lockdown.RolesStringToArray(lockdownStr, this.CaseSensitive);

				// designer will also set the roles but not apply any lockdown until the form is running
				bool notInDesignerMode = this.Site == null || !this.Site.DesignMode;

				// if the autoreset feature is enabled, apply lockdown
				if (mAutoReset && notInDesignerMode)
				{
					this.Reset();
				}
			}
		}

		[DesignOnly(true)]
		[DefaultValue(false)]
		public bool Simulated
		{
			get
			{
				return mSimulated;
			}
			set
			{
				// Only in the designer: turning Simulated on applies each component's lockdown so
				// the locked look can be previewed, and turning it off reverses it.
				if (this.Site.DesignMode)
				{
					mSimulated = value;
					// apply lockdown
					if (mMap != null)
					{
						IDictionaryEnumerator ie = mMap.GetEnumerator();
						while (ie.MoveNext())
						{
							Component c = (Component)ie.Key;
							Method m = this.ActionFor(c);
							Apply(c, m, !mSimulated);
						}
					}
				}
			}
		}

		[DefaultValue(false)]
		public bool CaseSensitive
		{
			get
			{
				return mCaseSensitive;
			}
			set
			{
				mCaseSensitive = value;
			}
		}

		[DefaultValue(true)]
		public bool AutoReset
		{
			get
			{
				return mAutoReset;
			}
			set
			{
				mAutoReset = value;
			}
		}

		///////////////////////////////////////////////////

		
		public class LockdownNeededEventArgs
		{
			/// <summary>
			/// Arguments for Custom lockdown: the component, its required role, the method and
			/// whether the action is being undone.
			/// </summary>
			public readonly Component    Component;
			public readonly string       RequiredRole;
			public readonly Method       Method;
			public readonly bool         Reverse;

			public LockdownNeededEventArgs(Component c, string requiredRole, 
				Method method, bool reverse)
			{
				Component    = c;
				RequiredRole = requiredRole;
				this.Method  = method;
				Reverse      = reverse;
			}
		}
		public event LockdownNeededHandler LockdownNeeded;
		protected virtual void OnLockdownNeeded(LockdownNeededEventArgs e)
		{
			if (LockdownNeeded != null)
			{
				LockdownNeeded(this, e);
			}
		}
	}
}
