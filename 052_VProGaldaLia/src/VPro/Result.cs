using System;

namespace VPro
{
	/// <summary>
	/// An error or result identified by a string key (with optional format arguments), shown by
	/// VProUtils.ShowErrorMessage above the exception's own message; thrown where a step fails
	/// with such an error.
	/// </summary>
	public class Result : Exception
	{
		private readonly string m_Key;
		private readonly object[] m_Args;

		public Result(string key) : this(key, new object[0]) { }

		public Result(string key, params object[] args)
		{
			m_Key = key;
			m_Args = args;
		}

		public string Key { get { return m_Key; } }

		public string GetString()
		{
			if (m_Args == null || m_Args.Length == 0)
				return VPro.GaldaLia.Resources.StringTable.GetString(m_Key);
			return VPro.GaldaLia.Resources.StringTable.Format(m_Key, m_Args);
		}

		public override string Message { get { return GetString(); } }

		public override string ToString() { return GetString(); }
	}
}
