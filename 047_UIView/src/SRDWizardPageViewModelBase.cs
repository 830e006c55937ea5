using System.ComponentModel;
using System.Linq;
using global::Framework.Types;
using SreAPI.Helper;
using UI.Framework;

namespace UI.View
{
    /// <summary>
    /// A page of the recovery disk wizard: its texts, its state and status line, its summary,
    /// and the settings of the recovery disk being built.
    /// </summary>
    public abstract class SRDWizardPageViewModelBase : WindowViewModelBase, IDataErrorInfo
    {
        private SreSupportedOperations operationMode;
        private State pageState;
        private string errorDescription;
        private string errorTitle;
        private bool showErrorTemplate;
        private bool isCurrentPage;

        protected SRDWizardPageViewModelBase(string title, string displayName, string description, SreSupportedOperations operationMode, SrdWizardPageType pageType)
        {
            this.title = title;
            this.DisplayName = displayName;
            this.description = description;
            this.PageType = pageType;
            this.OperationMode = operationMode;
        }

        /// <summary>
        /// The title doubles as the display name, and the description is empty.
        /// </summary>
        protected SRDWizardPageViewModelBase(SreSupportedOperations operationMode, SrdWizardPageType pageType, string title)
            : this(title, title, string.Empty, operationMode, pageType)
        {
        }

        private readonly string title;
        private readonly string description;

        public virtual string Title { get { return title; } }
        public string DisplayName { get; private set; }
        public virtual string Description { get { return description; } }

        public virtual SreSupportedOperations OperationMode
        {
            get { return operationMode; }
            set { SetProperty(ref operationMode, value, () => OperationMode); }
        }

        public SrdWizardPageType PageType { get; private set; }

        public State PageState
        {
            get { return pageState; }
            set { SetProperty(ref pageState, value, () => PageState); }
        }

        public virtual string ErrorDescription
        {
            get { return errorDescription; }
            set { SetProperty(ref errorDescription, value, () => ErrorDescription); }
        }

        public string ErrorTitle
        {
            get { return errorTitle; }
            set { SetProperty(ref errorTitle, value, () => ErrorTitle); }
        }

        public bool ShowErrorTemplate
        {
            get { return showErrorTemplate; }
            set { SetProperty(ref showErrorTemplate, value, () => ShowErrorTemplate); }
        }

        public bool IsCurrentPage
        {
            get { return isCurrentPage; }
            set { SetProperty(ref isCurrentPage, value, () => IsCurrentPage); }
        }

        public bool IsVisited { get; set; }
        public bool IsInitialized { get; set; }
        public bool IsDirtyEnabled { get; set; }

        /// <summary>Shows a status line on the page and sets the page state.</summary>
        public void ShowPageStatus(string header, string text, State state)
        {
            // Title and text are set before the state, so anything reacting to PageState already
            // sees the new text.
            ErrorTitle = header;
            ErrorDescription = text;
            PageState = state;
        }

        public virtual void InitializePage()
        {
            // Overrides must call base, or IsInitialized stays false.
            IsInitialized = true;
        }

        /// <summary>
        /// Does nothing here; pages clear their status, call base, then run their own checks.
        /// </summary>
        public virtual void Validate()
        {
        }

        /// <summary>
        /// Null until a page builds its summary on first read.
        /// </summary>
        public PageSummary CurrentPageSummary { get; set; }

        public virtual PageSummary PageSummary { get { return CurrentPageSummary; } }

        public RecoveryEnvironmentSettings CurrentRecoveryEnvironmentSettings
        {
            // Every page reads and writes this one shared instance, so one page's Validate changes
            // what later pages see.
            get { return RecoveryEnvironmentSettings.CurrentRecoveryEnvironment; }
        }

        /// <summary>
        /// Returns null, so IDataErrorInfo reports no error for any column or for the whole object.
        /// </summary>
        public virtual string this[string columnName] { get { return null; } }

        public string Error { get { return null; } }
    }

    /// <summary>What a page contributes to the summary page.</summary>
    public class PageSummary
    {
        public PageSummary(params SummaryItem[] summaryItems)
        {
            // The array is kept as passed; pages address items by their position in this call, and
            // no arguments give an empty array.
            SummaryItems = summaryItems;
            IsValid = true;
        }

        public SummaryItem[] SummaryItems { get; private set; }
        public bool IsValid { get; set; }
    }

    public class SummaryItem
    {
        public SummaryItem(string summaryHeader, params string[] summaryDetails)
        {
            SummaryHeader = summaryHeader;
            SummaryDetails = summaryDetails;
        }

        public string SummaryHeader { get; set; }
        public string[] SummaryDetails { get; set; }
    }
}

namespace UI.ViewModel
{
    /// <summary>A selectable option of a page (time zone, keyboard, ...).</summary>
    public class OptionVM : INotifyPropertyChanged
    {
        private bool isSelected;

        public OptionVM(string text) : this(text, false) { }

        public OptionVM(string text, bool isSelected)
        {
            Text = text;
            // Set directly, so the initial value raises no change notice.
            this.isSelected = isSelected;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string Text { get; private set; }

        public bool IsSelected
        {
            get { return isSelected; }
            set
            {
                // The notice is raised even when the value did not change.
                isSelected = value;
                if (PropertyChanged != null) PropertyChanged(this, new PropertyChangedEventArgs("IsSelected"));
            }
        }

        public override string ToString()
        {
            // Lets the option show its text where no template is applied.
            return Text;
        }
    }

    /// <summary>A language that can be put on the recovery disk.</summary>
    public class LanguageOptionVM : OptionVM
    {
        /// <summary>
        /// Applicable by default; the setter raises no change notice.
        /// </summary>
        private bool isApplicable = true;

        public LanguageOptionVM(string name) : this(name, false) { }

        public LanguageOptionVM(string name, bool isSelected) : base(name, isSelected) { }

        public string Key { get; set; }

        public bool IsApplicable
        {
            get { return isApplicable; }
            set { isApplicable = value; }
        }
    }
}
