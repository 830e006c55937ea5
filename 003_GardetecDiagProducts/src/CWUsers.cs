/*
 * Holds one editable service account entry per background service. Label and UserType are fixed at
 * construction, and User raises change notification so bound views see edits. CWUserType values
 * become the stored variable names.
 */
namespace Gardetec.Diag.Products
{
    using Gardetec.Diag.Framework;

    public class CWUsers : NotifyPropertyChanged
    {
        public string Label { get; set; }

        public CWUserType UserType { get; set; }

        private string _User;
        public string User
        {
            get { return _User; }
            set
            { 
                _User = value;
                OnPropertyChanged("User");
            }
        }

        public CWUsers(string label, CWUserType type)
        {
            Label = label;
            UserType = type;
        }

    }
    public enum CWUserType
    {
        EsaApplicationService, PSTCrawlerService, PSTRetrieverService, NFSCrawlerRetrieverService, ExchangeCrawlerRetrieverService, EVCrawlerRetrieverService,
        RISSCrawlerRetrieverService, EsaImageHelper

    }
}
