using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using MIBELIX.MIBELIXObjects;

namespace MIBELIX.UIControl
{
    /// <summary>
    /// Base of the three restore views: the state callbacks towards the main form, the search
    /// thread events and the colours of the search box.
    /// </summary>
    public class BaseRestoreView : UserControl
    {
        /// <summary>
        /// Public fields set by the main form; they stay null until it assigns them.
        /// </summary>
        public StateChangeCallbackDelegate StateChangeCallback;
        public StateChangeMessageCallbackDelegate StateChangeMessageCallback;

        protected bool isClosed;
        /// <summary>
        /// Both events start unset and, as manual-reset events, stay signalled until reset.
        /// </summary>
        protected ManualResetEvent searchThreadRunning = new ManualResetEvent(false);
        protected ManualResetEvent searchThreadStop = new ManualResetEvent(false);
        protected Color enabledColor = SystemColors.WindowText;
        protected Color disabledColor = SystemColors.GrayText;

        private bool layoutDone;

        public virtual void Close()
        {
        }

        /// <summary>
        /// Wires the child controls; runs once, when the view is first loaded.
        /// </summary>
        protected virtual void LayoutControls()
        {
        }

        protected override void OnLoad(System.EventArgs e)
        {
            // OnLoad can run more than once; the flag makes LayoutControls run only on the first
            // call, so handlers are not wired twice.
            if (!layoutDone)
            {
                layoutDone = true;
                LayoutControls();
            }
            // Base OnLoad runs after layout, so Load handlers see the controls already wired.
            base.OnLoad(e);
        }
    }

    public class SearchThreadArgs
    {
        public TreeNode treeNode;
        public string searchTerm;
    }

    /// <summary>
    /// State image index into TreeView_Checkboxes.
    /// </summary>
    public enum TreeNodeCheckState
    {
        /// <summary>
        /// Values are image indexes and start at 1; changing a value changes which image a node
        /// shows.
        /// </summary>
        Unchecked = 1,
        Checked = 2,
        PartialCheck = 3,
        Excluded = 4,
        GrayChecked = 5,
        GrayPartialCheck = 6
    }

    public enum TreeState
    {
        NotExpanded,
        Expanded,
        NoChildren
    }

    public enum RadioState
    {
        Selected,
        Unselected
    }

    public enum ExchangeView
    {
        Folder,
        Mailbox,
        Message
    }

    public class StatusUpdate
    {
        /// <summary>
        /// Plain fields with no synchronisation of their own.
        /// </summary>
        public bool Canceled;
        public int ErrorCount;
        public int WarningCount;
    }
}

namespace MIBELIX.FilesAndFoldersControl
{
    using System.Collections.Generic;

    /// <summary>
    /// Each namespace declares its own delegates, so same-named delegates in different namespaces
    /// are distinct, incompatible types.
    /// </summary>
    public delegate void UpdateSearchUIDelegate(List<RecoveryFileEntry> searchResult);
    public delegate bool CheckForCancelDelegate(List<RecoveryFileEntry> searchResult);
    public delegate void AddFilesDelegate(List<RecoveryFileEntry> files);
    public delegate void SearchCompleteDelegate();
}

namespace MIBELIX.SharePointControl
{
    using System.Collections.Generic;

    public delegate void UpdateSearchUIDelegate(List<SharePointFileEntry> searchResult);
    public delegate bool CheckForCancelDelegate(List<SharePointFileEntry> searchResult);
    public delegate void SearchCompleteDelegate();
}

namespace MIBELIX.ExchangeMailControl
{
    using System.Collections.Generic;
    using MIBELIX.MIBELIXObjects;

    public delegate void DismountVolumesDelegate();
    public delegate void ExchangeInfoCallbackDelegate(ExchangeInfo exchangeInfo);
    public delegate ErrorList RepairStorageGroupDelegate(StorageGroup storageGroup, MessageStore messageStore);
    public delegate void SelectionChangeCallbackDelegate();
    public delegate void SuspendEngineDelegate();
    public delegate void ResumeEngineDelegate();
    public delegate void AddMailboxDelegate(MailboxItem mailboxItem);
    public delegate void FillMailboxBeginDelegate();
    public delegate void FillMailboxCompleteDelegate();
    public delegate void AddMessageDelegate(List<EmailMessageItem> messages);
    public delegate void FillMessageListBeginDelegate();
    public delegate void FillMessageListCompleteDelegate();
    public delegate void FillMessageListErrorDelegate();
    public delegate void OpenMessagesThreadCompleteDelegate();
    public delegate void UpdateStatusLabel(string message);
}
