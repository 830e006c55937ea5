/*
 * Holds a target name and host pair; both start as empty strings rather than null.
 */
using System.Windows;
using System.Windows.Threading;

namespace ZalviVio.Client.ClassLibrary
{
    public class TargetDBItem
    {
        public string targetName { get; set; }

        public string host { get; set; }

        public TargetDBItem()
        {
            this.targetName = "";
            this.host = "";
        }
    }
}
