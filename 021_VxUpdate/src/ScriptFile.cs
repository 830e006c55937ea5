using System;

namespace VxUpdate
{
    /// <summary>
    /// Object that stores the information in a single script file
    /// </summary>
    public class ScriptFile
    {
        /// <summary>
        /// Filled by ScriptFileParser. A tag missing from the script leaves its property at the
        /// default (null or 0).
        /// </summary>
        public string Executable { get; set; }
        public string Parameters { get; set; }
        public string PatchGuid { get; set; }
        public UpdateType updateType { get; set; }
        public string PubDate { get; set; }
        public int HotFix { get; set; }
        public int FeaturePack { get; set; }
        public int Sequence { get; set; }

		public ScriptFile()
		{
		}
    }
}
