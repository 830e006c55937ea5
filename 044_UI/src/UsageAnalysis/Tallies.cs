/*
 * A list of per-context tally sets. In an object made by MakeForActiveContext, the first entry
 * belongs to the running context. Save reads any tallies already on disk for this app and machine,
 * folds the running counts into the matching entry or appends a reset copy, and writes the merged
 * list back.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;

namespace UI.UsageAnalysis
{
	[Serializable]
	public class Tallies : List<ContextTallies>
	{
		private string mAppInfo;

		public static string FileName
		{
			get
			{
				return "Tallies." + Util.AppID + "." + Context.ActiveContext.Hash2 + ".xml";
			}
		}

		public static string FilePath
		{
			get
			{
				return Util.DataFolder + FileName;
			}
		}

		public ContextTallies ActiveContextTallies
		{
			// Assumes index 0 exists; on an empty list, such as one from the public constructor,
			// this throws ArgumentOutOfRangeException.
			get { return this[0]; }
		}

		public string AppInfo
		{
			get { return mAppInfo; }
			set { mAppInfo = value; }
		}

		public Tallies()
		{
		}

		private Tallies(IgnoredConstructorParam overloader)
		{
			Add(ContextTallies.MakeForActiveContext());
		}

		public static Tallies MakeForActiveContext()
		{
			return new Tallies(IgnoredConstructorParam.Overloader);
		}

		private Tallies MergeForResave()
		{
			Tallies retval = new Tallies();
			try
			{
				Tallies other = null;
				if (File.Exists(FilePath))
				{
					other = Util.DeserializeFromXml<Tallies>(FilePath);
				}

				// A missing or unreadable file leaves the merge starting from an empty list.
				if (other != null)
					retval.AddRange(other);

				bool found = false;
				foreach (ContextTallies c in retval)
				{
					if (c.Context.Equals(Context.ActiveContext))
					{
						c.MergeForResave(ActiveContextTallies);
						found = true;
					}
				}

				// don't modify "this" object until the disk file's been written,
				// since we may want to retry the save if we hit a busy file.
				if (!found)
					retval.Add(ActiveContextTallies.CloneAndReset());
			}

			catch (Exception)
			{
			}

			return retval;
		}

		public void Save()
		{
			Util.SerializeToXml(MergeForResave(), FilePath);
		}
	}
}
