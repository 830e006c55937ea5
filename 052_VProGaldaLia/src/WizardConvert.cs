/*
 * Builds the conversion wizard as an ordered list of pages, all sharing one IP2vSystemInfo job
 * object. InitWizard assembles the pages, and PageType values double as positions in that list.
 * ReplacePage and GetPage shift every position down by one when the welcome page is left out.
 * GetWizPage finds pages by their runtime type instead of by position. Several flags are static
 * and shared by every instance, so IsScheduleP2VJob must be set before construction, because
 * InitWizard reads it to pick the title.
 */
namespace VPro.GaldaLia
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Windows.Forms;
    using UI.Forms;
    using UI.Wizards;
    using VPro;
    using VProAuto;
    using VProObj;

    public class WizardConvert : VProWizard, IP2vJobContainer
    {
        public const int CVT_SYSTEM_TO_VIRTDISK = 0;
        public const int CVT_VOL_TO_VIRTDISK = 1;
        public const int CVT_VIRTDISK_TO_VIRTDISK = 2;
        public const int CVT_VIRTDISK_TO_VOL = 3;
        private IP2vSystemInfo P2vSystemInfo;
        public int ConversionType;
        private IProtectorAuto m_protector;
        /// <summary>
        /// Static, so each constructor overwrites the value for all instances, and IsCreateJob
        /// reports the most recently built wizard. InitWizard also forces it to true when no job
        /// was supplied.
        /// </summary>
        private static bool m_bCreateJob = true;
        private string m_sDefaultFile;
        private WizPageConvertWelcome m_welcomePage;
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Recomputed from the connection's agent version every time a wizard is initialized.
        /// </summary>
        public static bool IsAgentVersion85 = false;
        /// <summary>
        /// Read both by InitWizard, to choose the title, and by ContextHelpTopicID each time it is
        /// queried.
        /// </summary>
        public static bool IsScheduleP2VJob = false;
        public static ConvertionType m_selectedConvertion = ConvertionType.None;
        public static string m_VMwareSelectedVersion = null;
        /// <summary>
        /// used to handle the scenario when we are trying to convert efi systems
        /// </summary>
        public static bool IsSourceContainEFI = false;

        public static bool IsSourceFileChanged = false;

        /// <summary>
        /// Use this to give access to VProProtector interface.
        /// </summary>
        public IProtectorAuto Protector
        {
            get { return m_protector; }
        }

        public VProConnection Connection
        {
            get { return m_Connection; }
        }


        public static bool IsCreateJob
        {
            get { return m_bCreateJob; }
            set { m_bCreateJob = value; }
        }
        /// <summary>
        /// creates a new job.
        /// </summary>
        public WizardConvert(VProConnection vProConn)
            : base(vProConn)
        {
            // Must be set before InitWizard runs, because InitWizard uses it to decide whether the
            // welcome page goes into the list.
            m_bCreateJob = true;
            InitWizard();
        }
        /// <summary>
        /// creates a new job.
        /// </summary>
        public WizardConvert(VProConnection vProConn, string sDefaultFile)
            : base(vProConn)
        {
            m_sDefaultFile = sDefaultFile;
            m_bCreateJob = true;
            InitWizard();
        }
        /// <summary>
        /// A null p2vJob is not kept: InitWizard replaces it with a new job and sets creation mode
        /// to true, whatever bCreateJob was.
        /// </summary>
        public WizardConvert(VProConnection vProConn, IP2vSystemInfo p2vJob, bool bCreateJob)  :base(vProConn)
        {
            P2vSystemInfo = p2vJob;
            m_bCreateJob = bCreateJob;
            InitWizard();
        }
        private void InitWizard()
        {
            // Runs first so that the title it sets is overwritten by the schedule-dependent title
            // below.
            InitializeComponent();
            if (IsScheduleP2VJob)
            {
                Text = "LABEL_DEFINE_CONVERSION_TITLE";
            }
            else
            { 
                Text = "LABEL_ONETIME_CONVERSION_TITLE";
            }
            // With no job supplied, a fresh job defaults to volume-to-virtual-disk conversion and
            // the wizard runs in creation mode.
            if (P2vSystemInfo == null)
            {
                m_bCreateJob = true;
                P2vSystemInfo = new P2vSystemInfoClass();
                P2vSystemInfo.DestinationConversionType = eP2V_CONVERSION_TYPES.CT_VOL_TO_VIRTDISK;
            }
            IsAgentVersion85 = VProUtils.AgentVersionSupportsScheduledP2V(m_Connection.AgentVersion);

            VProUtils.SetWizardSidebarIcon(this);

            ArrayList pages = new ArrayList();
            m_protector = m_Connection.Protector;
            // Created even when it is not added to the list, so that GetWizPage can still return
            // it for PageType.WelcomePage.
            m_welcomePage = new WizPageConvertWelcome();
            if (m_bCreateJob)
            {
                pages.Add(m_welcomePage);
            }

            // The source page and the schedule page receive the same job reference held in
            // P2vSystemInfo.
            pages.Add(new WizPageConvertSource(m_Connection, m_sDefaultFile, P2vSystemInfo));
            pages.Add(new WizPageConvertDestination(m_Connection));
            pages.Add(new WizPageConvertOptions(m_Connection));
            pages.Add(new WizPageGeneralOptions(m_Connection));

            // Gets the wizard itself as its IP2vJobContainer, so it can reach the shared job and
            // other pages through this class.
            pages.Add(new WizPageSchedule(this, m_Connection, P2vSystemInfo));
            pages.Add(new WizPageConvertFinish());

            // The order here must match the PageType values. For example, without the welcome
            // page, DestinationPage (2) maps to index 1 in ReplacePage and GetPage.
            WizardPages = (ClassicWizardPage[])pages.ToArray(typeof(ClassicWizardPage));
        }
        /// <summary>
        /// The PageType value is the position in WizardPages, one lower when the welcome page is
        /// not in the list. Out-of-range positions and other errors are traced and swallowed, so
        /// the caller gets no failure signal.
        /// </summary>
        public void ReplacePage(PageType pageType, RandomAccessOrWizardBasePage page)
        {
            try
            {
                int index = (int)pageType;
                if (!(WizardPages[0] is WizPageConvertWelcome)) { index--; }
                base.ReplacePage(index, page);
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        /// <summary>
        /// Finds the page by type rather than by position, so it does not depend on the welcome
        /// page being present. If no page matches, the null dereference is caught and only traced.
        /// </summary>
        public void ShowPage(PageType pageType, bool show)
        {
            try
            {
                RandomAccessOrWizardBasePage otherPage = GetWizPage(pageType);
                otherPage.ShowPage = show;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
        }

        public RandomAccessOrWizardBasePage GetPage(PageType pageType)
        {
            // On failure this fresh page is returned instead of null, so a failed lookup looks
            // like a blank page. For example, asking for WelcomePage when it is absent gives index
            // -1, which throws and returns this default.
            RandomAccessOrWizardBasePage Page = new RandomAccessOrWizardBasePage();
            try
            {
                int index = (int)pageType;
                if (!(WizardPages[0] is WizPageConvertWelcome)) { index--; }
                Page = WizardPages[index];
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex);
            }
            return Page;
        }

        /// <summary>
        /// Returns the first page in list order whose runtime type matches the requested PageType.
        /// </summary>
        public RandomAccessOrWizardBasePage GetWizPage(PageType pageType)
        {
            foreach (RandomAccessOrWizardBasePage wizPage in WizardPages)
            {
                switch (pageType)
                {
                    case PageType.WelcomePage:
                        if (wizPage is WizPageConvertWelcome)
                        {
                            return wizPage;
                        }
                        break;
                    case PageType.SourcePage:
                        if (wizPage is WizPageConvertSource)
                        {
                            return wizPage;
                        }
                        break;
                    case PageType.DestinationPage:
                        if (wizPage is WizPageConvertDestination)
                        {
                            return wizPage;
                        }
                        break;
                    case PageType.GeneralOptionsPage:
                        if (wizPage is WizPageGeneralOptions)
                        {
                            return wizPage;
                        }
                        break;
                    case PageType.OptionsPage:
                        if (wizPage is WizPageConvertOptions)
                        {
                            return wizPage;
                        }
                        break;
                    case PageType.SchedulePage:
                        if (wizPage is WizPageSchedule)
                        {
                            return wizPage;
                        }
                        break;
                    case PageType.FinishPage:
                        if (wizPage is WizPageConvertFinish)
                        {
                            return wizPage;
                        }
                        break;
                }
            }

            // Reached when no listed page matched. The welcome page falls back to the field even
            // when it is not in WizardPages, while any other missing type yields null.
            if (pageType == PageType.WelcomePage)
            {
                return m_welcomePage;
            }
            return null;
        }

        public IP2vSystemInfo GetCurrentJob()
        {
            return P2vSystemInfo;
        }

        /// <summary>
        /// Changes only this wizard's field; the pages that received the earlier job reference at
        /// construction are not given the new one here.
        /// </summary>
        public void SetCurrentJob(IP2vSystemInfo p2vJob)
        {
            P2vSystemInfo = p2vJob;
        }

        public enum ConvertionType
        {
            None,
            Vmdk,
            EsxServer,
            Vhd,
            Vhdx
        }

        /// <summary>
        /// Each value is the page's position in the full list that InitWizard builds with the
        /// welcome page included.
        /// </summary>
        public enum PageType
        {
            WelcomePage = 0,
            SourcePage = 1,
            DestinationPage = 2,
            OptionsPage = 3,
            GeneralOptionsPage = 4,
            SchedulePage = 5,
            FinishPage = 6
        };

        #region Help Topics ID's
        public override string ContextHelpTopicID
        {
            get
            {
                // Evaluated on every query, so the topic follows the static flag's current value
                // rather than its value at construction.
                if (IsScheduleP2VJob)
                {
                    return "virtualconversion.htm";
                }
                return "one_time_virtual_conversion.htm";
            }
        } 
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components may be null, since InitializeComponent never assigns it.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// This method is required for Windows Form Designer support.
        /// Do not change the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // btnFinish
            // 
            this.btnFinish.Location = new System.Drawing.Point(448, 10);
            // 
            // btnNext
            // 
            this.btnNext.Location = new System.Drawing.Point(448, 10);
            // 
            // btnBack
            // 
            this.btnBack.Location = new System.Drawing.Point(368, 10);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(540, 10);
            // 
            // WizardConvert
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(632, 491);
            this.KeyPreview = true;
            this.MinimumSize = new System.Drawing.Size(550, 450);
            this.Name = "WizardConvert";
            this.Text = "LABEL_CONVERT_TITLE";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
