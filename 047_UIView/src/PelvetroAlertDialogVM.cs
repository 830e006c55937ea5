using System;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows;
using System.Text;
using System.Collections;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Linq.Expressions;
using UI.Framework;
using UI.WpfResources;

namespace UI.View
{
    /// <summary>
    /// PelvetroAlertDialogVM is a View-Model that manipulates the PelvetroAlertDialog View
    /// </summary>
    public class PelvetroAlertDialogVM : WindowViewModelBase
    {
        /// <summary>
        /// String Builder used to Build the Error Information Display
        /// </summary>
        private StringBuilder _messageData;
        /// <summary>
        /// Collection of Error Information to be displayed
        /// </summary>
        private ObservableCollection<ErrorInfo> _errorInfoCollection;
        /// <summary>
        /// HelpCommand to help for LoadMoreHelp link
        /// </summary>
        private RelayCommand<string> _helpCommand;
        /// <summary>
        /// Raised when the details panel is shown or hidden
        /// </summary>
        public event EventHandler ShowHideDetailsViewModelEvent;
        /// <summary>
        /// Flag to Show the Details pannel in the View
        /// </summary>
        private bool _showDetails;

        /// <summary>
        /// Protected PelvetroAlertDialogVM Constructor
        /// This represents a ViewModel that is for the PelvetroAlertDialog View
        /// </summary>
        protected PelvetroAlertDialogVM()
        {
            _errorInfoCollection = new ObservableCollection<ErrorInfo>();
            _messageData = new StringBuilder();
            // The routed command is bound once per instance; both constructors pass through here,
            // so the collection and the builder are never null.
            this.AddCommandBinding(RoutedUICommands.CommandWindowShowHideDetails, ExecuteWindowShowHideDetails, CanExecuteWindowShowHideDetails);
        }

        /// <summary>
        /// Call To Evaluate if CanExecuteWindowShowHideDetail Exceute
        /// </summary>
        /// <param name="sender">Sender Calling the Funtion</param>
        /// <param name="e">Event Arguments</param>

        protected virtual void CanExecuteWindowShowHideDetails(object sender, CanExecuteRoutedEventArgs e)
        {
            // The toggle is always enabled, whether or not there is anything in the panel.
            e.CanExecute = true;
        }

        /// <summary>
        /// Call To toggle the ShowDetails Property
        /// </summary>
        /// <param name="sender">Sender Calling the Funtion</param>
        /// <param name="e">Event Arguments</param>

        protected virtual void ExecuteWindowShowHideDetails(object sender, ExecutedRoutedEventArgs e)
        {
            if (ShowHideDetailsViewModelEvent != null)
            {
                ShowHideDetailsViewModelEvent(this, e);
            }
            // The event is raised before the flag flips, so a handler reading ShowDetails still
            // sees the state from before the toggle.
            ShowDetails = !_showDetails;
        }

        /// <summary>
        /// PelvetroAlertDialogVM Constructor overloaded to take all the arguments possible
        /// for a WPF message Box
        /// </summary>
        /// <param name="severity">the Severity of the Dialog</param>
        /// <param name="descriptionHeader">Description header of the dialog to be displayed</param>
        /// <param name="description">Description of the dialog</param>
        /// <param name="moreHelpUrl">Help Url to be displayed - this will be for the tooltip</param>
        /// <param name="moreHelpID">Unique Id that needs to be associateds with the Url that
        /// is passed to the overriden  virtual method HelpCommandHandler</param>
        /// <param name="resolution">Resolution of the dialog</param>
        /// <param name="resolutionHeader">Resolution Header of the dialog</param>
        /// <param name="resolutionLink">Link to Resolution header</param>
        /// <param name="details">Details of for the  additional information</param>
        /// <param name="title">Title of the ErrorDialog</param>
        public PelvetroAlertDialogVM(SeverityLevel severity, string descriptionHeader, string description, string moreHelpUrl,
             string moreHelpID, string resolution, string resolutionHeader, string resolutionLink, Exception details, string title) : this()
        {
            Description = description;
            DescriptionHeader = descriptionHeader;
            MoreHelpUrl = moreHelpUrl;
            // With no help id, the URL itself becomes the id, so HelpCommandHandler always gets a
            // usable parameter when only a URL was given.
            MoreHelpID = string.IsNullOrEmpty(moreHelpID) ? moreHelpUrl : moreHelpID;
            Resolution = resolution;
            ResolutionHeader = resolutionHeader;
            ResolutionHelpUrl = resolutionLink;
            if (string.IsNullOrEmpty(resolution) && string.IsNullOrEmpty(resolutionHeader) && string.IsNullOrEmpty(resolutionLink) && details == null)
            {
                HideErrorDetails = true;
            }
            else
            {
                HideErrorDetails = false;
                // Any resolution text, header or link turns the details panel on, even without an
                // exception; this sets the field directly, so no change notice is raised during
                // construction.
                _showDetails = true;
            }
            Title = title;
            // A severity outside these four leaves Icon at its default value, and the severity
            // argument itself is never copied into the Severity property.
            if (severity == UI.Framework.SeverityLevel.Warn)
                Icon = PelvetroMessageBoxIcon.Warning;
            else if (severity == UI.Framework.SeverityLevel.Error)
                Icon = PelvetroMessageBoxIcon.Error;
            else if (severity == UI.Framework.SeverityLevel.Critical)
                Icon = PelvetroMessageBoxIcon.Critical;
            else if (severity == UI.Framework.SeverityLevel.Info)
                Icon = PelvetroMessageBoxIcon.Question;
            if (details != null)
            {
                ShowExceptionInfo = true;
                // An exception also opens the panel, even when all three resolution values are
                // empty.
                _showDetails = true;
                string errorDetails = string.Empty;
                if (null != details.Data)
                {
                    foreach (DictionaryEntry de in details.Data)
                    {
                        // Only the last entry of the exception's Data is kept; an earlier entry is
                        // overwritten on each pass, and a value that is not a string yields null,
                        // which later shows as the not-available text.
                        errorDetails = de.Value as string;
                    }
                }
                // Inner exception and target site are turned into empty strings here when missing,
                // so BuildErrorInfoCollection can treat null and empty the same way.
                BuildErrorInfoCollection(errorDetails, details.HelpLink,
                    (details.InnerException == null) ? string.Empty : details.InnerException.Message,
                             details.Message, details.Source, details.StackTrace, (details.TargetSite == null) ? string.Empty : details.TargetSite.ToString());
            }
            else
                ShowExceptionInfo = false;
           
        }
        

        /// <summary>
        /// Help Command provides a help for the help link in the View
        /// The Ids are used to distiniguish between the url links
        /// </summary>
        public ICommand HelpCommand
        {
            get
            {
                // The command is made lazily on first read and then reused, so the view always
                // binds to the same instance.
                if (_helpCommand == null)
                    _helpCommand = new RelayCommand<string>(HelpCommandHandler);
                return _helpCommand;
            }
        }

        /// <summary>
        /// HelpCommandHandler navigates to the requested help; derived classes may override it
        /// and decide how to utilize the Id
        /// </summary>
        /// <param name="parameter">Parameter is passed to determine what help is required
        /// This is used to uniquley identify the help urls</param>
        protected virtual void HelpCommandHandler(string parameter)
        {
            // With no Navigator set, a help click does nothing; derived classes may override this
            // to use the id some other way.
            if (Navigator != null)
                Navigator.Navigate(parameter);
        }


        public IContentNavigator Navigator { get; set; }
        public SeverityLevel Severity { get; set; }

        public string DescriptionHeader { get; set; }

        public string Description { get; set; }

        public string MoreHelpUrl { get; set; }

        public string MoreHelpID { get; set; }

        public string ResolutionHelpUrl { get; set; }

        public string ResolutionHeader { get; set; }

        public string Resolution { get; set; }

        public TreeViewItem Details { get; set; }

        public string Title { get; set; }

        public PelvetroMessageBoxIcon Icon { get; set; }

        public bool HideErrorDetails { get; set; }

        public bool ShowExceptionInfo { get; set; }

        public bool ShowDetails
        {
            get
            {
                return _showDetails;
            }
            set
            {
                // ShowHideDetailsContent is derived from ShowDetails, so it needs its own change
                // notice; without it the button caption would keep its old text after a toggle.
                SetProperty<bool>(ref _showDetails, value, () => this.ShowDetails);
                UpdateProperty(() => this.ShowHideDetailsContent);
            }
        }

        public string ShowHideDetailsContent
        {
            get
            {
                // The caption names the action the button will take, so it shows the hide text
                // while details are visible.
                if (ShowDetails)
                {
                    return Strings.ID_HIDE_DETAILS;
                }
                else
                {
                    return Strings.ID_SHOW_DETAILS;
                }
            }
        }

        /// <summary>
        /// Only a getter is exposed; entries are added once by BuildErrorInfoCollection and the
        /// collection itself is never replaced.
        /// </summary>
        public ObservableCollection<ErrorInfo> ErrorInfoCollection
        {
            get { return _errorInfoCollection; }
        }

        /// <summary>
        /// Fills the error information collection with the exception details,
        /// using a not-available text for missing values
        /// </summary>
        /// <param name="data"></param>
        /// <param name="helpLink"></param>
        /// <param name="innerExceptionMessage"></param>
        /// <param name="message"></param>
        /// <param name="source"></param>
        /// <param name="stackTrace"></param>
        /// <param name="targetSiteName"></param>
        private void BuildErrorInfoCollection(string data, string helpLink, string
                                                              innerExceptionMessage, string message, string source,
                                                              string stackTrace, string targetSiteName)
        {
            // Every one of the seven entries is always added, in a fixed order, with the
            // not-available text standing in for a null or empty value, so the panel layout never
            // changes shape.
            if (!string.IsNullOrEmpty(data))
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_DATA, data));
            else
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_DATA, Strings.TXT_NOT_AVAILABLE));
            if (!string.IsNullOrEmpty(helpLink))
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_HELPLINK, helpLink, true));
            else
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_HELPLINK, Strings.TXT_NOT_AVAILABLE));
            if (!string.IsNullOrEmpty(innerExceptionMessage))
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_INNEREXCEPTION, innerExceptionMessage));
            else
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_INNEREXCEPTION, Strings.TXT_NOT_AVAILABLE));
            if (!string.IsNullOrEmpty(message))
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_MESSAGE, message));
            else
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_MESSAGE, Strings.TXT_NOT_AVAILABLE));
            if (!string.IsNullOrEmpty(source))
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_SOURCE, source));
            else
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_SOURCE, Strings.TXT_NOT_AVAILABLE));
            if (!string.IsNullOrEmpty(stackTrace))
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_STACKTRACE, stackTrace));
            else
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_STACKTRACE, Strings.TXT_NOT_AVAILABLE));
            if (!string.IsNullOrEmpty(targetSiteName))
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_TARGETSITE, targetSiteName));
            else
                _errorInfoCollection.Add(new ErrorInfo(Strings.ERR_DLG_TREE_TARGETSITE, Strings.TXT_NOT_AVAILABLE));
        }

        private void GetMessageData()
        {
            // The Length test repeats what IsNullOrEmpty already rules out.
            if (!string.IsNullOrEmpty(DescriptionHeader) && DescriptionHeader.Length > 0)
            {
                _messageData.AppendLine(DescriptionHeader);
            }
            if (!string.IsNullOrEmpty(Description) && Description.Length > 0)
            {
                // This check sees any header appended just above, so a description with no header
                // gets no leading spacer.
                if (_messageData.Length > 0)
                {
                    // A spacer line is put only between text blocks, never before the first one.
                    _messageData.AppendLine("    ");
                }
                _messageData.AppendLine(Description);
            }
            if (!string.IsNullOrEmpty(ResolutionHeader) && ResolutionHeader.Length > 0)
            {
                _messageData.AppendLine(ResolutionHeader);
            }
            if (!string.IsNullOrEmpty(Resolution) && Resolution.Length > 0)
            {
                if (_messageData.Length > 0)
                {
                    _messageData.AppendLine("    ");
                }
                _messageData.AppendLine(Resolution);
            }
            foreach (ErrorInfo errorInfo in ErrorInfoCollection)
            {
                // Each entry holds exactly one value, made in the ErrorInfo constructor, so index
                // zero always exists here.
                _messageData.AppendLine(errorInfo.ErrorTitle + " -> " + errorInfo.ErrorValues[0].Value);
            }
        }

        private RelayCommand<string> _operationCommand;

        public ICommand OperationCommand
        {
            get
            {
                if (_operationCommand == null)
                    _operationCommand = new RelayCommand<string>(ExecuteOperationHandler);
                return _operationCommand;
            }
        }

        private void ExecuteOperationHandler(string parameter)
        {
            switch (parameter)
            {
                case "PRINT":
                    break;
                case "COPY":
                    break;
                case "SAVE":
                    break;
                default:
                    break;
            }
        }
    }

    /// <summary>
    /// One titled row of the details panel, holding the values shown beneath that title.
    /// </summary>
    public class ErrorInfo
    {
        private string _errorTitle;

        /// <summary>
        /// Title of the error entry, Ex: Data, HelpLink, Message, TargetSite
        /// </summary>
        public string ErrorTitle
        {
            get { return _errorTitle; }
            set { _errorTitle = value; }
        }

        public ObservableCollection<ErrorValue> ErrorValues { get; set; }

        /// <summary>
        /// Collection for Error Dialog Hierarchy
        /// </summary>
        /// <param name="errorTitle"></param>
        /// <param name="errorValue"></param>
        /// <param name="isLink"></param>
        public ErrorInfo(string errorTitle, string errorValue, bool isLink = false)
        {
            ErrorTitle = errorTitle;
            // A fresh collection with a single value is made on every construction, so ErrorValues
            // is never null or empty for an entry built here.
            ErrorValues = new ObservableCollection<ErrorValue>();
            ErrorValues.Add(new ErrorValue(errorValue) { IsHelpLink = isLink });
        }
    }

    /// <summary>
    /// One displayable value of an error entry; when it is a help link, its command opens it.
    /// </summary>
    public class ErrorValue
    {
        private bool _isHelpLink;
        private RelayCommand _helpLinkCommand;

        /// <summary>
        /// Create error Value
        /// </summary>
        /// <param name="value"></param>
        public ErrorValue(string value)
        {
            Value = value;
        }

        public string Value { get; set; }
        public bool IsHelpLink
        {
            get { return _isHelpLink; }
            set { _isHelpLink = value; }
        }

        public ICommand HelpLinkCommand
        {
            get
            {
                // The command is created on first use and reused after that.
                if (_helpLinkCommand == null)
                    _helpLinkCommand = new RelayCommand((fn => InfoCommandHandler()));
                return _helpLinkCommand;
            }
        }

        protected virtual void InfoCommandHandler()
        {
            // The value is handed straight to the shell, so whatever the exception's HelpLink held
            // is what gets opened; a failure to start surfaces as an exception from Process.Start.
            Process.Start(Value);
        }
        
    }
}
