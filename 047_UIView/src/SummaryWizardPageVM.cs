/*
 * Builds the wizard's summary page from the PageSummary items of the visited pages and lets the
 * user copy, save or print it. Reading SummaryTextBox rebuilds a FlowDocument from those items and
 * returns its plain text. Copy and save both use that text, and print sends the document to the
 * printer. Setting PageSummaryItems tells the view to read the text again, so the document is
 * rebuilt whenever the items change. Printing uses the document left by the last read of
 * SummaryTextBox.
 */
namespace UI.View
{
    using System;
    using System.Windows;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Collections.Generic;
    using Framework;
    using UI.Common;
    using UI.WpfResources;    
    using System.Windows.Controls;
    using SymMessageBoxButtons = UI.Framework.PelvetroMessageBoxButtons;
    using SymMessageBoxDefaultButton = UI.Framework.PelvetroMessageBoxDefaultButton;
    using SymMessageBoxIcon = UI.Framework.PelvetroMessageBoxIcon;
    using SymMessageBoxDialogResult = UI.Framework.PelvetroMessageBoxDialogResult;
    using SymMessageBox = UI.Framework.PelvetroMessageBox;

    /// <summary>
    ///  SummaryWizardPage control shows the summary of selection which will be used 
    ///  to create the ISO or update the boot menu option.
    /// </summary>
    public class SummaryWizardPageVM : SRDWizardPageViewModelBase
    {
        #region Fields

        /// <summary>
        /// Host for summary info.
        /// </summary>
        private FlowDocument _summaryDocument;

        /// <summary>
        /// Command for the copy, save and print operations.
        /// </summary>
        private ICommand _operationCommand;

        /// <summary>
        /// Must be set before SummaryTextBox is read, because the getter throws while this is null.
        /// </summary>
        private IEnumerable<PageSummary> _pageSummaryItems;
        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the <see cref="SummaryWizardPageVM"/> class.
        /// </summary>
        public SummaryWizardPageVM(SreAPI.Helper.SreSupportedOperations sreSupportedOperations)
            : base(
                            Strings.ID_TITLE_SUMMARY,
                            Strings.ID_SUMMARY,
                            Strings.MSG_SUMMARY,
                            sreSupportedOperations,UI.View.SrdWizardPageType.SUMMARY)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// Created once and reused; the binding passes the operation name as the command parameter.
        /// </summary>
        public ICommand OperationCommand
        {
            get
            {
                if (_operationCommand == null)
                {
                    _operationCommand = new RelayCommand(ExecuteOperation);
                }
                return _operationCommand;
            }
        }

        #endregion

        #region commandHandler

        public void ExecuteOperation(object parameters)
        {
            // A parameter that is not a string, or an empty string, does nothing; so does any name
            // other than COPY, SAVE or PRINT.
            string command = parameters as string;
            if (string.IsNullOrEmpty(command) == false)
            {
                switch (command)
                {
                    case "COPY":
                        // Reading SummaryTextBox here rebuilds the document, and the clipboard is
                        // set only when the text is not empty.
                        if (string.IsNullOrEmpty(SummaryTextBox) == false)
                        {
                            Clipboard.SetText(SummaryTextBox,TextDataFormat.UnicodeText);
                        }
                        break;

                    case "SAVE":
                        // The dialog proposes Summary.txt and calls back with the chosen path; the
                        // callback gets a null or empty path when no file is chosen.
                        this.GetService<ICommonDialogBoxService>().ShowSaveDialog("Summary.txt", Strings.ID_TXT_DEFAULT_EXT, 1, Strings.ID_TXT_FILTER, (fileName) =>
                            {
                                if (string.IsNullOrEmpty(fileName))
                                {
                                    return;
                                }

                                // The writer is created inside the try. Errors raised while
                                // opening or writing reach the message box.
                                try
                                {
                                    // This StreamWriter constructor overwrites an existing file at
                                    // the path.
                                    using (System.IO.StreamWriter sw = new System.IO.StreamWriter(fileName))
                                    {
                                        // Writes freshly rebuilt summary text, which also replaces
                                        // the document used for printing.
                                        sw.Write(SummaryTextBox);
                                    }
                                }
                                catch (Exception ex)
                                {
                                    //Show message box for error dialog
                                    LogText.Write(ex, global::Framework.Types.MessageType.Error);
                                    SymMessageBox.Show(Strings.ERROR_UNKNOWN_ERROR_CAPTION, ex.Message, string.Empty, SymMessageBoxButtons.OK, SymMessageBoxDefaultButton.Button2, SymMessageBoxIcon.Error);
                                }
                            });
                        break;

                    case "PRINT":
                        // Uses _summaryDocument as built by the last read of SummaryTextBox, so
                        // that property must have been read first.
                        PrintDialog printDialog = new PrintDialog();
                        _summaryDocument.Name = "SummaryDoc";
                        IDocumentPaginatorSource idpSource = _summaryDocument as IDocumentPaginatorSource;
                        // ShowDialog returns a nullable bool, so the comparison with true treats
                        // both cancel and null as no printing.
                        if (printDialog.ShowDialog() == true)
                        {
                            try
                            {
                                // Print errors are logged and shown in an error box instead of
                                // leaving the handler.
                                printDialog.PrintDocument(idpSource.DocumentPaginator, "Recovery Disk Summary Printing.");
                            }
                            catch (Exception ex)
                            {
                                //Show message box for error dialog
                                LogText.Write(ex, global::Framework.Types.MessageType.Error);
                                SymMessageBox.Show(Strings.ERROR_UNKNOWN_ERROR_CAPTION, ex.Message, string.Empty, SymMessageBoxButtons.OK, SymMessageBoxDefaultButton.Button2, SymMessageBoxIcon.Error);
                            }
                        }
                        break;
                }
            }
        }
        #endregion
 
        #region Other methods

        /// <summary>
        /// Builds the summary text.
        /// </summary>
        public string SummaryTextBox
        {
            get
            {
                if (PageSummaryItems == null)
                {
                    // Null items are treated as a usage error rather than an empty summary.
                    throw new InvalidOperationException("Summary items are not initialized.");
                }

                //Clear the content for retriveing the summary info.
                _summaryDocument = new FlowDocument();
                //Create paragraph takes the content into consideration and creates text block accordingly.
                Paragraph par = new Paragraph();
                //Create summary for all the pages which is visited.
                foreach (PageSummary pageSummary in PageSummaryItems)
                {
                    //Iterate through summary items from a page.
                    foreach (SummaryItem sItem in pageSummary.SummaryItems)
                    {
                        //Create header text.
                        Run title = new Run(sItem.SummaryHeader + ":");

                        // All items go into a single paragraph, which is added to the document
                        // only once, the first time through.
                        par.Inlines.Add(title);
                        par.Margin = new Thickness(0);
                        if (!_summaryDocument.Blocks.Contains(par))
                        {
                            _summaryDocument.Blocks.Add(par);
                        }
                        // Each header is followed by a line break. Each detail follows on its own
                        // tab-indented line, and an empty line closes an item that has details.
                        // For example, header Drive with detail E: gives a Drive: line, a
                        // tab-indented E: line and a blank line.
                        par.Inlines.Add(new LineBreak());
                        //Create optional items for the summary item.
                        if (sItem.SummaryDetails != null && sItem.SummaryDetails.Length > 0)
                        {
                            foreach (String detail in sItem.SummaryDetails)
                            {
                                par.Inlines.Add(new Run("\t" + detail));
                                par.Inlines.Add(new LineBreak());
                            }
                            par.Inlines.Add(new LineBreak());
                        }

                        if (!_summaryDocument.Blocks.Contains(par))
                        {
                            _summaryDocument.Blocks.Add(par);
                        }
                    }
                }

                // The text is read from the whole document, so its line breaks come from the
                // LineBreak elements and the tabs from the detail runs.
                return new TextRange(_summaryDocument.ContentStart, _summaryDocument.ContentEnd).Text;
            }
        }

        public IEnumerable<PageSummary> PageSummaryItems
        {
            get { return _pageSummaryItems; }
            set 
            { 
                _pageSummaryItems = value;
                // Announces SummaryTextBox so the view re-reads it; if the new value is null, that
                // read throws.
                UpdateProperty(() => SummaryTextBox);
            }
        }
        #endregion

    }
}
