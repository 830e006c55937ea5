using System.Resources;
using System.Windows.Forms;

using ShimLibrary;

using UI.Controls;

#pragma warning disable 1591

namespace MIBELIX.ExchangeMailControl
{
    partial class ExchangeMailRestoreView
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        #region Component Designer generated code

        private System.Windows.Forms.Label storageGroupLabel;
        private System.Windows.Forms.ComboBox storageGroupComboBox;
        private System.Windows.Forms.Label messageStoreLabel;
        private System.Windows.Forms.ComboBox messageStoreComboBox;
        private RestoreMailViewer restoreMailViewer;
        private System.Windows.Forms.Panel upperPanel;
        private System.Windows.Forms.ToolStripDropDownButton recoverToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem mailBoxToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem folderToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem messageToolStripMenuItem;

        public System.Windows.Forms.ToolStrip exchangeMailRestoreToolStrip;
        #endregion
    }
}
