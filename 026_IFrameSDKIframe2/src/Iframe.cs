using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace IFrameSDK.Iframe2
{
    /// <summary>
    /// The setup wizard window and its page controller. Pages whose Pass() is true are passed
    /// over; Next runs SaveParamsToSharedData and OnNext, and a non-zero OnNext keeps the page.
    /// The result is the install result stored in BE_INT_INSTALL_RETVAL (0 if unset), or
    /// GENERICSETUPFAILURE when setup is cancelled or a silent page refuses.
    /// </summary>
    public class Iframe : Form, IDlgController
    {
        /// <summary>
        /// All pages share one SharedData, which Attach hands to each page before that page runs.
        /// </summary>
        private readonly SharedData m_sharedData = new SharedData();
        private readonly List<BaseDialog> m_dlgs = new List<BaseDialog>();
        /// <summary>
        /// Holds the indexes of pages left by Next. Back pops them, so passed-over pages are never
        /// returned to.
        /// </summary>
        private readonly Stack<int> m_history = new Stack<int>();
        /// <summary>
        /// -1 means no page: both before the first is shown and after the last.
        /// </summary>
        private int m_cur = -1;
        private bool m_silent;
        private bool m_cancelled;
        /// <summary>
        /// Set only when Next runs past the last page, so that closing then does not count as a
        /// cancel.
        /// </summary>
        private bool m_finished;

        private Panel bannerPanel;
        private Label titleLabel;
        private Label subTitleLabel;
        private PictureBox logoBox;
        private PictureBox leftBox;
        private Panel pagePanel;
        private Panel buttonPanel;
        private Button miscButton;
        private Button backButton;
        private Button nextButton;
        private Button cancelButton;

        public Iframe()
        {
            InitializeComponent();
        }

        public SharedData GetSharedData()
        {
            return m_sharedData;
        }

        /// <summary>The page shown now, or null before the first and after the last.</summary>
        public BaseDialog CurrentDialog
        {
            get { return (m_cur >= 0 && m_cur < m_dlgs.Count) ? m_dlgs[m_cur] : null; }
        }

        public void AddDialogs(List<BaseDialog> dlgs)
        {
            m_dlgs.AddRange(dlgs);
        }

        public void Iframe_Load(object sender, EventArgs e)
        {
            Text = IFResources2.string_Title;
            backButton.Text = IFResources2.string_Back;
            nextButton.Text = IFResources2.string_Next;
            cancelButton.Text = IFResources2.string_Cancel;
            miscButton.Text = IFResources2.string_Print;
        }

        /// <summary>Shows the wizard and returns when it closes.</summary>
        public int RunLocal()
        {
            m_silent = false;
            ShowDialog();
            return Result();
        }

        /// <summary>Runs every page without a window, stopping at the first page that refuses.</summary>
        public int RunSilent()
        {
            m_silent = true;
            // A page is skipped without saving when Pass() is true or OnShow() returns non-zero.
            for (m_cur = 0; m_cur < m_dlgs.Count; m_cur++)
            {
                BaseDialog page = Attach(m_dlgs[m_cur]);
                if (page.Pass() || page.OnShow() != 0)
                    continue;
                page.SaveParamsToSharedData();
                // A non-zero OnNext ends the run as cancelled, so Result gives GENERICSETUPFAILURE
                // unless a non-zero return value was stored.
                if (page.OnNext() != 0)
                {
                    Logger.Log_Error("The page " + page.Name + " stopped the silent install.");
                    m_cancelled = true;
                    break;
                }
            }
            return Result();
        }

        public static void ShowErrorMessageBox(string msg)
        {
            MessageBox.Show(msg, IFResources2.string_Install_Error, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        public void SetLeftImage(string path)
        {
            // The box width follows the image. Image.FromFile keeps the file open while the image
            // is in use.
            leftBox.Image = Image.FromFile(path);
            leftBox.Width = leftBox.Image.Width;
            leftBox.Visible = true;
        }

        public void SetTopImage(string path)
        {
            SetTopImage(Image.FromFile(path));
        }

        public void SetTopImage(Image image)
        {
            bannerPanel.BackgroundImage = image;
        }

        /// <summary>An empty path clears the logo.</summary>
        public void SetLogoImage(string path)
        {
            logoBox.Image = (path == "") ? null : Image.FromFile(path);
        }

        public void SetTitlePoint(Point pt)
        {
            titleLabel.Location = pt;
        }

        public void SetSubTitlePoint(Point pt)
        {
            subTitleLabel.Location = pt;
        }

        public void SetCurrentDlgValues()
        {
            // Before the handle exists there is nothing to update, and BeginInvoke cannot be used.
            if (!IsHandleCreated)
                return;
            if (InvokeRequired)
            {
                // Re-runs on the UI thread, so pages may call this from worker threads.
                BeginInvoke((MethodInvoker)SetCurrentDlgValues);
                return;
            }
            BaseDialog page = CurrentDialog;
            if (page == null)
                return;
            nextButton.Text = String.IsNullOrEmpty(page.NextButtonText) ? IFResources2.string_Next : page.NextButtonText;
            nextButton.Enabled = page.EnableNext;
            nextButton.Visible = page.ShowNext;
            // Back depends on the history rather than on the page, so the first page shown cannot
            // go back.
            backButton.Enabled = m_history.Count > 0;
            backButton.Visible = page.ShowBack;
            cancelButton.Enabled = page.EnableCancel;
            cancelButton.Visible = page.ShowCancel;
            miscButton.Visible = page.ShowMisc;
            titleLabel.Text = page.StatusText;
            subTitleLabel.Text = page.SubTitle;
        }

        public void SimulateNextClick()
        {
            // Queued so that Next runs after the caller's handler returns. Nothing happens without
            // a handle.
            if (IsHandleCreated)
                BeginInvoke((MethodInvoker)NextClick);
        }

        /// <summary>What the Next button does.</summary>
        public void NextClick()
        {
            BaseDialog page = CurrentDialog;
            if (page == null)
                return;
            page.SaveParamsToSharedData();
            // A non-zero OnNext keeps this page and adds nothing to the history.
            if (page.OnNext() != 0)
                return;
            // Pushed before moving on, so Back returns here even when passed-over pages lie in
            // between.
            m_history.Push(m_cur);
            ShowFrom(m_cur + 1);
        }

        /// <summary>What the Back button does: the page shown before this one.</summary>
        public void BackClick()
        {
            // Back neither saves the page nor calls OnNext.
            if (m_history.Count > 0)
                ShowPage(m_history.Pop());
        }

        private BaseDialog Attach(BaseDialog page)
        {
            page.m_sharedData = m_sharedData;
            page.m_DlgController = this;
            page.Silent = m_silent;
            return page;
        }

        private void ShowFrom(int index)
        {
            // Each page is attached before Pass() so that it can decide from the shared data and
            // Silent.
            while (index < m_dlgs.Count && Attach(m_dlgs[index]).Pass())
                index++;
            if (index >= m_dlgs.Count)
            {
                // Set before Close, so OnFormClosing does not count this close as a cancel.
                m_finished = true;
                m_cur = -1;
                Close();
                return;
            }
            ShowPage(index);
        }

        private void ShowPage(int index)
        {
            m_cur = index;
            BaseDialog page = Attach(m_dlgs[index]);
            // Takes the previous page off the panel without disposing it, so Back can show it
            // again.
            pagePanel.Controls.Clear();
            page.Dock = DockStyle.Fill;
            pagePanel.Controls.Add(page);
            page.OnShow();
            SetCurrentDlgValues();
        }

        private int Result()
        {
            if (m_cancelled)
            {
                // A cancelled run still returns a stored non-zero result; a stored 0 becomes
                // GENERICSETUPFAILURE.
                int ret = m_sharedData.GetInt("BE_INT_INSTALL_RETVAL", 0);
                return ret != 0 ? ret : (int)ReturnCodes.BENewLicense.GENERICSETUPFAILURE;
            }
            return m_sharedData.GetInt("BE_INT_INSTALL_RETVAL", 0);
        }

        private void cancelButton_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show(this, IFResources2.string_CancelConfirm, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            MultiProductInstaller installer = CurrentDialog as MultiProductInstaller;
            // During an install, Cancel only asks the installer to stop, and the wizard stays
            // open.
            if (installer != null && installer.Installing)
            {
                // The running installer reads this value and cancels the package.
                Registry.LocalMachine.CreateSubKey(ProductInstaller.SYMCINST_STATUS_KEY).SetValue(ProductInstaller.SYMCINST_STATUS_CANCEL, 1, RegistryValueKind.DWord);
                return;
            }
            m_cancelled = true;
            Close();
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            MultiProductInstaller installer = CurrentDialog as MultiProductInstaller;
            if (installer != null && installer.Installing)
            {
                // Keeps the window open while installing, whatever tried to close it, the title
                // bar button included.
                e.Cancel = true;
                return;
            }
            // Any close other than running past the last page counts as a cancel.
            if (!m_finished)
                m_cancelled = true;
            base.OnFormClosing(e);
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // Pages start only once the window is on screen.
            ShowFrom(0);
        }

        /// <summary>
        /// Docking is laid out in the reverse of the order the controls are added. buttonPanel
        /// takes the bottom, bannerPanel the top and leftBox the left, and pagePanel, added first,
        /// fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            bannerPanel = new Panel { Dock = DockStyle.Top, Height = 64, BackColor = Color.White, BackgroundImageLayout = ImageLayout.Stretch };
            titleLabel = new Label { Location = new Point(12, 8), AutoSize = true, BackColor = Color.Transparent, Font = new Font(Font, FontStyle.Bold) };
            subTitleLabel = new Label { Location = new Point(24, 32), AutoSize = true, BackColor = Color.Transparent };
            logoBox = new PictureBox { Dock = DockStyle.Right, Width = 120, SizeMode = PictureBoxSizeMode.Zoom, BackColor = Color.Transparent };
            bannerPanel.Controls.AddRange(new Control[] { titleLabel, subTitleLabel, logoBox });
            leftBox = new PictureBox { Dock = DockStyle.Left, Visible = false };
            pagePanel = new Panel { Dock = DockStyle.Fill };
            buttonPanel = new Panel { Dock = DockStyle.Bottom, Height = 44 };
            miscButton = new Button { Location = new Point(12, 10), Size = new Size(90, 25), Visible = false };
            backButton = new Button { Location = new Point(330, 10), Size = new Size(90, 25) };
            nextButton = new Button { Location = new Point(424, 10), Size = new Size(90, 25) };
            cancelButton = new Button { Location = new Point(524, 10), Size = new Size(90, 25) };
            buttonPanel.Controls.AddRange(new Control[] { miscButton, backButton, nextButton, cancelButton });
            miscButton.Click += delegate { if (CurrentDialog != null) CurrentDialog.onMiscButton(); };
            backButton.Click += delegate { BackClick(); };
            nextButton.Click += delegate { NextClick(); };
            cancelButton.Click += cancelButton_Click;
            Controls.Add(pagePanel);
            Controls.Add(leftBox);
            Controls.Add(bannerPanel);
            Controls.Add(buttonPanel);
            ClientSize = new Size(626, 444);
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            StartPosition = FormStartPosition.CenterScreen;
            Load += Iframe_Load;
        }
    }
}
