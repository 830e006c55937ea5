/*
 * Shows a mailbox list above a mailbox viewer. When the viewer loads, it hooks the list grid's
 * selection and sort events. Each event clears the messages and loads the folders of every
 * selected mailbox into the viewer. Public methods stop both children's work and clear both panes.
 */
using MIBELIX.MessageObjectProcessor;
using MIBELIX.UIControl;
using System;
using System.Windows.Forms;

namespace MIBELIX.ExchangeMailControl
{
    public partial class RestoreMailViewer : UserControl
    {

        #region Constructor & Init

        public RestoreMailViewer()
        {
            InitializeComponent();
        }

        private void OnMailboxViewerLoad(object sender, EventArgs e)
        {
            try
            {
                // Both events share one rebuild path, so re-sorting reloads folders from the
                // current selection.
                mailBoxList.mailboxGridView.SelectionChanged += OnSelectedIndexChanged;
                mailBoxList.mailboxGridView.Sorted += OnMailboxesSorted;
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        #endregion

        #region Public methods

        public void StopAllThreads()
        {
            mailboxViewer.mailViewer.messageList.StopMessageThread();
            mailBoxList.StopMailboxThread();
        }

        public void ClearAll()
        {
            mailBoxList.ClearMailboxes();
            mailboxViewer.ClearFolders();
        }

        #endregion

        #region Event Handling

        void OnMailboxesSorted(object sender, EventArgs e)
        {
            try
            {
                // The grid is passed on as sender, which the handler below needs for its cast.
                OnSelectedIndexChanged(sender, e);
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Clearing comes first, so old messages disappear even when nothing is selected or
                // the sender is not a grid.
                mailboxViewer.ClearMessageList();

                var thisGridView = sender as DataGridView;
                if (thisGridView != null)
                    foreach (var row in thisGridView.SelectedRows)
                    {
                        // Rows bound to anything other than a MailboxItem are skipped. Folders
                        // from each valid row are added in turn.
                        var mbi = ((DataGridViewRow) row).DataBoundItem as MailboxItem;
                        if (mbi != null)
                            mailboxViewer.folderList.AddFolders(mbi.GetMailbox());
                    }
            }
            catch (Exception ex)
            {
                ErrBox.Show(ex);
            }
        }

        #endregion

        #region Windows Form Designer generated code
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
