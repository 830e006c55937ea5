/*
 * Runs a file and folder restore on a worker thread while a modal dialog polls its status and
 * shows progress. The load handler starts DoRestore on a new thread, which counts the selected
 * files, sets the path label when a destination is given, calls Restore and then closes the dialog
 * through Invoke. Meanwhile timer1 polls the restore object every half second, answers its
 * intervention and password prompts with modal dialogs, and updates the bar and labels. The Cancel
 * button stops the poll, aborts the worker and cancels the restore; callers read Success,
 * Cancelled, FileCount and Error afterwards. After SetListMode, the load handler instead steps
 * timer2 through a fixed list of tab-separated text pairs.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using FileBackup;
using System.IO;
using System.Threading;

using UI.Forms;
using UI.Controls;

using VPro.GaldaLia.Resources;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Shows the progress of a file and folder restore.
	/// </summary>
	public class  DlgFileFolderRestoreProgress : BaseDialog
	{
		private System.ComponentModel.IContainer components;
		/// <summary>
		/// Restore object shared between the worker thread, which runs Restore, and the UI thread,
		/// which polls, resumes and cancels it; when null, all restore work is skipped.
		/// </summary>
		private FileBackup.FileRestore m_fr;
		/// <summary>
		/// Written on the worker before Restore starts. It is true when no destination is set, so
		/// each polled file's directory is shown in the path label instead of a fixed destination.
		/// </summary>
		private bool m_bUpdateFolder;

        /// <summary>
        /// Set only when Restore returns without throwing.
        /// </summary>
        private bool m_bSuccess;
        /// <summary>
        /// Set on each path where the user cancels, whether from the Cancel button or by declining
        /// a prompt.
        /// </summary>
        private bool m_bCancelled;
        /// <summary>
        /// Total of backed-up file IDs across all selectors, counted before Restore begins.
        /// </summary>
        private int m_iFileCount;

		/// <summary>
		/// When true, vetoes exactly one close attempt and then clears itself in the FormClosing
		/// handler.
		/// </summary>
		private bool m_bCancelClose;
		/// <summary>
		/// Once true, DoRestore returns without work and Cancel_Click only closes the dialog; set
		/// by TimerStop and by list mode.
		/// </summary>
		private bool m_bDoneRestoring;
		private System.Threading.Thread m_DoRestore;

		/// <summary>
		/// Message of the exception that ended the restore; stays null on success and on the error
		/// code the COM catch skips.
		/// </summary>
		private string m_strError;

		/// <summary>
		/// Passed to the password prompt; null when the one-argument constructor is used.
		/// </summary>
		private string m_strOperation;
		/// <summary>
		/// File name from the previous password prompt, used to tell the next prompt whether it is
		/// a retry.
		/// </summary>
		private string m_sLastFileName;

		private UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.Label m_lblFilename;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label m_lblPath;
		private System.Windows.Forms.ProgressBar m_progress;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.Timer timer1;
		
        /// <summary>
        /// Delegates that let DoClose, DoVisible and DoSetText re-invoke themselves on the UI
        /// thread.
        /// </summary>
        private delegate void DoCloseCallback();
        private delegate void DoVisibleCallback(bool bShow);
		private delegate void DoSetTextCallback(Control c, string sText);

		#region Win32
		/// <summary>
		/// Win32 key-state query used by IsKeyTriggered.
		/// </summary>
		[System.Runtime.InteropServices.DllImportAttribute("user32.dll", EntryPoint="GetKeyState")]
		private static extern short GetKeyState(
			System.Windows.Forms.Keys nVirtKey);
		#endregion
		
		/// <summary>
		/// The progress bar runs from 0 to 100 and the poll interval is 500 ms. LoadStrings runs
		/// after InitializeComponent because it sets text on the controls that call creates.
		/// </summary>
		public DlgFileFolderRestoreProgress(FileBackup.FileRestore fr)
		{
			m_fr = fr;

			InitializeComponent();

			this.m_progress.Minimum = 0;
			this.m_progress.Maximum = 100;
			this.timer1.Interval = 500;

			LoadStrings();
		}

		/// <summary>
		/// Same setup as the other constructor, plus the operation text shown by password prompts.
		/// </summary>
		public DlgFileFolderRestoreProgress(FileBackup.FileRestore fr, string strOperation)
		{
			m_fr = fr;

			m_strOperation = strOperation;

			InitializeComponent();

			this.m_progress.Minimum = 0;
			this.m_progress.Maximum = 100;
			this.timer1.Interval = 500;

			LoadStrings();
		}

		/// <summary>
		/// Left empty; the dialog's text is set by LoadStrings during construction.
		/// </summary>
		public override void LocalizeText()
		{
		}

		/// <summary>
		/// Sets the title and button text from the string table and blanks the placeholder labels.
		/// If a lookup throws, the remaining assignments are skipped and the designer text stays.
		/// </summary>
		private void LoadStrings()
		{
			try
			{
				this.Text = StringTable.GetString("TITLE_RESTORE_FILES");

				m_lblPath.Text = "";
				m_lblFilename.Text = "";

				// buttons
				this.m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
			}
			catch(Exception) { }
		}

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			// While restoring, the poll is stopped first and m_bDoneRestoring is set, so a worker
			// that has not yet reached its check returns early. After the restore, or in list
			// mode, the button only closes the dialog.
			if (!m_bDoneRestoring)
			{
				this.TimerStop();

				if (m_DoRestore != null)
				{
					if (m_DoRestore.IsAlive)
					{
						// Abort ends the worker thread; clearing the field keeps a second click
						// from touching it.
						m_DoRestore.Abort();
						m_DoRestore = null;
					}
				}

				if (null != m_fr)
				{
					// Lets pending UI messages run before the restore object is told to cancel.
					Application.DoEvents();

					m_bCancelled = true;
					m_fr.Cancel();
				}
			}

			// Closes in every case; the button also carries DialogResult.Cancel.
			this.Close();
		}

		private void DlgFileFolderRestoreProgress_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// One-shot veto: the flag is cleared so the next close goes through.
			e.Cancel = m_bCancelClose;
			m_bCancelClose = false;
		}

		private void FileFolderRestoreProgress_Load(object sender, System.EventArgs e)
		{
			// List mode reads its fixed list and runs no restore and no poll.
			if (true == m_bListMode)
			{
				ReadList();
			}
			else
			{
				// The restore runs off the UI thread so the timer can keep polling and the dialog
				// stays responsive.
				ThreadStart s = new ThreadStart(DoRestore);
				m_DoRestore = new Thread(s);
				m_DoRestore.Start();
				timer1.Start();
			}
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Stopping the timer for the whole tick keeps a modal prompt from letting another tick
			// run re-entrantly; it is re-enabled at the end.
			timer1.Stop();
			if (null != m_fr)
			{
				try
				{
					// A fresh status object is filled by the restore object on each tick.
					FBStatus status = new FBStatus();
                    m_fr.UpdateStatus(status);

					// The status's Operation text is shown as the message; OK calls Resume and
					// Cancel cancels the restore.
					if (status.OperationStatus == eSTATUS.statusPromptForIntervention)
					{
						if (AlertDialog.Show(
							this, 
							status.Operation, 
							this.Text, 
							MessageBoxButtons.OKCancel, 
							MessageBoxIcon.Asterisk) == DialogResult.OK)
						{
                            m_fr.Resume();
						}
						else
						{
							m_bCancelled = true;
                            m_fr.Cancel();
						}
					}
					else if (status.OperationStatus == eSTATUS.statusPromptForPassword)
					{
						// Retry is flagged when a password is asked again for the same file name
						// as the previous prompt. A first prompt for a file gets false, and a
						// second prompt for that same file gets true.
						bool bRetry = false;

						if (null != m_sLastFileName)
						{
							if (m_sLastFileName == status.FileName)
							{
								bRetry = true;
							}
						}

						DlgFileFolderPasswordPrompt prompt = new DlgFileFolderPasswordPrompt(m_strOperation, status.FileName, bRetry);
						// Remembered before the prompt is shown, so the next password request can
						// be compared with it.
						m_sLastFileName = status.FileName;

						if (prompt.ShowDialog(this) == DialogResult.OK)
						{
							// Hands the typed password back to the restore object.
							m_fr.ResumeWithInput(prompt.Password);
						}
						else
						{
							m_bCancelled = true;
                            m_fr.Cancel();
						}
					}
					else if (status.OperationStatus == eSTATUS.statusCheckForCancel)
					{
						// Progress is placed directly on the 0 to 100 bar; a zero reading leaves
						// the bar and labels as they were.
						uint uiProgress = status.Progress;
						if (uiProgress != 0)
						{
							m_progress.Value = (int)uiProgress;

							// FileInfo is used here only to split the path into a name and a
							// directory.
							FileInfo file = new FileInfo(status.FileName);

							m_lblFilename.Text = StringTable.Format("UIM_MSG_RESTORING_FILE_X", file.Name);
							// With a fixed destination, the path label keeps the destination set
							// by DoRestore.
							if (true == m_bUpdateFolder)
							{
								m_lblPath.Text = file.DirectoryName;
							}
						}
					}
				}
				catch
				{
				}
			}
			// Re-arms the poll after every tick, including ticks where the status call threw into
			// the empty catch.
			timer1.Enabled = true;
		}

		/// <summary>
		/// Stops polling and marks the restore finished; called from the worker thread and from
		/// Cancel_Click.
		/// </summary>
		private void TimerStop()
		{
			this.timer1.Stop();
			m_bDoneRestoring = true;
		}

		private void DoRestore()
		{
			int iFiles = 0;

			// A Cancel click that ran before the thread got here leaves nothing to do but close.
			if (m_bDoneRestoring)
			{
				return;
			}

			if (null != m_fr)
			{
				try
				{
					iFiles = 0;
                    // Counts files by adding each selector's backed-up ID array length. Two
                    // selectors with 3 and 5 IDs give 8, and a selector returning null adds
                    // nothing.
                    foreach (object obj in (Array)m_fr.GetSelectors())
					{
						Array Ids = (Array)((RestoreSelector)obj).GetBackedUpFileIds();
						if (null != Ids)
						{
							iFiles += Ids.Length;
						}
					}


					// A non-empty destination is shown once, normalized, and stays. An empty or
					// null one switches the path label to per-file directories.
					if (null != m_fr.Destination && m_fr.Destination.Length > 0)
					{
						m_bUpdateFolder = false;
						// This runs on the worker thread, so the label text is set through Invoke.
						DoSetText(m_lblPath, UIMainUtils.NormalizePath(m_fr.Destination));
					}
					else
					{
						m_bUpdateFolder = true;
					}

					m_iFileCount = iFiles;

					// m_bSuccess below is reached only if this returns without throwing.
					m_fr.Restore();

					m_bSuccess = true;
				}
				catch(System.Runtime.InteropServices.COMException comE)
				{
					// That one error code records no message and leaves the timer running until
					// the TimerStop below.
					if (-2147023673 != comE.ErrorCode)	//user canceled
					{
						TimerStop();
						m_strError = comE.Message;
					}
				}
				catch (System.Exception e)
				{
					TimerStop();
					m_strError = e.Message;
				}
			}

			// Reached after success and after every caught error, so the dialog closes itself once
			// the worker finishes.
			TimerStop();

			DoClose();	
		}

		/// <summary>
		/// Marshals Close to the UI thread when called from the worker; Invoke waits for the close
		/// to run.
		/// </summary>
		private void DoClose()
		{
			if (InvokeRequired)
			{
				DoCloseCallback d = new DoCloseCallback(DoClose);
				Invoke(d);
			}
			else
			{
				this.Close();
			}
		}

		/// <summary>
		/// Same marshalling pattern, for showing or hiding the dialog.
		/// </summary>
		private void DoVisible(bool bShow)
		{
			if (InvokeRequired)
			{
				DoVisibleCallback d = new DoVisibleCallback(DoVisible);
				Invoke(d, new object[]{bShow});
			}
			else
			{
				this.Visible = bShow;
			}
		}

		/// <summary>
		/// Same marshalling pattern, for setting one control's text from the worker thread.
		/// </summary>
		private void DoSetText(Control c, string sText)
		{
			if (InvokeRequired)
			{
				DoSetTextCallback d = new DoSetTextCallback(DoSetText);
				Invoke(d, new object[]{c, sText});
			}
			else
			{
				c.Text = sText;
			}
		}


		/// <summary>
		/// Read after the dialog closes; false after cancellation, failure or list mode.
		/// </summary>
		public bool Success
		{
			get
			{
				return m_bSuccess;
			}
		}

		public bool Cancelled
		{
			get
			{
				return m_bCancelled;
			}
		}

		/// <summary>
		/// Set before Restore starts, so it holds the selected count even when the restore fails.
		/// </summary>
		public int FileCount
		{
			get
			{
				return m_iFileCount;
			}
		}

		/// <summary>
		/// Null unless a caught exception, other than the skipped COM error code, ended the
		/// restore.
		/// </summary>
		public string Error
		{
			get
			{
				return m_strError;
			}
		}

		/// <summary>
		/// Must be set before the dialog loads; the load handler reads it once to choose between
		/// the restore and the list display.
		/// </summary>
		bool m_bListMode = false;
		public void SetListMode()
		{
			m_bListMode = true;
		}

		#region Control Methods
		/// <summary>
		/// Paints the label's text itself. It first fills the clip area with the back color, then
		/// draws the text on one line with path-style trimming, which replaces the middle of a long
		/// path with an ellipsis.
		/// </summary>
		public void MakePathElliptical_OnPaint(Label lbl, Graphics graphics) 
		{
			using (SolidBrush sb = new SolidBrush(lbl.BackColor)) 
			{
				graphics.FillRectangle(sb, graphics.ClipBounds);
			}

			// Setup drawing objects
			RectangleF layoutRectangle = new RectangleF(0, 0, lbl.Width, lbl.Height);
			Brush textBrush = new SolidBrush(lbl.ForeColor);

			// Define the custom StringFormat
			StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
			stringFormat.Trimming = StringTrimming.EllipsisPath;

			// Draw text on the label
			graphics.DrawString(lbl.Text, lbl.Font, textBrush, layoutRectangle, stringFormat);
		
			// Clean up
			textBrush.Dispose();
		}
		#endregion

		/// <summary>
		/// Draws over the label's own text on every paint, using the trimmed version.
		/// </summary>
		private void m_lblPath_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			MakePathElliptical_OnPaint(m_lblPath, e.Graphics);
		}

		/// <summary>
		/// Shows entry m_iListPos, split at the tab into the file-name label text and the path
		/// label text. An entry without exactly one tab leaves the labels alone but still moves the
		/// bar.
		/// </summary>
		private void timer2_Tick(object sender, System.EventArgs e)
		{
			if (true == m_bListMode)
			{
				if (m_list.Length > m_iListPos)
				{
					string[] strSplit = m_list[m_iListPos].Split('\t');
					if (2 == strSplit.Length)
					{
						m_lblPath.Text = strSplit[1];
						m_lblFilename.Text = strSplit[0];
					}
					m_progress.Value = m_iListPos;
				}

				// The position always advances, so it ends one past the entry just shown; the back
				// step in pictureBox1_Click relies on this.
				m_iListPos++;

				// Stops one tick after the last entry. With three entries, ticks show 0, 1 and 2;
				// the fourth tick shows nothing and moves the position to 4, which is past 3.
				if (m_iListPos > m_list.Length)
				{
					timer2.Stop();
					this.m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");
					this.pictureBox1.Enabled = false;
				}
			}
		}

		/// <summary>
		/// Fixed text list and the index of the next entry to show, both used only in list mode.
		/// </summary>
		string[] m_list;
		int m_iListPos;
		private void pictureBox1_Click(object sender, System.EventArgs e)
		{
			if (true == m_bListMode)
			{
				// Click events carry no button, so the button recorded by the MouseDown handler is
				// used; double-clicks run this same handler.
				switch (m_mbLastClick)
				{
					case MouseButtons.Left:		// advance
						// Stopping and restarting around the manual tick restarts the 2 second
						// interval.
						timer2.Stop();
						timer2_Tick(null, null);
						timer2.Start();
						break;
					case MouseButtons.Right:	// backup
						timer2.Stop();
						// Minus two because the position already points past the shown entry. With
						// entry 5 showing, the position is 6; it drops to 4, and the tick shows
						// entry 4 and leaves the position at 5.
						m_iListPos -= 2;
						if (m_iListPos < 0)
						{
							m_iListPos = 0;
						}
						timer2_Tick(null, null);
						timer2.Start();
						break;
					case MouseButtons.Middle:	// toggle pause
						if (timer2.Enabled)
						{
							timer2.Stop();
						}
						else
						{
							timer2.Start();
						}
						break;
				}
			}
		}

		/// <summary>
		/// Last mouse button pressed on the picture, recorded only in list mode.
		/// </summary>
		MouseButtons m_mbLastClick = MouseButtons.None;
		private void pictureBox1_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (true == m_bListMode)
			{
				m_mbLastClick = e.Button;
			}
		}

		private void ReadList()
		{
			// Marks the restore done so the Cancel button just closes the dialog.
			m_bDoneRestoring = true;

			this.Text = "Thanks for using " + UIMainUtils.GetProductName();

			m_list = new string[]{
									 string.Format("Presenting the Product Development Team for\t{0}", UIMainUtils.GetProductName()),
									 string.Format("Presenting the Product Development Team for\t{0}", UIMainUtils.GetProductName()),
									 string.Format("Presenting the Product Development Team for\t{0}", UIMainUtils.GetProductName()),
									 "Team Member 1\tDevelopment Management",
									 "Team Member 2\tDevelopment Management",
									 "Team Member 3\tDevelopment Management",
									 "Team Member 4\tDevelopment Management",
									 "Team Member 5\tDevelopment Management",
									 "Team Member 6\tDevelopment Management",
									 "Team Member 7\tDevelopment Management",
									 "Team Member 8\tDevelopment Management",
									 "Team Member 9\tDevelopment Management",
									 "Team Member 10\tDevelopment Management",
									 "Team Member 11\tDevelopment Management Assistant",
									 "Team Member 12\tDevelopment Management Assistant",
									 "Team Member 13\tDevelopment Management Assistant",
									 "Team Member 14\tQuality Assurance Management",
									 "Team Member 15\tQuality Assurance Management",
									 "Team Member 16\tQuality Assurance Management",
									 "Team Member 17\tQuality Assurance Management",
									 "Team Member 18\tInformation Dev Management",
									 "Team Member 19\tDevelopment Management",
									 "Team Member 20\tDevelopment Mangament",
									 "Team Member 21\tDocumentation",
									 "Team Member 22\tDocumentation",
									 "Team Member 17\tLocalization",
									 "Team Member 23\tLocalization",
									 "Team Member 24\tUI Designer",
									 "Team Member 25\tUI Designer",
									 "Team Member 26\tUsabitlity",
									 "Team Member 27\tUsability",
									 "Team Member 28\tDevelopment",
									 "Team Member 29\tDevelopment ",
									 "Team Member 30\tDevelopment",
									 "Team Member 31\tDevelopment",
									 "Team Member 32\tDevelopment",
									 "Team Member 33\tDevelopment",
									 "Team Member 34\tDevelopment",
									 "Team Member 35\tDevelopment",
									 "Team Member 36\tDevelopment",
									 "Team Member 37\tDevelopment",
									 "Team Member 38\tDevelopment",
									 "Team Member 39\tDevelopment",
									 "Team Member 40\tDevelopment",
									 "Team Member 41\tDevelopment",
									 "Team Member 42\tDevelopment",
									 "Team Member 43\tDevelopment",
									 "Team Member 44\tDevelopment",
									 "Team Member 45\tDevelopment",
									 "Team Member 46\tDevelopment",
									 "Team Member 47\tDevelopment",
									 "Team Member 48\tDevelopment",
									 "Team Member 49\tDevelopment",
									 "Team Member 50\tDevelopment",
									 "Team Member 51\tDevelopment",
									 "Team Member 52\tDevelopment",
									 "Team Member 53\tDevelopment",
									 "Team Member 54\tDevelopment",
									 "Team Member 55\tDevelopment",
									 "Team Member 56\tDevelopment",
									 "Team Member 57\tDevelopment",
									 "Team Member 58\tDevelopment",
									 "Team Member 59\tDevelopment",
									 "Team Member 60\tDevelopment",
									 "Team Member 61\tDevelopment",
									 "Team Member 62\tDevelopment",
									 "Team Member 63\tDevelopment",
									 "Team Member 64\tDevelopment",
									 "Team Member 65\tDevelopment",
									 "Team Member 66\tDevelopment",
									 "Team Member 67\tDevelopment",
									 "Team Member 68\tDevelopment",
									 "Team Member 69\tDevelopment#",
									 "Team Member 70\tDevelopment",
									 "Team Member 71\tDevelopment",
									 "Team Member 72\tDevelopment",
									 "Team Member 73\tDevelopment",
									 "Team Member 74\tDevelopment",
									 "Team Member 75\tDevelopment",
									 "Team Member 76\tDevelopment",
									 "Team Member 77\tDevelopment",
									 "Team Member 78\tDevelopment",
									 "Team Member 79\tDevelopment",
									 "Team Member 80\tDevelopment",
									 "Team Member 81\tDevelopment",
									 "Team Member 82\tDevelopment",
									 "Team Member 83\tDevelopment",
									 "Team Member 84\tDevelopment",
									 "Team Member 85\tDevelopment",
									 "Team Member 86\tDevelopment",
									 "Team Member 21\tDevelopment",
									 "Team Member 87\tDevelopment",
									 "Team Member 88\tDevelopment",
									 "Team Member 89\tDevelopment",
									 "Team Member 90\tDevelopment",
									 "Team Member 91\tDevelopment",
									 "Team Member 92\tDevelopment",
									 "Team Member 93\tDevelopment",
									 "Team Member 94\tDevelopment",
									 "Team Member 95\tDevelopment",
									 "Team Member 96\tDevelopment",
									 "Team Member 97\tDevelopment",
									 "Team Member 98\tDevelopment",
									 "Team Member 99\tDevelopment",
									 "Team Member 100\tDevelopment",
									 "Team Member 101\tDevelopment",
									 "Team Member 102\tDevelopment",
									 "Team Member 103\tDevelopment",
									 "Team Member 104\tDevelopment",
									 "Team Member 105\tDevelopment",
									 "Team Member 106\tDevelopment",
									 "Team Member 107\tDevelopment",
									 "Team Member 108\tDevelopment",
									 "Team Member 109\tConfiguration Management",
									 "Team Member 110\tConfiguration Management",
									 "Team Member 111\tConfiguration Management",
									 "Team Member 112\tConfiguration Management",
									 "Team Member 113\tConfiguration Management",
									 "Team Member 114\tConfiguration Management",
									 "Team Member 115\tConfiguration Mangament",
									 "Team Member 116\tQuality Assurance",
									 "Team Member 117\tQuality Assurance",
									 "Team Member 118\tQuality Assurance",
									 "Team Member 119\tQuality Assurance",
									 "Team Member 120\tQuality Assurance",
									 "Team Member 121\tQuality Assurance",
									 "Team Member 122\tQuality Assurance",
									 "Team Member 123\tQuality Assurance",
									 "Team Member 124\tQuality Assurance",
									 "Team Member 125\tQuality Assurance",
									 "Team Member 126\tQuality Assurance",
									 "Team Member 127\tQuality Assurance",
									 "Team Member 128\tQuality Assurance",
									 "Team Member 129\tQuality Assurance",
									 "Team Member 130\tQuality Assurance",
									 "Team Member 131\tQuality Assurance",
									 "Team Member 132\tQuality Assurance",
									 "Team Member 133\tQuality Assurance",
									 "Team Member 134\tQuality Assurance",
									 "Team Member 135\tQuality Assurance",
									 "Team Member 136\tQuality Assurance",
									 "Team Member 137\tQuality Assurance",
									 "Team Member 138\tQuality Assurance",
									 "Team Member 139\tQuality Assurance",
									 "Team Member 140\tQuality Assurance",
									 "Team Member 141\tQuality Assurance",
									 "Team Member 142\tQuality Assurance",
									 "Team Member 143\tQuality Assurance",
									 "Team Member 144\tQuality Assurance",
									 "Team Member 145\tQuality Assurance",
									 "Team Member 146\tQuality Assurance",
									 "Team Member 147\tQuality Assurance",
									 "Team Member 148\tQuality Assurance",
									 "Team Member 149\tQuality Assurance",
									 "Team Member 150\tQuality Assurance",
									 "Team Member 151\tQuality Assurance",
									 "Team Member 152\tQuality Assurance",
									 "Team Member 153\tQuality Assurance",
									 "Team Member 154\tQuality Assurance",
									 "Team Member 155\tQuality Assurance",
									 "Team Member 156\tQuality Assurance",
									 "Team Member 157\tQuality Assurance",
									 "Team Member 158\tQuality Assurance",
									 "Team Member 159\tQuality Assurance",
									 "Team Member 160\tQuality Assurance",
									 "Team Member 161\tQuality Assurance",
									 "Team Member 162\tQuality Assurance",
									 "Team Member 163\tQuality Assurance",
									 "Team Member 164\tQuality Assurance",
									 "Team Member 165\tQuality Assurance",
									 "Team Member 166\tQuality Assurance",
									 "Team Member 167\tQuality Assurance",
									 "Team Member 168\tQuality Assurance",
									 "Team Member 169\tQuality Assurance",
									 "Team Member 170\tQuality Assurance",
									 "Team Member 171\tQuality Assurance",
									 "Team Member 172\tQuality Assurance",
									 "Team Member 173\tQuality Assurance",
									 "Team Member 174\tQuality Assurance",
									 "Team Member 175\tQuality Assurance",
									 "Team Member 176\tQuality Assurance",
									 "Team Member 177\tQuality Assurance",
									 "Team Member 178\tQuality Assurance",
									 "Team Member 179\tQuality Assurance",
									 "Team Member 180\tQuality Assurance",
									 "Team Member 181\tQuality Assurance",
									 "Team Member 182\tQuality Assurance",
									 "Team Member 183\tQuality Assurance",
									 "Team Member 184\tQuality Assurance",
									 "Team Member 185\tQuality Assurance",
									 "Team Member 186\tQuality Assurance",
									 "Team Member 187\tQuality Assurance",
									 "Team Member 188\tQuality Assurance",
									 "Team Member 189\tQuality Assurance",
									 "Team Member 190\tQuality Assurance",
									 "Team Member 191\tDocumentation",
									 "Team Member 192\tConfiguration Management",
									 "Team Member 193\tDevelopment",
									 "Team Member 194\tDevelopment",
									 "Team Member 195\tDevelopment",
									 "Team Member 196\tDevelopment",
									 "Team Member 197\tDevelopment",
									 "Team Member 198\tDevelopment",
									 "Team Member 199\tDevelopment",
									 "Team Member 200\tDevelopment",
									 "Team Member 201\tDevelopment",
									 "Team Member 202\tDevelopment",
								     "Team Member 203\tDevelopment",
									 "Team Member 204\tDevelopment",
									 "Team Member 205\tDevelopment",
									 "Team Member 206\tQuality Assurance",
									 "Team Member 207\tQuality Assurance",
									 "Team Member 208\tQuality Assurance",
									 "Team Member 209\tQuality Assurance",
									 "Team Member 210\tQuality Assurance",
									 "Team Member 211\tQuality Assurance",
									 "Team Member 212\tQuality Assurance",
									 "Team Member 213\tQuality Assurance",
									 "We hope you enjoy this product!\tThe SSR Development Project Team Rocks!"
								 };

			// Maximum is the last index, so the final entry fills the bar.
			this.m_progress.Minimum = 0;
			this.m_progress.Maximum = m_list.Length-1;
			this.timer2.Interval = 2000;

			m_iListPos = 0;
			// An immediate first tick makes the first entry appear without waiting 2 seconds.
			timer2_Tick(null, null);
			timer2.Start();
		}

		/// <summary>
		/// True when the bit tested by MASK is set in GetKeyState's result for the Control key.
		/// </summary>
		public static bool IsKeyTriggered()
		{
			short MASK = 4096;
			
			return (GetKeyState(System.Windows.Forms.Keys.ControlKey) & MASK) == MASK;
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The designer components, including both timers, are disposed only on explicit
			// disposal.
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            this.m_btnCancel = new UI.Controls.SymButton();
            this.m_lblFilename = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.m_lblPath = new System.Windows.Forms.Label();
            this.m_progress = new System.Windows.Forms.ProgressBar();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.m_btnCancel);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 151);
            this.BaseButtonBar.Size = new System.Drawing.Size(392, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lblFilename);
            this.ContentArea.Controls.Add(this.pictureBox1);
            this.ContentArea.Controls.Add(this.m_lblPath);
            this.ContentArea.Controls.Add(this.m_progress);
            this.ContentArea.Size = new System.Drawing.Size(392, 151);
            // 
            // m_btnCancel
            // 
            this.m_btnCancel.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
            this.BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
            this.m_btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_btnCancel.Location = new System.Drawing.Point(310, 10);
            this.m_btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 16;
            this.m_btnCancel.Text = "*Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_btnCancel.Click += new System.EventHandler(this.Cancel_Click);
            // 
            // m_lblFilename
            // 
            this.m_lblFilename.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblFilename.Location = new System.Drawing.Point(8, 64);
            this.m_lblFilename.Name = "m_lblFilename";
            this.m_lblFilename.Size = new System.Drawing.Size(376, 15);
            this.m_lblFilename.TabIndex = 10;
            this.m_lblFilename.Text = "*Filename";
            // 
            // pictureBox1
            // 
            this.pictureBox1.Image = global::VPro.GaldaLia.Properties.Resources.ani_fldr2fldr;
            this.pictureBox1.Location = new System.Drawing.Point(104, 16);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(186, 37);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBox1.TabIndex = 9;
            this.pictureBox1.TabStop = false;
            this.pictureBox1.DoubleClick += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.Click += new System.EventHandler(this.pictureBox1_Click);
            this.pictureBox1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.pictureBox1_MouseDown);
            // 
            // timer2
            // 
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // m_lblPath
            // 
            this.m_lblPath.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lblPath.Location = new System.Drawing.Point(8, 88);
            this.m_lblPath.Name = "m_lblPath";
            this.m_lblPath.Size = new System.Drawing.Size(376, 15);
            this.m_lblPath.TabIndex = 11;
            this.m_lblPath.Text = "*Path";
            this.m_lblPath.Paint += new System.Windows.Forms.PaintEventHandler(this.m_lblPath_Paint);
            // 
            // m_progress
            // 
            this.m_progress.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_progress.Location = new System.Drawing.Point(8, 112);
            this.m_progress.Name = "m_progress";
            this.m_progress.Size = new System.Drawing.Size(372, 23);
            this.m_progress.TabIndex = 8;
            // 
            // timer1
            // 
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // DlgFileFolderRestoreProgress
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.m_btnCancel;
            this.ClientSize = new System.Drawing.Size(392, 191);
            this.ControlBox = false;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "DlgFileFolderRestoreProgress";
            this.Text = "*Restoring Files";
            this.Load += new System.EventHandler(this.FileFolderRestoreProgress_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderRestoreProgress_FormClosing);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
