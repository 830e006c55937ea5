/*
 * Shows a modal progress dialog that runs a catalog update of one folder on a worker thread while
 * a UI timer polls the backup object for status every 100 ms. Load starts both the worker (DoWork)
 * and the timer. Each tick either asks the user to confirm, prompts for a password, or moves the
 * progress bar and file labels. When the worker returns or throws, it stops polling, records
 * Success or Error, and closes the form through Invoke on the UI thread. Callers read Success and
 * Error after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using UI;
using UI.Forms;
using FileBackup;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for FileFolderImportProgress.
	/// </summary>
	public class DlgFileFolderImportProgress : UI.Forms.BaseDialog {
		#region Private Members
		private System.ComponentModel.IContainer components = null;
		private UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.Label m_lblFilename;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label m_lblPath;
		private System.Windows.Forms.ProgressBar m_progress;
		private System.Windows.Forms.Timer timer1;

		/// <summary>
		/// Shared by the worker thread (UpdateCatalog) and the UI thread (UpdateStatus, Resume,
		/// Cancel).
		/// </summary>
		private FileBackup.FileBackup m_fb;
		private bool m_bSuccess;
		private bool m_bCancelClose;
		/// <summary>
		/// Set by TimerStop once work ends or is cancelled, so a later Cancel click does not cancel
		/// again.
		/// </summary>
		private bool m_bDoneRestoring;
		private string m_strError;
		private string	m_sImportFolder;
		/// <summary>
		/// File name of the previous password prompt, used to tell a retry from a first request.
		/// </summary>
		private string	m_sLastFileName;
		#endregion

		public DlgFileFolderImportProgress(string sImportFolder)
		{
			// Created before InitializeComponent so the object exists before Load can start the
			// worker.
			m_fb = new FileBackupClass();
			m_sImportFolder = sImportFolder;

			InitializeComponent();

			// The 0–100 range matches the percentage reported in status.Progress.
			m_progress.Minimum = 0;
			m_progress.Maximum = 100;
			timer1.Interval = 100;

			LoadStrings();
		}

		#region IUIBase Members

		public override void LocalizeText()
		{
			// Do Nothing.
		}

		private void LoadStrings()
		{
			// Lookup failures are swallowed, leaving the designer placeholder text.
			try 
			{
				this.Text = Resources.StringTable.GetString("TITLE_IMPORT_DESTINATION");
				m_lblPath.Text = "";
				m_lblFilename.Text = "";
				m_btnCancel.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
			} 
			catch (Exception) { }
		}

		#endregion

		#region UI Event Handlers

		private void Cancel_Click(object sender, System.EventArgs e)
		{
			// Important to call cancel or the CMesgThread will prevent the app from exiting!
			if (!m_bDoneRestoring) 
			{
				TimerStop();
				if (m_fb != null)
				{
					Application.DoEvents();
					m_fb.Cancel();
				}
			}
			// The Cancel button's DialogResult would close the form at once; resetting it to None
			// keeps the dialog open until the worker ends and calls DoClose.
			this.DialogResult = DialogResult.None;	// Fix to CWR00346096
		}

		private void DlgFileFolderImportProgress_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// Vetoes a close only while m_bCancelClose is set, then clears it so the next close
			// proceeds.
			e.Cancel = m_bCancelClose;
			m_bCancelClose = false;
		}

		private void FileFolderImportProgress_Load(object sender, System.EventArgs e)
		{
			// UpdateCatalog blocks, so it runs off the UI thread to keep ticks and the Cancel
			// button responsive.
			Thread newThread = new Thread(new ThreadStart(this.DoWork));
			newThread.Start();
			timer1.Start();
		}

		private void timer1_Tick(object sender, System.EventArgs e)
		{
			// Stopped during handling so a modal prompt below cannot let further ticks re-enter;
			// re-enabled at the end.
			timer1.Stop();

			if (m_fb != null)
			{
				try
				{
					FBStatus status = new FBStatusClass();

					m_fb.UpdateStatus(status);

					if (status.OperationStatus == eSTATUS.waiting)
					{
						// Ask the user whether to continue
						if (AlertDialog.Show(this, status.Operation, Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Asterisk) == DialogResult.OK)
						{
							m_fb.Resume();
						}
						else
						{
							// force the decision NO
							m_fb.Cancel();
						}
					}
					else if (status.OperationStatus == eSTATUS.waiting_input)
					{
						// Prompt for a password

						bool bWrongPassword = false;
						// A second prompt for the same file means the last password was rejected.
						// For example, a request for "a.zip" then another for "a.zip" gives true,
						// while a request for "b.zip" gives false.
						if (m_sLastFileName != null && m_sLastFileName == status.FileName)
							bWrongPassword = true;
						DlgFileFolderPasswordPrompt dlgPW = new DlgFileFolderPasswordPrompt(status.Operation, status.FileName, bWrongPassword);
						m_sLastFileName = status.FileName;

						if (dlgPW.ShowDialog(this) == DialogResult.OK)
						{
							m_fb.ResumeWithInput(dlgPW.Password);
						}
						else
						{
							m_fb.Cancel();
						}
					}
					else if (status.OperationStatus == eSTATUS.iam_running)
					{
						// Update progress based on percentage
						UInt32 percent = status.Progress;
						// A zero percentage leaves the bar and labels unchanged.
						if (percent > 0)
						{
							m_progress.Value = (int)percent;
							if (status.FileName != null)
							{
								// FileInfo splits the reported path into the name shown in one
								// label and the folder shown in the other.
								System.IO.FileInfo file = new System.IO.FileInfo(status.FileName); 
								m_lblFilename.Text = Resources.StringTable.Format("UIM_MSG_IMPORTING_FILE_X", file.Name);
								m_lblPath.Text = file.DirectoryName;
							}
						}
					}
				}
				catch {}
			}
			timer1.Enabled = true;
		}

		#endregion

		#region Private UI Members

		private void TimerStop()
		{
			timer1.Stop();
			m_bDoneRestoring = true;
		}

		private void DoWork()
		{
			if (m_fb != null)
			{
				try 
				{ 
					m_fb.UpdateCatalog(m_sImportFolder);
					// Only reached when UpdateCatalog returns without throwing; otherwise Success
					// stays false and Error holds the message.
					m_bSuccess = true;
				} 
				catch (Exception e)
				{
					TimerStop();
					m_strError = e.Message;
				}
			}

			TimerStop();
			DoClose();
		}

		private delegate void DoCloseCallback();
		/// <summary>
		/// When called from the worker thread, it re-invokes itself on the UI thread, because Close
		/// must run on the thread that owns the form.
		/// </summary>
		private void DoClose()
		{
			if (this.InvokeRequired)
			{
				DoCloseCallback d = new DoCloseCallback(this.DoClose);
				this.Invoke(d);
			} 
			else 
			{
				Close();
			}
		}

		#endregion

		#region Public Members

		public bool Success
		{
			get { return m_bSuccess; }
		}

		public string Error
		{
			get { return m_strError; }
		}

		#endregion

		#region Paint Event Handlers

		/// <summary>
		/// Draws the label text on one line and replaces the middle of a long path with an ellipsis
		/// instead of clipping its end.
		/// </summary>
		public void MakePathElliptical_OnPaint(Label lbl, Graphics graphics)
		{
			graphics.Clear(lbl.BackColor);

			RectangleF rectf = new RectangleF(0, 0, lbl.Width, lbl.Height);
			Brush textBrush = new SolidBrush(lbl.ForeColor);

			StringFormat stringFormat = new StringFormat(StringFormatFlags.NoWrap);
			stringFormat.Trimming = StringTrimming.EllipsisPath;

			graphics.DrawString(lbl.Text, 
				lbl.Font, 
				textBrush, 
				rectf, 
				stringFormat);

			textBrush.Dispose();
		}

		private void m_lblPath_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Hooked to the path label's Paint event, so this drawing replaces the label's normal
			// text rendering.
			MakePathElliptical_OnPaint(m_lblPath, e.Graphics);
		}

		#endregion

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_btnCancel = new UI.Controls.SymButton();
			this.m_lblFilename = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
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
			BaseButtonBar.SetAutoResize508Button(this.m_btnCancel, true);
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
			// DlgFileFolderImportProgress
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 191);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "DlgFileFolderImportProgress";
			this.Text = "*Restoring Files";
			this.Load += new System.EventHandler(this.FileFolderImportProgress_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderImportProgress_FormClosing);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
