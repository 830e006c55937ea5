/*
 * Represents one configured job as a display name, type, ID and selection flag, using the base
 * class's expression-based property-change notification for selection.
 */
using System.Linq.Expressions;

namespace ZalviVio.Client.ClassLibrary
{
    public class JobsConfigured : AlertInfoViewModel
    {
        private string displayName;
        public string JobDisplayName
        {
            get
            {
                return displayName;
            }
            set
            {
                displayName = value;
            }
        }

        private string jobType;
        public string JobType
        {
            get
            {
                return jobType;
            }
            set
            {
                jobType = value;
            }
        }

        private string jobID;
        public string JobID
        {
            get
            {
                return jobID;
            }
            set
            {
                jobID = value;
            }
        }

        /// <summary>
        /// Starts all three strings as empty rather than null.
        /// </summary>
        public JobsConfigured()
        {
            JobDisplayName = "";
            JobType = "";
            JobID = "";
        }

        public JobsConfigured(string name, string type, string id)
        {
            JobDisplayName = name;
            JobType = type;
            JobID = id;
        }
        
        /// <summary>
        /// Only this property raises a change notification; the three job text properties change
        /// silently.
        /// </summary>
        private bool isSelected;
        public bool IsSelected
        {
            get
            {
                return isSelected;
            }
            set
            {
                // Returns early on an unchanged value, so setting true twice raises one
                // notification, not two.
                if (value == isSelected)
                    return;
                isSelected = value;
                this.RaisePropertyChanged(() => IsSelected);
            }
        }
    }
}
