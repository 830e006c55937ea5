using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Threading;
using System.IO;
using System.Collections;
using System.Runtime.InteropServices;	// need in order to Marshal COM Server objects
using System.Runtime.InteropServices.ComTypes;
using FileBackup;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Deletes selected files/folders from the backup
	/// </summary>	
	public class DlgFileFolderDeleteProgress : UI.Forms.BaseDialog
	{
		private FileBackup.FileRestore m_fr;
		private bool m_bSuccess;
		private bool m_bCancelled;
		private int	 m_iFileCount;
		private bool m_bCancelClose;		
		private bool m_bDoneDeleting;
		private string m_strError;
		
		private ListView m_list;
		private System.Collections.ArrayList m_alSelected;
		
		private string m_strOperation;

		private string  m_sLastFileName;
		private bool	m_bUpdateFolder;


		private UI.Controls.SymButton m_btnCancel;
		private System.Windows.Forms.Label m_lblFilename;
		private System.Windows.Forms.PictureBox pictureBox1;
		private System.Windows.Forms.Label m_lblPath;
		private System.Windows.Forms.ProgressBar m_progress;
		private System.Windows.Forms.Timer timer2;
		private System.Windows.Forms.Timer timer1;  // refreshes the progress meter		
		private System.ComponentModel.IContainer components;

		private string fileNameOnPaswrdDialog;

		// delete process must not be on the main thread because if we went into nested message pumping 
		// initiated by a message box, we'd get into trouble
		private Thread td;  // the delete process is also done as a thread
		private bool m_bListMode;
		private string[] m_list1;
		private int m_iListPos1;
		private MouseButtons m_mbLastClick;

		/// <summary>
		/// This  constructor is for deleting files/folders in the drag of Vis Restore wizard
		/// </summary>
		/// <param name="lv"></param>
		public DlgFileFolderDeleteProgress(ListView lv)
		{
			m_fr = new FileBackup.FileRestoreClass();
			m_list = lv;
			InitializeComponent();
			m_progress.Minimum = 0;
			// In this mode the bar counts items. SetProgress(m_iFileCount) reaches Maximum after
			// the last selected item.
			m_progress.Maximum = m_list.SelectedItems.Count;
			timer1.Interval = 500;
			LoadStrings();
		}

		/// <summary>
		/// This constructor is used by Restore File & File Backup Restore dialog
		/// </summary>
		/// <param name="fr"></param>
		/// <param name="strOperation"></param>
		public DlgFileFolderDeleteProgress(FileBackup.FileRestore fr, string strOperation)
		{
			m_fr = fr;
			m_strOperation = strOperation;
			InitializeComponent();
			m_progress.Minimum = 0;
			// In this mode the bar takes fbStatus.Progress directly, so that value is expected in
			// 0..100.
			m_progress.Maximum = 100;
			timer1.Interval = 500;
			LoadStrings();
		}

		public override void LocalizeText()
		{
			
		}

		private void LoadStrings()
		{
			try
			{
				this.Text = Resources.StringTable.GetString(Resources.StringId.UIM_TITLE_DELETE_BACKED_UP_FILES);
				m_lblPath.Text = "";
				m_lblFilename.Text = "";
				m_btnCancel.Text = Resources.StringTable.GetString(Resources.StringId.BUTTON_CANCEL);
			}
			catch (Exception)
			{
			}
		}
		/// <summary>
		/// Aborts the delete thread if it is still running and calls IFileRestore::Cancel(). 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void Cancel_Click(object sender, EventArgs e)
		{
			m_bCancelled = true;
			if (m_bDoneDeleting == false)
			{
				// After TimerStop, m_bDoneDeleting is true, so a second click does nothing.
				TimerStop();	// stop the timer first for a few reasons one of which is that the Operation status is still "O.K."
								// so the cancel request will not be honored	
				if (td.IsAlive) 
				{			
					td.Abort();
					td = null;
				}
				
				if (m_fr != null)
				{
					Application.DoEvents();
					m_bCancelled = true;
					m_fr.Cancel();					// and then cancel
				}
			}
		}

		private void DlgFileFolderDeleteProgress_FormClosing(object sender, FormClosingEventArgs e)
		{
			// This is a one-shot veto: it blocks a single close, then is cleared so the next close
			// goes through.
			e.Cancel = m_bCancelClose;
			m_bCancelClose = false;
		}

		/// <summary>
		/// thread function.  
		/// 
		/// </summary>
		private void DoDelete()
		{
			int iProgressBound = 0;
			if (m_bDoneDeleting) 	// if cancelled
				return;

			if (m_fr != null)
			{
				try
				{
					iProgressBound = 0;
					foreach (RestoreSelector rs in (Array)m_fr.GetSelectors())
					{
						Array ar = (Array)rs.GetBackedUpFileIds();
						if (ar != null) 
							iProgressBound += ar.Length;		// total the files we're about to delete
					}
					// This iterates the copy made on the UI thread in Load, not
					// m_list.SelectedItems. RemoveItem deletes entries from m_list while this loop
					// runs.
					foreach (ListViewItem lvItem in m_alSelected)	// so that we spare the enumeration for checking which are selected & their paths
					{
						// m_bDoneDeleting is set by TimerStop, which Cancel_Click calls. A cancel
						// between items ends the loop before the next delete.
						if (m_bDoneDeleting)	// bail out of the list loop and call finish gracefully...
							break;
						// keep track of which files we're deleting
						m_iFileCount++;
					
						if (lvItem is RestoreFileItem)
						{	
							// This runs before the delete so fileNameOnPaswrdDialog already holds
							// this file if the engine asks for a password during
							// DeleteBackedUpFile.
							UpdateProgress( ((RestoreFileItem)lvItem).FileName);	// go update the progress bar
							m_fr.DeleteBackedUpFile( ((RestoreFileItem)lvItem).FileId);
							// The item is removed only after the delete returns. If it throws, the
							// item stays in the list and the loop ends through the catch.
							RemoveItem(lvItem);										// success, so remove the item
						}
					}
					// This is reached only when no exception escaped the loop, but it is still set
					// when the loop stopped early on cancel.
					m_bSuccess = true;
				}
				catch(System.Runtime.InteropServices.COMException ex)
				{	
					// Only this one COM error code is kept out of m_strError. The timer is still
					// stopped further down, so the dialog closes either way.
					if ((uint)ex.ErrorCode != 0x800704C7)
					{
						TimerStop();  // required because m_bDone...would never become true 
						m_strError = ex.Message;
					}
				}
				catch(Exception ex)
				{
					TimerStop();  // required because m_bDone...would never become true 
					m_strError = ex.Message;
				}
			}
			// This sets m_bDoneDeleting on every exit path. Cancel_Click then no longer tries to
			// abort the thread or cancel the engine.
			TimerStop();
			// now close the dialog
			DoClose();
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			// don't allow timer event to trigger re-entry
			timer1.Stop();
			if (m_fr != null)
			{
				try 
				{
					FileBackup.FBStatus fbStatus = new FileBackup.FBStatusClass();
					m_fr.UpdateStatus(fbStatus);

					if (fbStatus.OperationStatus == FileBackup.eSTATUS.eSTATUS_WAITING)
					{
						DialogResult dr = UI.Forms.AlertDialog.Show(this, fbStatus.Operation, this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Information); 
						if (dr == DialogResult.OK)
						{
							m_fr.Resume();
						}
						else
						{
						    m_bCancelled = true;
						    m_fr.Cancel();
						}
					}
					else if (fbStatus.OperationStatus == eSTATUS.eSTATUS_USER_INPUT)
					{
						bool bOverride = false;
						// bOverride is true only when the engine prompts again for the same file
						// name as the previous prompt.
						if (m_sLastFileName != null && m_sLastFileName == fbStatus.FileName)
							bOverride = true;
						DlgFileFolderPasswordPrompt dlgPswrd = 
							new DlgFileFolderPasswordPrompt(m_strOperation, fileNameOnPaswrdDialog, bOverride);
						// This is recorded before the dialog is shown, so a repeat prompt for this
						// file is detected next time regardless of the answer.
						m_sLastFileName = fbStatus.FileName;
						if (dlgPswrd.ShowDialog(this) == DialogResult.OK)
						{
							m_fr.ResumeWithInput(dlgPswrd.Password);	// in fileset implementation, we do not look at password, so it's ok
						}
						else
						{
						    m_bCancelled = true;
						    m_fr.Cancel();
						}
					}
					else if  (fbStatus.OperationStatus == FileBackup.eSTATUS.eSTATUS_OK)
					{
						uint progress = fbStatus.Progress;
						// Zero is skipped, so the bar and labels keep their last values until the
						// engine reports progress. The value must stay within Minimum..Maximum or
						// ProgressBar throws, which the catch below would swallow.
						if (progress != 0)
						{
							m_progress.Value = (int)progress;
							FileInfo fi = new FileInfo(fbStatus.FileName);
							m_lblFilename.Text = Resources.StringTable.Format(Resources.StringId.UIM_MSG_RESTORING_FILE_X, fi.Name);
							if (m_bUpdateFolder)
							{
								m_lblPath.Text = fi.DirectoryName;
							}
						}
					}
				}
				catch {}  // will be E_ICB_BROKEN_PIPE if we kill the process, but can't retreive interface due to thread gone
			}
			// turn the timer back on
			timer1.Enabled = true;
		}

		private void UpdateProgress(string sFileName)
		{
			if (m_fr != null)
			{
				try 
				{
					// we don't want to set status because the propagation of the status from C++(set) to C#(get) doesn't
					// work (?) while this thread is performing the delete (sychronously).
					//
					// On the other hand, if this thread is set async, the COM target objects interface vtable will be deleted
					// and we'll call bad methods in the vtable (back to synchronous)
					//					
					SetProgress(m_iFileCount);
					fileNameOnPaswrdDialog = sFileName;
					FileInfo fi = new FileInfo(sFileName);
					String sText = VPro.GaldaLia.Resources.StringTable.Format(Resources.StringId.UIM_MSG_DELETING_FILE_X, fi.Name);
					DoSetText(m_lblFilename, sText);
					DoSetText(m_lblPath, "");	// no need anymore
				}
				catch {}	
			}
		}

		/// <summary>
		/// Stops the update timer and sets our done flag...
		/// </summary>
		private void TimerStop()
		{
			timer1.Stop();
			m_bDoneDeleting = true;
		}

		private void DlgFileFolderDeleteProgress_Load(object sender, EventArgs e)
		{
			// we call the fb functions on a separate thread so we can update UI
			// during operations
			m_alSelected = new ArrayList();
			// The selection is copied here on the UI thread because the delete thread must not
			// read the ListView.
			if (m_list != null)
			{
				foreach (ListViewItem lvItem in m_list.SelectedItems)
				{
					m_alSelected.Add(lvItem);
				}
			}
			ThreadStart ts = new ThreadStart(DoDelete);
			td = new Thread(ts);
			td.Start();
			// The timer starts after the thread, and only the timer answers engine waits and
			// password prompts while DoDelete blocks.
			timer1.Start();
		}

		private void timer2_Tick(object sender, EventArgs e)
		{
			if (m_bListMode)
			{
				if (m_iListPos1 < m_list1.Length)
				{
					string[] ss = m_list1[m_iListPos1].Split(new char[]{'\t'});
					if (ss.Length == 2)
					{
						m_lblPath.Text = ss[1];
						m_lblFilename.Text = ss[0];
					}
					// m_iListPos1 is at most Length - 1 here, so Maximum must be at least that.
					m_progress.Value = m_iListPos1;
				}
				m_iListPos1++;
				// The position runs one past the last entry, so the final entry stays visible for
				// one more tick before the timer stops.
				if (m_iListPos1 > m_list1.Length)
				{
					timer2.Stop();
					m_btnCancel.Text = Resources.StringTable.GetString(Resources.StringId.BUTTON_CANCEL);
					pictureBox1.Enabled = false;
				}
			}
		}
		private void pictureBox1_Click(object sender, EventArgs e)
		{
			if (m_bListMode)
			{
				switch (m_mbLastClick)
				{
					case MouseButtons.Left:
						timer2.Stop();
						timer2_Tick(null,null);
						timer2.Start();		
						return;
					case MouseButtons.Right:
						timer2.Stop();
						// This steps back two because timer2_Tick advances by one, giving a net
						// move of one entry back. For example, from 5 it goes to 3 and then shows
						// 4.
						m_iListPos1-=2;
						if (m_iListPos1 < 0)
							m_iListPos1 = 0;
						timer2_Tick(null,null);		
						timer2.Start();		
						return;
					case MouseButtons.Middle:
						break;
					default:
						return;
				}
				// middle button toggles the timer
				if (timer2.Enabled)
					timer2.Stop();
				else
					timer2.Start();
			}
		}

		private void pictureBox1_MouseDown(object sender, MouseEventArgs e)
		{
			if (m_bListMode)
				m_mbLastClick = e.Button;
		}
		/// <summary>
		/// This is the cross thread safe version of Close.
		/// </summary>
		private delegate void DoCloseCallback();
		private void DoClose()
		{
			if (this.InvokeRequired == true)
			{
				DoCloseCallback cb = new DoCloseCallback(DoClose);
				// Invoke blocks the calling thread until the UI thread has run the call.
				this.Invoke(cb);
			}
			else
				this.Close();
		}

		private delegate void DoVisibleCallback(bool bShow);
		private void DoVisible(bool bShow)
		{
			if (this.InvokeRequired == true)
			{
				DoVisibleCallback cb = new DoVisibleCallback(DoVisible);
				this.Invoke(cb, new object[] {bShow});
			}
			else
				this.Visible = bShow;
		}

		private delegate void DoSetTextCallback(Control c, string sText);
		private void DoSetText(Control c, string sText)
		{
			if (this.InvokeRequired == true)
			{
				DoSetTextCallback cb = new DoSetTextCallback(DoSetText);
				this.Invoke(cb, new object[] {c, sText});
			}
			else
				c.Text = sText;
		}

		// cross thread method call from delete thread
		private delegate void DoRemoveItemCallback(ListViewItem lvItem);
		private void RemoveItem(ListViewItem lvItem)
		{
			// is this in the ui thread? If not, marshall the call
			if (this.InvokeRequired == true)
			{
				DoRemoveItemCallback cb = new DoRemoveItemCallback(RemoveItem);
				// The delete thread waits here, so the next delete starts only after the item is
				// gone from the list.
				this.Invoke(cb, new object[] { lvItem});			
			}
			else
				m_list.Items.Remove(lvItem);
		}

		// cross thread call to access and update progress bar
		private delegate void DoSetProgressCallback(int iProgress);
		private void SetProgress(int iProgress)
		{
			if (this.InvokeRequired == true)
			{
				DoSetProgressCallback cb = new DoSetProgressCallback(SetProgress);
				// Blocking Invoke keeps progress updates in order with RemoveItem and DoSetText.
				this.Invoke(cb, new object[] { iProgress });
			}
			else
				m_progress.Value = iProgress;
		}

		// read only props
		public bool Success
		{
			get { return m_bSuccess; }
		}
		
		public bool Cancelled
		{
			get { return m_bCancelled; }
		}

		public int FileCount
		{
			get { return m_iFileCount; }
		}

		public String Error
		{
			get { return m_strError; }
		}

		/// <summary>
		/// This paints the label text itself so long paths are shortened in the middle instead of
		/// wrapping.
		/// </summary>
		public void MakePathElliptical_OnPaint(Label lbl, Graphics graphics)
		{
			RectangleF layoutRect = 
				new RectangleF(0.0F, 0.0F, lbl.Width, lbl.Height);
			Brush stringBrush   = new SolidBrush(lbl.ForeColor);
			graphics.Clear(lbl.BackColor);

			// NoWrap keeps the text on one line; EllipsisPath trims in the middle of the path and
			// keeps the file name end visible.
			StringFormat format = new StringFormat(StringFormatFlags.NoWrap);
			format.Trimming     = StringTrimming.EllipsisPath;

			graphics.DrawString(lbl.Text, lbl.Font, stringBrush, layoutRect, format);
			stringBrush.Dispose();
		}

		private void m_lblPath_Paint(object sender, PaintEventArgs e)
		{
			 MakePathElliptical_OnPaint(m_lblPath, e.Graphics);
		}

		#region Windows Forms Designer generated code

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

		#endregion

		#region Windows Forms Designer generated code

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.m_btnCancel = new UI.Controls.SymButton();
			this.m_lblFilename = new System.Windows.Forms.Label();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_lblPath = new System.Windows.Forms.Label();
			this.timer2 = new System.Windows.Forms.Timer(this.components);
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.m_progress = new System.Windows.Forms.ProgressBar();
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
			// timer2
			// 
			this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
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
			// DlgFileFolderDeleteProgress
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_btnCancel;
			this.ClientSize = new System.Drawing.Size(392, 191);
			this.ControlBox = false;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.Name = "DlgFileFolderDeleteProgress";
			this.Text = "*Restoring Files";
			this.Load += new System.EventHandler(this.DlgFileFolderDeleteProgress_Load);
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.DlgFileFolderDeleteProgress_FormClosing);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion
    }
}
