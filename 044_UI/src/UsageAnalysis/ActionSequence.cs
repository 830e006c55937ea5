/*
 * Collects the ActionInstances of one run for the active context, with start and end times. It
 * writes them as XML either to a file named per app and machine hash or to a given path. The
 * public constructor serves XmlSerializer and leaves Actions null. MakeForActiveContext builds a
 * live sequence with an empty list and StartTime set to now.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace UI.UsageAnalysis
{
	[Serializable]
	public class ActionSequence
	{
		private static readonly DateTime UndefinedTime = new DateTime(1900, 1, 1);

		public Context Context;

		[XmlAttribute]
		public DateTime StartTime;

		private string mAppInfo;
		private List<ActionInstance> mList;
		private DateTime mEndTime = UndefinedTime;
		private bool mPartial = true;

		[XmlAttribute]
		public DateTime EndTime
		{
			get
			{
				// While EndTime is still 1900-01-01, the current UTC time is returned, so
				// ElapsedSeconds keeps growing. Started at 10:00:00 and read at 10:02:30, it gives
				// 150.
				return mEndTime != UndefinedTime ? mEndTime : DateTime.UtcNow;
			}
			set
			{
				mEndTime = value;
			}
		}

		public double ElapsedSeconds
		{
			get
			{
				return (EndTime - StartTime).TotalSeconds;
			}
		}

		public string AppInfo
		{
			get { return mAppInfo; } set { mAppInfo = value; }
		}

		[XmlAttribute]
		public bool Partial
		{
			get { return mPartial; } set { mPartial = value; }
		}

		public List<ActionInstance> Actions
		{
			get { return mList; }
		}

		public static string FileName
		{
			get
			{
				return "ActionSequence." + Util.AppID + "." + Context.ActiveContext.Hash2 + ".xml";
			}
		}

		public static string FilePath
		{
			get
			{
				return Util.DataFolder + FileName;
			}
		}

		public ActionSequence()
		{
		}

		private ActionSequence(IgnoredConstructorParam overloader)
		{
			Context = Context.ActiveContext;

			StartTime = DateTime.UtcNow;

			mList = new List<ActionInstance>();
		}

		public static ActionSequence MakeForActiveContext()
		{
			return new ActionSequence(IgnoredConstructorParam.Overloader);
		}

		public void Save()
		{
			Save(FilePath);
		}

		public void Save(string path)
		{
			Util.SerializeToXml(this, path);
		}
	}
}
