using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// The window that owns the question before backup jobs are removed: it names the jobs, and
	/// its title is the question's title.
	/// </summary>
	public class DeleteProtectedVolumeDialog : UI.Forms.BaseDialog
	{
		private Label m_lblJobs;

		public DeleteProtectedVolumeDialog(VProConnection conn, ArrayList alJobIDs)
		{
			m_lblJobs = new Label { Dock = DockStyle.Fill };
			foreach (object id in alJobIDs)
			{
				ImageJob job = conn.Protector.get_ImageJob(id) as ImageJob;
				m_lblJobs.Text += (job == null ? Convert.ToString(id) : job.DisplayName) + Environment.NewLine;
			}
			ContentArea.Controls.Add(m_lblJobs);
			ClientSize = new Size(360, 160);
			LocalizeText();
		}

		public override void LocalizeText()
		{
			Text = Resources.StringTable.GetString("UIM_QUES_REMOVE_SELECTED_IMAGEJOBS");
		}
	}
}
