using System;

namespace UI.Forms
{
    /// <summary>
    /// Provides an conduit to passing Module Info via an event.
    /// </summary>
    public class AboutEventArgs : EventArgs
    {
        #region Private Member Variables

        /// <summary>
        /// Null when the parameterless constructor is used, so handlers must check it before use.
        /// </summary>
        private ModuleInfo moduleInfo;

        #endregion

        #region Construction

        /// <summary>
        /// Basic Constructor.
        /// </summary>
        public AboutEventArgs()
        {

        }

        /// <summary>
        /// Initializing Constructor.
        /// </summary>
        /// <param name="moduleInfo">Module Info to pass along via the event.</param>
		public AboutEventArgs(ModuleInfo moduleInfo)
        {
            this.moduleInfo = moduleInfo;
        }

        #endregion

        #region Accessors

        /// <summary>
        /// Gets the Module Info to pass along via the event.
        /// </summary>
        public ModuleInfo ModuleInfo
        {
            // Returns the instance given to the constructor, so changes made through
            // ManagementSystem are seen by every holder of it.
            get { return moduleInfo; }
        }

        #endregion
    }
}
