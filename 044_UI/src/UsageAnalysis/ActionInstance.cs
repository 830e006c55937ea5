/*
 * Records which action fired, by its ID, and when, in UTC. The parameterless constructor lets
 * XmlSerializer rebuild it.
 */
using System;
using System.Xml.Serialization;

namespace UI.UsageAnalysis
{
	[Serializable] 
	public class ActionInstance
	{
		private DateTime mWhen;
		private string mWhat;

		[XmlAttribute]
		public DateTime When
		{
			get { return mWhen; } set { mWhen = value; }
		}

		[XmlAttribute]
		public string What
		{
			get { return mWhat; } set { mWhat = value; }
		}

		internal ActionInstance(Action a)
		{
			mWhat = a.ID;
			mWhen = DateTime.UtcNow;
		}

		public ActionInstance()
		{
		}
	}
}
