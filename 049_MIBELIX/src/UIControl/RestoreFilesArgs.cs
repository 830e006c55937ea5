using System;
using MIBELIX.MIBELIXObjects;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// Event arguments for restoring files
    /// </summary>
    [Serializable]
    sealed class RestoreFilesArgs : EventArgs
    {
        /// <summary>
        /// Gets the Restore Options
        /// </summary>
        public RestoreOptions RestoreOptions;

        #region Public Variables
        /// <summary>
        /// Filters checked in current session
        /// </summary>
        public FilterEngine FilterEngine;

        /// <summary>
        /// Server node of current session
        /// </summary>
        public ServerNode ServerNode;
        #endregion
    }
}
