using System;
using System.Drawing;
using System.Windows.Forms;
using VProObj;
using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Shows, at the given screen point, the schedule of the jobs Easy Setup defines: the drive
	/// backup and the file and folder backup (either may be null).
	/// </summary>
	public class DlgEasySetupScheduleDetails : UI.Forms.BaseDialog
	{
		private Label m_lblDetails = new Label();
		private Button m_btnOK = new Button();

		public DlgEasySetupScheduleDetails(ImageJob ijImage, ImageJob ijFileFolder, Point location)
		{
			Text = StringTable.GetString("UIM_TITLE_EASY_SETUP");
			// Manual placement, so the given screen point is used as is.
			StartPosition = FormStartPosition.Manual;
			Location = location;
			ClientSize = new Size(420, 160);
			m_lblDetails.SetBounds(7, 7, 406, 110);
			// Trim drops the blank lines left when one job is null. Both null gives empty text.
			m_lblDetails.Text = (JobText(ijImage) + Environment.NewLine + Environment.NewLine + JobText(ijFileFolder)).Trim();
			m_btnOK.Text = StringTable.GetString("BUTTON_OK");
			m_btnOK.SetBounds(333, 8, 80, 23);
			m_btnOK.DialogResult = DialogResult.OK;
			AcceptButton = CancelButton = m_btnOK;
			ContentArea.Controls.Add(m_lblDetails);
			BaseButtonBar.Controls.Add(m_btnOK);
		}

		public string Details { get { return m_lblDetails.Text; } }

		private static string JobText(ImageJob job)
		{
			if (job == null) return string.Empty;
			IImageJob2 job2 = job as IImageJob2;
			// A job that is not an IImageJob2 is summarised with eINTERVAL.NONE as its base
			// interval.
			return job.DisplayName + ": " + VProUtils.GetScheduleSummaryText(job.Type, job2 == null ? VProScheduler.eINTERVAL.NONE : (VProScheduler.eINTERVAL)job2.BaseInterval,
				job.Task as VProScheduler.Task, true, job.IncrementalTask as VProScheduler.Task, true, job.EventMonitors as object[]);
		}
	}
}
