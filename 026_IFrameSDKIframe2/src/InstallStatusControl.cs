using System;
using System.Drawing;
using System.Windows.Forms;

namespace IFrameSDK.Iframe2
{
    /// <summary>
    /// The action and overall progress of a running install. Every member may be called from the
    /// installer threads.
    /// </summary>
    public class InstallStatusControl : UserControl
    {
        private readonly Label actionTitleLabel = new Label { Location = new Point(0, 0), Size = new Size(560, 18) };
        private readonly Label actionDescriptionLabel = new Label { Location = new Point(0, 20), Size = new Size(560, 18) };
        private readonly ProgressBar actionProgBar = new ProgressBar { Location = new Point(0, 42), Size = new Size(560, 18) };
        private readonly Label overallStatusLabel = new Label { Location = new Point(0, 68), Size = new Size(560, 18) };
        private readonly ProgressBar totalProgBar = new ProgressBar { Location = new Point(0, 90), Size = new Size(560, 18) };

        public InstallStatusControl()
        {
            Controls.AddRange(new Control[] { actionTitleLabel, actionDescriptionLabel, actionProgBar, overallStatusLabel, totalProgBar });
            Size = new Size(560, 112);
        }

        public void SetActionTitleText(string text) { UI(() => actionTitleLabel.Text = text); }
        public void SetActionDescriptionText(string text) { UI(() => actionDescriptionLabel.Text = text); }
        public void SetOverallStatusText(string text) { UI(() => overallStatusLabel.Text = text); }
        public void SetActionProgressBar(int value) { UI(() => actionProgBar.Value = Clamp(actionProgBar, value)); }
        /// <summary>
        /// A range of 0 or less becomes 1, so the bar always keeps a non-empty range.
        /// </summary>
        public void SetActionProgressBarRange(int max) { UI(() => actionProgBar.Maximum = Math.Max(max, 1)); }
        public void SetActionProgressBarStep(int step) { UI(() => actionProgBar.Step = step); }
        /// <summary>
        /// A step past the end stops at Maximum instead of throwing.
        /// </summary>
        public void PerformActionProgressBarStep() { UI(() => actionProgBar.Value = Clamp(actionProgBar, actionProgBar.Value + actionProgBar.Step)); }
        public void SetTotalProgressBar(int value) { UI(() => totalProgBar.Value = Clamp(totalProgBar, value)); }
        public void SetTotalProgressBarRange(int max) { UI(() => totalProgBar.Maximum = Math.Max(max, 1)); }
        /// <summary>
        /// Only the action bar changes style; the total bar keeps its own.
        /// </summary>
        public void SetProgressBarStyle(ProgressBarStyle style) { UI(() => actionProgBar.Style = style); }
        public void ShowActionTitleLabel(bool show) { UI(() => actionTitleLabel.Visible = show); }
        public void ShowActionDescriptionLabel(bool show) { UI(() => actionDescriptionLabel.Visible = show); }
        public void ShowActionProgBar(bool show) { UI(() => actionProgBar.Visible = show); }
        public void ShowTotalProgBar(bool show) { UI(() => totalProgBar.Visible = show); }
        public void ShowOverallStatusLabel(bool show) { UI(() => overallStatusLabel.Visible = show); }

        /// <summary>The overall status text, as a reader of the page sees it.</summary>
        public string OverallStatusText
        {
            get { return overallStatusLabel.Text; }
        }

        /// <summary>
        /// ProgressBar.Value throws outside Minimum..Maximum, so every value set here is pinned
        /// into range. For example, with a range of 0..100, a value of 130 becomes 100 and -5
        /// becomes 0.
        /// </summary>
        private static int Clamp(ProgressBar bar, int value)
        {
            return Math.Max(bar.Minimum, Math.Min(bar.Maximum, value));
        }

        private void UI(Action a)
        {
            // BeginInvoke needs a window handle. Before the handle exists, the change runs
            // directly on the calling thread. After that, calls from other threads are queued in
            // order and the caller does not wait for them.
            if (IsHandleCreated && InvokeRequired)
                BeginInvoke(a);
            else
                a();
        }
    }
}
