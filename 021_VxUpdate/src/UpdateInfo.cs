/*
 * Holds one update item from the feed. The constructor creates empty dependency, release-notes and
 * custom-flag collections, so the parser can add to them without null checks, and sets
 * SuppressUpdates to zero.
 */
using System;
using System.Collections.Generic;

namespace VxUpdate
{
	public class UpdateInfo
	{
		public UpdateInfo()
		{
			dependencyGuids = new List<Guid>();
			ReleaseNotes = new Dictionary<string, string>();
			ProductCustomFlags = new List<KeyPair>();
			SuppressUpdates = 0;
		}

		public string downloadURL { get; set; }
		public string title { get; set; }
		public string buildVersion { get; set; }
		public string OS { get; set; }
		public string pubDate { get; set; }
		public string betaKey { get; set; }
		public int SuppressUpdates { get; set; }
		/// <summary>
		/// Stays Guid.Empty when the enclosure has no guid attribute.
		/// </summary>
		public Guid updateGuid { get; set; }
		public Int32 SequenceNumber { get; set; }
		public Int32 featurePackNumber { get; set; }
		public Int32 hotfixNumber { get; set; }
		public UpdateType type { get; set; }
		public List<Guid> dependencyGuids { get; set; }
		public Dictionary<string, string> ReleaseNotes { get; set; }
		public bool isMeetingAllDependencies { get; set; }
		public List<KeyPair> ProductCustomFlags { get; set; }
	}
}
