/*
 * View model for a read-only list of drives that were disqualified, shown with only a dismiss
 * action and a help page chosen by the operation mode. The constructor stores the list and hides
 * the OK button. HelpTopic maps OperationMode to a page name.
 */
using System.Collections.ObjectModel;
using SreAPI.Helper;
using UI.Framework;

namespace UI.View
{
    /// <summary>
    /// View model for ViewDisqualifiedDrives view
    /// </summary>
    public class ViewDisqualifiedDrivesVM : OKCancelWindowViewModelBase
    {
        #region Constructor

        /// <summary>
        /// Default constructor.
        /// </summary>
        /// <param name="operationMode">Type of operation</param>
        /// <param name="disqualifiedDrives">Disqaulfied drivers collection to bind</param>         
        public ViewDisqualifiedDrivesVM(SreSupportedOperations operationMode, ReadOnlyCollection<DriveInfo> disqualifiedDrives)
        {
            // Hidden because this view only displays drives and has nothing to confirm.
            OKButtonVisibility = false;
            this.OperationMode = operationMode;
            // When null is passed, DisqualifiedDrives stays null, so bindings see no collection
            // instead of an empty one.
            if(disqualifiedDrives != null)
            {
                DisqualifiedDrives = disqualifiedDrives;
            }
        }
        
        #endregion //Constructor

        #region Public Properties
        /// <summary>
        /// Gets DisqualifiedDrives.
        /// </summary>
        public ReadOnlyCollection<DriveInfo> DisqualifiedDrives{ get; private set; }

        /// <summary>
        /// Gets or sets OperationMode.
        /// </summary>
        public SreSupportedOperations OperationMode { get; set; }

        #endregion // Public Properties

        #region Base Overrides

        /// <summary>
        /// Gets OnlineHelpChm.
        /// </summary>
        public override string HelpTopic
        {
            get
            {
                // The three media and wizard modes share one page; modes not listed fall through
                // to an empty topic.
                switch (OperationMode)
                {
                    case SreSupportedOperations.CreateRecoveryMedia:
                    case SreSupportedOperations.CreateUSBRecoveryMedia:
                    case SreSupportedOperations.Wizard:
                        {
                            return "destination_create.htm";
                        }
                    case SreSupportedOperations.Customize:
                        {
                            return "destination_customize.htm";
                        }
                    case SreSupportedOperations.SupportedDrivers:
                        {
                            return "drivers_lor.htm";
                        }
                }
                return string.Empty;
            }
        }
        #endregion //Base Overrides
    }
}
