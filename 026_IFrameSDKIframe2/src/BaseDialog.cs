using System.ComponentModel;
using System.Windows.Forms;

namespace IFrameSDK.Iframe2
{
    /// <summary>
    /// A wizard page. The wizard sets the shared data, the controller and Silent before OnShow;
    /// Next calls SaveParamsToSharedData and then OnNext, and a non-zero OnNext keeps the page.
    /// The button and banner properties may be set from any thread.
    /// </summary>
    public class BaseDialog : UserControl
    {
        protected internal SharedData m_sharedData;
        protected internal IDlgController m_DlgController;

        private bool m_enableNext = true;
        private bool m_enableCancel = true;
        private bool m_showNext = true;
        private bool m_showBack = true;
        private bool m_showCancel = true;
        private bool m_showMisc = false;
        private string m_nextButtonText = "";
        private string m_statusText = "";
        private string m_subTitle = "";

        [DefaultValue(true)]
        public bool EnableNext { get { return m_enableNext; } set { m_enableNext = value; Changed(); } }
        [DefaultValue(true)]
        public bool EnableCancel { get { return m_enableCancel; } set { m_enableCancel = value; Changed(); } }
        [DefaultValue(true)]
        public bool ShowNext { get { return m_showNext; } set { m_showNext = value; Changed(); } }
        [DefaultValue(true)]
        public bool ShowBack { get { return m_showBack; } set { m_showBack = value; Changed(); } }
        [DefaultValue(true)]
        public bool ShowCancel { get { return m_showCancel; } set { m_showCancel = value; Changed(); } }
        [DefaultValue(false)]
        public bool ShowMisc { get { return m_showMisc; } set { m_showMisc = value; Changed(); } }
        /// <summary>Empty means the wizard's own Next text.</summary>
        public string NextButtonText { get { return m_nextButtonText; } set { m_nextButtonText = value; Changed(); } }
        public string StatusText { get { return m_statusText; } set { m_statusText = value; Changed(); } }
        public string SubTitle { get { return m_subTitle; } set { m_subTitle = value; Changed(); } }
        [DefaultValue(false)]
        public bool Silent { get; set; }
        [DefaultValue(false)]
        public bool AlreadyShown { get; set; }

        public virtual int OnShow()
        {
            return 0;
        }

        public virtual int OnNext()
        {
            return 0;
        }

        /// <summary>True passes the page over.</summary>
        public virtual bool Pass()
        {
            return false;
        }

        public virtual int SaveParamsToSharedData()
        {
            return 0;
        }

        public virtual int onMiscButton()
        {
            return 0;
        }

        private void Changed()
        {
            if (m_DlgController != null)
            {
                m_DlgController.SetCurrentDlgValues();
            }
        }
    }
}
