using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// After jobs were moved to a new backup destination: asks whether their recovery points move
	/// too (all, the latest of each drive, or none) and moves the files with a progress dialog.
	/// </summary>
	public class DlgConfirmMoveBackup : UI.Forms.BaseDialog
	{
		private readonly VProConnection m_Connection;
		private readonly ArrayList m_alJobs;
		private readonly string m_strDrive;
		private readonly Hashtable m_htOldLocations;
		private readonly bool m_bMoveFileBackupData;

		private Label m_lblMessage;
		private RadioButton m_rbAll;
		private RadioButton m_rbLatest;
		private RadioButton m_rbNone;
		private UI.Controls.SymButton m_btnOK;

		/// <param name="alJobs">ImageJobCheckedItem (or ImageJob) of each job moved; their locations are already the new ones.</param>
		/// <param name="strDrive">The new destination drive.</param>
		/// <param name="htOldLocations">Job ID to the job's old folder, for jobs whose old location is no longer in the job.</param>
		public DlgConfirmMoveBackup(VProConnection conn, ArrayList alJobs, string strDrive, Hashtable htOldLocations, bool bMoveFileBackupData)
		{
			m_Connection = conn;
			m_alJobs = alJobs ?? new ArrayList();
			m_strDrive = strDrive;
			m_htOldLocations = htOldLocations ?? new Hashtable();
			m_bMoveFileBackupData = bMoveFileBackupData;

			m_lblMessage = new Label { Dock = DockStyle.Top, Height = 48 };
			m_rbAll = new RadioButton { Dock = DockStyle.Top, Checked = true };
			m_rbLatest = new RadioButton { Dock = DockStyle.Top };
			m_rbNone = new RadioButton { Dock = DockStyle.Top };
			m_btnOK = new UI.Controls.SymButton { Dock = DockStyle.Right };
			m_btnOK.Click += new EventHandler(OnOK);
			ContentArea.Controls.AddRange(new Control[] { m_rbNone, m_rbLatest, m_rbAll, m_lblMessage });
			BaseButtonBar.Controls.Add(m_btnOK);
			AcceptButton = m_btnOK;
			ClientSize = new Size(420, 190);
			LocalizeText();
		}

		public override void LocalizeText()
		{
			Text = Resources.StringTable.GetString("UIM_TITLE_MOVE_RECOVERY_POINTS");
			m_lblMessage.Text = Resources.StringTable.Format("UIM_CONFIRM_MOVE_RECOVERYPOINTS", m_strDrive);
			m_rbAll.Text = Resources.StringTable.GetString("UIM_LABEL_MOVE_ALL");
			m_rbLatest.Text = Resources.StringTable.GetString("UIM_LABEL_MOVE_LATEST");
			m_rbNone.Text = Resources.StringTable.GetString("UIM_LABEL_MOVE_NONE");
			m_btnOK.Text = Resources.StringTable.GetString("BUTTON_OK");
		}

		/// <summary>The recovery point files to move, each with the folder it goes to: every point of each job's drives, or the latest of each drive.</summary>
		public List<KeyValuePair<IImage5, string>> GetPointsToMove(bool bLatestOnly)
		{
			List<KeyValuePair<IImage5, string>> moves = new List<KeyValuePair<IImage5, string>>();
			foreach (object o in m_alJobs)
			{
				ImageJob job = o is ImageJobCheckedItem ? ((ImageJobCheckedItem)o).ImageJob : o as ImageJob;
				if (job == null || job.Volumes == null)
					continue;
				foreach (object volId in job.Volumes)
				{
					Volume vol = m_Connection.GetVolume(volId);
					IImageLocation newLocation = job.get_Location(volId);
					if (vol == null || vol.Images == null || newLocation == null)
						continue;
					IEnumerable<IImage5> points = vol.Images.OfType<IImage5>().Where(i => i.JobID == job.ID).OrderByDescending(i => i.Timestamp);
					if (bLatestOnly)
						points = points.Take(1);
					foreach (IImage5 point in points)
						if (!string.IsNullOrEmpty(point.DisplayFilename) && !VProUtils.SlashAppend(Path.GetDirectoryName(point.DisplayFilename)).Equals(VProUtils.SlashAppend(newLocation.Path), StringComparison.OrdinalIgnoreCase))
							moves.Add(new KeyValuePair<IImage5, string>(point, newLocation.Path));
				}
			}
			return moves;
		}

		/// <summary>Moves one recovery point's file into the folder and points the recovery point at it.</summary>
		public static void MovePoint(IImage5 point, string folder)
		{
			Directory.CreateDirectory(folder);
			string target = Path.Combine(folder, Path.GetFileName(point.DisplayFilename));
			File.Move(point.DisplayFilename, target);
			point.DisplayFilename = target;
			if (point is VProObj.Image)
				((VProObj.Image)point).Filename = target;
			if (point.Location != null)
				point.Location.Path = folder;
		}

		private void OnOK(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			if (m_rbNone.Checked)
				return;
			List<KeyValuePair<IImage5, string>> moves = GetPointsToMove(m_rbLatest.Checked);
			if (moves.Count == 0)
				return;

			DlgCopyProgressDialog progress = new DlgCopyProgressDialog(m_Connection);
			Exception failure = null;
			bool bCancelled = false;
			Thread worker = new Thread(delegate()
			{
				try
				{
					for (int i = 0; i < moves.Count && !bCancelled; i++)
					{
						progress.DoSetText(progress.m_lblFrom, moves[i].Key.DisplayFilename);
						progress.DoSetText(progress.m_lblTo, moves[i].Value);
						MovePoint(moves[i].Key, moves[i].Value);
						progress.DoSetProgress((i + 1) * 100 / moves.Count);
					}
				}
				catch (Exception ex)
				{
					failure = ex;
				}
				if (!bCancelled)
					progress.DoClose();
			});
			progress.Shown += delegate { worker.Start(); };
			bCancelled = progress.ShowDialog(this) == DialogResult.Cancel;
			worker.Join();

			if (bCancelled)
				UI.Forms.AlertDialog.Show(this, Resources.StringTable.GetString("UIM_MSG_MOVE_CANCELLED"), Text);
			else if (failure != null)
				UI.Forms.AlertDialog.ShowError(Text, Resources.StringTable.GetString("UIM_ERR_CHANGE_BACKUP_LOCATION"), failure);
			else
				UI.Forms.AlertDialog.Show(this, Resources.StringTable.GetString("UIM_MSG_SUCCESS_MOVEBACKUP"), Text);
			m_Connection.ImageJobsRefresh();
		}
	}
}
