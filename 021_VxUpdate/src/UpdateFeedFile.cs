/*
 * Holds one parsed update feed: its language, xml version and the list of update items, which
 * starts empty.
 */
using System.Collections.Generic;

namespace VxUpdate
{
	public class UpdateFeedFile
	{
		public UpdateFeedFile()
		{
			items = new List<UpdateInfo>();
		}

		public string language { get; set; }
		public string xmlVersion { get; set; }
		public List<UpdateInfo> items { get; set; }
	}
}
