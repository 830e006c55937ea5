/*
 * Holds the list of update entries that AvailableUpdatesFileParser fills from XML and writes back
 * out.
 */
using System.Collections.Generic;

namespace VxUpdate
{
    public class AvailableUpdatesFile
    {
        public List<AvailableUpdates> Updates { get; set; }

        public AvailableUpdatesFile()
        {
            Updates = new List<AvailableUpdates>();
        }
    }
}
