/*
 * Lists the given restore points with checkboxes, gives each mountable one a free drive letter,
 * and on OK mounts the checked ones and opens each new drive in the shell. InitDriveList runs on
 * load, fills the rows and builds a pool of letters held by neither the system nor any row.
 * ReserveUnusedDriveLetter takes from that pool and AddUnusedDriveLetter returns to it, so rows
 * keep distinct letters as the user changes them through DlgMountSelDriveLetter. Because the OK
 * button closes the dialog, a letter clash sets a flag that the FormClosing handler uses to keep
 * it open.
 */
using System;
using System.IO;
using System.Collections;
using System.Drawing;
using System.ComponentModel;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;
using System.Threading;
using System.Security.Principal;
using UI.Forms;
using UI.Controls;
using VPro;

using VProObj;
using VProAuto;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Summary description for MountConfirm.
	/// </summary>
	public class DlgMountConfirm : BaseDialog
	{
		private readonly ArrayList _mIrpItems;
		private readonly VProConnection _mConnection;
		private readonly IProtectorAuto _mProtector;
		/// <summary>
		/// Free letters in "E:\" form; rows take from here and the Change dialog offers these, so
		/// two rows don't start on the same letter.
		/// </summary>
		private readonly ArrayList _mAUnusedDriveLetters = new ArrayList();
		/// <summary>
		/// Set by OKButton_Click when a chosen letter is taken; DlgMountConfirm_FormClosing cancels
		/// the close that the OK button's DialogResult would cause, then clears it.
		/// </summary>
		private bool _mBErrorWithExistingDriveSelection;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private Label lblBottomWarning;
		private Label m_lDescription;
		private ListView m_li_Select;
		private ColumnHeader m_colDrives;
		private ColumnHeader m_colDate;
		private ColumnHeader m_colDriveLetter;
		private SymButton OKButton;
		private SymButton MyCancelButton;
		private SymButton EditButton;
		private PictureBox m_picInfo;
		private const int COL_DRIVES = 0;
		private const int COL_DATE = 1;
		private const int COL_TIME = 2;
		/// <summary>
		/// Sub-item index of the letter cell: sub-item 0 is the contents text, 1 the date, 2 the
		/// letter.
		/// </summary>
		private const int COL_DRIVE_LETTER = 2;

		/// <summary>
		/// Keeps the restore point items and the connection's protector for use when the dialog
		/// loads and when OK mounts.
		/// </summary>
		public DlgMountConfirm(ArrayList irpItems, VProConnection vProConn, bool bHistory, ref String sNetUsername, ref String sNetPassword)
		{
			//
			// Required for Windows Form Designer support
			//

            InitializeComponent();

			_mIrpItems = irpItems;
			_mConnection = vProConn;
			if (vProConn != null)
				_mProtector = vProConn.Protector;

			LoadStrings();
		}

		public override void LocalizeText()
		{
		}

		private void LoadStrings()
		{
			this.Text = Resources.StringTable.GetString("UIM_TITLE_MOUNT_CONFIRM");
			m_lDescription.Text = Resources.StringTable.GetString("UIM_MSG_MOUNT_CONFIRM_INFO");
			lblBottomWarning.Text = Resources.StringTable.GetString("UIM_MSG_MOUNT_CONFIRM_WARNING");
			m_colDrives.Text = Resources.StringTable.GetString("UIM_COL_RESTORE_POINT_CONTENTS");
			m_colDate.Text = Resources.StringTable.GetString("COL_EVENTS_DATE");
			m_colDriveLetter.Text = Resources.StringTable.GetString("UIM_COL_DRIVE_LETTER");

			this.OKButton.Text = Resources.StringTable.GetString("BUTTON_OK");
			this.MyCancelButton.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
			this.EditButton.Text = Resources.StringTable.GetString("UIM_BUTTON_CHANGE");
		}

		private void MountConfirm_Load(object sender, System.EventArgs e)
		{
			InitDriveList();

			// The list is filled before this local-only check, so on a remote connection the user
			// may see the cannot-mount warning before this error and the close.
			if (!_mConnection.IsLocalComputer)
			{
				String sMsg = Resources.StringTable.Format("ERR_LOCAL_ONLY_OPERATION",this.Text);
				AlertDialog.Show(this, sMsg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
				this.Close();
				return;
			}

        }


		/// <summary>
		/// Clears both the rows and the letter pool first, so the result depends only on current
		/// drives and items; EndUpdate sits in finally so the list redraws even after an error.
		/// </summary>
		private void InitDriveList()
		{
			try
			{
				this.m_li_Select.BeginUpdate();
				this.m_li_Select.Items.Clear();
				this._mAUnusedDriveLetters.Clear();

				string[] logicalDrives = System.Environment.GetLogicalDrives();
				string logicalDrivesStr = String.Join(", ", logicalDrives);

				//
				// look at drives C to Z and see if they are used
				//
				for (char letter = 'C'; letter <= 'Z'; letter++)
				{
					string driveLetter = letter.ToString();
					// A letter found anywhere in the joined string is taken; the separators hold
					// no letters. With C: and D: present, "E:\" to "Z:\" enter the pool in order,
					// so rows get letters from E upward.
					if (logicalDrivesStr.IndexOf(driveLetter) < 0)
						this.AddUnusedDriveLetter(driveLetter + ":\\");
				}

				StringBuilder failedVolumeNameBuilder = new StringBuilder();
			
				foreach (ImageRestorePoint irp in _mIrpItems)
				{
					//
					// Items with no volume (file or whole disk images) or with file systems (vols or sysstate) may be mounted
					// All other items cannot be
					//
					if (irp.Volume == null || !String.IsNullOrEmpty(irp.Volume.FileSystem))
					{
						// The timestamp is converted to local time and only its date part is
						// shown.
						DateTimeString dt = new DateTimeString(irp.Image.Timestamp.ToLocalTime());

						string strDate = dt.DateString;

						// An empty argument takes the lowest free letter; with the pool empty the
						// row gets an empty letter cell.
						string driveLetter = this.ReserveUnusedDriveLetter("");

						ListViewItem li1;

						if (irp.Contents == "")
						{
							li1 = new ListViewItem(Resources.StringTable.GetString("MSG_UNKNOWN"));
						}
						else
						{						
							li1 = new ListViewItem(irp.Contents);
						}

						// Rows start checked, so by default OK mounts every listed item.
						li1.Checked = true;
						ListViewItem li2 = this.m_li_Select.Items.Add(li1);
						li2.SubItems.Add(strDate);
						li2.SubItems.Add(driveLetter);
						// The Tag carries the restore point to OKButton_Click, which casts it
						// back.
						li1.Tag = irp;
					}
					else
					{
						// Items with a volume but no file system are skipped here; their names are
						// joined with commas into one warning.
						if (failedVolumeNameBuilder.Length > 0)
							failedVolumeNameBuilder.Append(", ");
						failedVolumeNameBuilder.Append(irp.Volume.DisplayName);
					}
				}

				//
				// Warn the user any items that contain formatted volumes might not be mountable
				//
				if (failedVolumeNameBuilder.Length > 0)
				{
					string msg = Resources.StringTable.Format("ERR_CANNOT_MOUNT_RECOVERY_POINT", failedVolumeNameBuilder.ToString());
					AlertDialog.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				}

				//
				// If there are items left to mount, set the focus otherwise close the window
				//
				if (m_li_Select.Items.Count > 0)
				{
					// Selecting the first row enables the buttons through SetButtonState and gives
					// Change a row to act on.
					this.m_li_Select.Items[0].Selected = true;
					this.m_li_Select.Items[0].Focused = true;
				}
				else
				{
					// With nothing mountable, the dialog closes right after the warning.
					this.Close();
				}
			}
			catch (Exception e)
			{
				// Any failure while building is reported once; rows already added stay in the
				// list.
				Result ret = new Result("ERR_INIT_IMAGE_ITEMS");
				VProUtils.ShowErrorMessage(Handle, Text, ret, e.Message, VProUtils.MessageFlags.Error);
			}
			finally
			{
				m_li_Select.EndUpdate();
			}
		}

		/// <summary>
		/// Picks the row to edit: the only checked row, but a single selected row takes precedence.
		/// SetButtonState enables this button in just those cases.
		/// </summary>
		private void EditButton_Click(object sender, System.EventArgs e)
		{
			ListViewItem li = null;
			if (this.m_li_Select.CheckedItems.Count == 1)
				li = this.m_li_Select.CheckedItems[0];
			if (this.m_li_Select.SelectedItems.Count == 1)
				li = this.m_li_Select.SelectedItems[0];

			if (li == null)
				return;

			String selDL = li.SubItems[COL_DRIVE_LETTER].Text;

			// Make sure the currently selected drive is not used
			this.AddUnusedDriveLetter(selDL);

			DlgMountSelDriveLetter selDriveLetterDlg = new DlgMountSelDriveLetter(this._mAUnusedDriveLetters, selDL);
			if (selDriveLetterDlg.ShowDialog(this) == DialogResult.OK)
			{
				// On Cancel or an empty choice the old letter stays. Either way the letter kept is
				// reserved again below. Example: row on "E:\", pool ["F:\"]; choosing "F:\" leaves
				// pool ["E:\"] and the row shows "F:\".
				if (selDriveLetterDlg.SelDriveLetter.Length > 0)
					selDL = selDriveLetterDlg.SelDriveLetter;
			}

			// mark user selected the drive as used
			this.ReserveUnusedDriveLetter(selDL);

			li.SubItems[COL_DRIVE_LETTER].Text = selDL;
		}


		/// <summary>
		/// Gets an unused drive letter. This function also marks the drive letter as being used for the purposes of the list
		/// (as opposed to the actual drive letters in use by the system)
		/// </summary>
		/// <param name="sDL"></param>
		/// <returns></returns>
		private string ReserveUnusedDriveLetter(string sDL)
		{
			// Returns "" when the pool is empty or no entry matches. A non-empty argument is
			// matched as a prefix: pool ["E:\","F:\"] with "F" returns "F:\" and leaves ["E:\"].
			string selDL = "";

			if (this._mAUnusedDriveLetters.Count > 0)
			{
				if (sDL.Length == 0)
				{
					// get the first
					selDL = (string) this._mAUnusedDriveLetters[0];
					this._mAUnusedDriveLetters.RemoveAt(0);
				}
				else
				{
					//look for a matching letter
					foreach (string s in this._mAUnusedDriveLetters)
					{
						if (s.StartsWith(sDL))
						{
							selDL = s;
							// The break right after Remove keeps the foreach from going on over
							// the changed list.
							this._mAUnusedDriveLetters.Remove(s);
							break;
						}
					}
				}
			}
			return selDL;
		}

		/// <summary>
		/// Ignores a letter already in the pool, so returning a row's letter twice can't list it
		/// twice in the Change dialog.
		/// </summary>
		private void AddUnusedDriveLetter(String sDL)
		{
			if(!this._mAUnusedDriveLetters.Contains(sDL))
				this._mAUnusedDriveLetters.Add(sDL);
		}

		/// <summary>
		/// Mounts the checked rows in up to two passes. A pass stops at the first row whose image
		/// is already mounted; after the first pass the user may unmount all images, and the second
		/// pass mounts everything again. Letters returned by the mounts are opened in the shell
		/// afterwards.
		/// </summary>
		private void OKButton_Click(object sender, System.EventArgs e)
		{
			this.Cursor = Cursors.WaitCursor;
			ArrayList aAutoRunFiles = new ArrayList();
			String driveLetter=null;
			SecureString password = new SecureString();
			bool bCanUnmount = false;
			bool bShareDisconnected = false;
			ImageRestorePoint irp = null;

			// Check each item in the list to see if they are already mounted
			string[] logicalDrives = System.Environment.GetLogicalDrives();
			string logicalDrivesStr = String.Join(", ", logicalDrives);

			for (int tries = 1; tries <= 2; tries++)
			{
				foreach (ListViewItem li in this.m_li_Select.CheckedItems)
				{
					ImageRestorePoint lirp = (ImageRestorePoint)li.Tag;
					String selDL = li.SubItems[COL_DRIVE_LETTER].Text;

					// The system drive list was read once, before the passes. A row whose letter
					// is found there is dropped from the pool, reported and skipped; the flag
					// makes the method return after the pass so the dialog stays open.
					if (logicalDrivesStr.IndexOf(selDL) > 0)
					{
						// remove the selected drive letter from the unused list (so its not seen as unused)
						foreach (string s in this._mAUnusedDriveLetters)
						{
							if (s.StartsWith(selDL))
							{
								this._mAUnusedDriveLetters.Remove(s);
								break;
							}
						}

						string msg = Resources.StringTable.Format("MSG_CHOSEN_DRIVE_LETTER_NOT_FREE", selDL);
						AlertDialog.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
						this._mBErrorWithExistingDriveSelection = true;
						continue;
					}

					// Reset before each call because MountImage gets it by ref and may change it;
					// with no letter returned, its value after the call decides whether the image
					// counts as already mounted.
					bool bWasAlreadyMounted = true;
                    
                    var location = lirp.Location;
				    var sDisplayFilename = location.DisplayFilename;
				    
				    //
					// Validate creds if part of a share
					//
					if (ProtectorUtils.GetLocationType(_mConnection, ref sDisplayFilename) is NetworkLocation)
					{
						// For images on a network share, a non-zero result from the credentials
						// dialog skips the row with an error, and so does a missing folder.
						if (0 != UIMainUtils.ValidateNetworkCredentialsDialog(this, Path.GetDirectoryName(sDisplayFilename), null, null))
						{
							AlertDialog.Show(this, Resources.StringTable.Format("ERR_CANNOT_MOUNT_RECOVERY_POINT", sDisplayFilename) + "\n\n" + Resources.StringTable.GetString("UIM_ERR_VALIDATING_CREDENTIALS"), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
							continue;
						}

						if (!Directory.Exists(Path.GetDirectoryName(sDisplayFilename))) 
						{
							AlertDialog.Show(this, Resources.StringTable.Format("ERR_IMAGE_LOCATION_NOT_FOUND", sDisplayFilename), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
							continue;
						}
					}

					driveLetter = Mount.MountImage(this._mProtector, this, location,
													ref password, ref bWasAlreadyMounted, ref bShareDisconnected, selDL);
					// A disconnected share ends the whole click: later rows are not mounted and
					// nothing mounted so far is opened.
					if (bShareDisconnected)
						return;

					if (driveLetter != null && driveLetter != "")
					{
						aAutoRunFiles.Add(driveLetter);
					}
					else
					{
						// This item is already mounted - make a note of it
						if (bWasAlreadyMounted)
						{
							// Only the first already-mounted row is recorded; the break leaves the
							// rest of this pass undone.
							bCanUnmount = true;
							irp = lirp;
							break;
						}
					}
				}
				// Returning lets the close go ahead, which FormClosing then cancels because of the
				// flag, so the user can pick another letter.
				if (this._mBErrorWithExistingDriveSelection)
					return;

				// With no already-mounted row, one pass is enough.
				if (bCanUnmount == false)
					break;


				// the first time through - ask the user to unmount items
				if (tries == 1)
				{
					// Items without a volume are named by their contents instead.
					if (DialogResult.Yes != AlertDialog.Show(this, Resources.StringTable.Format("UIM_QUES_CANNOT_MOUNT_UNMOUNT", irp.Volume != null ? irp.Volume.DisplayName : irp.Contents), this.Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
						break;
					else
					{
						// yes unmount items and retry
						this.Cursor = Cursors.WaitCursor;
						try
						{
							Mount.UnMountAllImages();
						}
						catch (Exception ex)
						{
							this.Cursor = Cursors.Default;
							Result ret2 = new Result("ERR_END_EXPLORING_TIMES");
							VProUtils.ShowErrorMessage(this.Handle, Resources.StringTable.GetString("TITLE_ERROR"), ret2, ex.Message, VProUtils.MessageFlags.Error);
							return;
						}
						// Unmounting all images also drops the ones this pass mounted, so their
						// letters are cleared; the second pass mounts them again.
						aAutoRunFiles.Clear();
					}
				}

			}

			// Waits 3 seconds per mounted drive before opening any; two drives wait 6000 ms.
			Thread.Sleep(3000 * aAutoRunFiles.Count);

			bool bError = false;
			foreach (string fileName in aAutoRunFiles)
			{
				try
				{
					Process process = new Process();
					// Shell execute lets a drive path be opened by its handler instead of run as a
					// program; any failure is gathered into one warning below.
					process.StartInfo.UseShellExecute = true;
					process.StartInfo.FileName = fileName;
					process.Start();
				}
				catch
				{
					bError = true;
				}
			}

			if (bError)
			{
				string msg = Resources.StringTable.GetString("ERR_CANNOT_MOUNT_ALL_RECOVERY_POINT");
				AlertDialog.Show(this, msg, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}

			this.Cursor = Cursors.Default;
		}

		private void m_li_Select_ItemChecked(object sender, System.Windows.Forms.ItemCheckedEventArgs e)
		{
			SetButtonState();
		}

		private void DlgMountConfirm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e)
		{
			// if we discovered an error with our selected drive letter - set the cancel
			// so that we dont close the dialog (we need the dialog to pop up again so user can
			// change the drive letter)
			if (this._mBErrorWithExistingDriveSelection)
			{
				e.Cancel = true;
				// Clearing the flag lets the next Cancel or OK close the dialog normally.
				this._mBErrorWithExistingDriveSelection = false;
				this.Cursor = Cursors.Default;
			}
		}

		private void m_li_Select_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SetButtonState();
		}

		/// <summary>
		/// Change needs exactly one checked or one selected row, matching how EditButton_Click
		/// picks it; OK needs at least one checked row.
		/// </summary>
		private void SetButtonState()
		{
			if (this.m_li_Select.CheckedItems.Count == 1 || this.m_li_Select.SelectedItems.Count == 1)
				this.EditButton.Enabled = true;
			else
				this.EditButton.Enabled = false;

			if (this.m_li_Select.CheckedItems.Count < 1)
				this.OKButton.Enabled = false;
			else
				this.OKButton.Enabled = true;
		}


        #region ShowContextHelp

        /// <summary>
        /// Returns the help topic id
        /// </summary>
        public override string ContextHelpTopicID
        {
            get
            {
                return "explore_recovery_points.htm";
            }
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
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.lblBottomWarning = new Label();
			this.m_colDrives = new ColumnHeader();
			this.m_lDescription = new Label();
			this.m_li_Select = new ListView();
			this.m_colDate = new ColumnHeader();
			this.m_colDriveLetter = new ColumnHeader();
			this.OKButton = new SymButton();
			this.MyCancelButton = new SymButton();
			this.EditButton = new SymButton();
			this.m_picInfo = new PictureBox();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.OKButton);
			this.BaseButtonBar.Controls.Add(this.MyCancelButton);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 246);
			this.BaseButtonBar.Size = new System.Drawing.Size(464, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_picInfo);
			this.ContentArea.Controls.Add(this.EditButton);
			this.ContentArea.Controls.Add(this.lblBottomWarning);
			this.ContentArea.Controls.Add(this.m_lDescription);
			this.ContentArea.Controls.Add(this.m_li_Select);
			this.ContentArea.Size = new System.Drawing.Size(464, 246);
			// 
			// lblBottomWarning
			// 
			this.lblBottomWarning.Anchor = ((AnchorStyles)(((AnchorStyles.Bottom | AnchorStyles.Left) | AnchorStyles.Right)));
			this.lblBottomWarning.Location = new System.Drawing.Point(55, 170);
			this.lblBottomWarning.Name = "lblBottomWarning";
			this.lblBottomWarning.Size = new System.Drawing.Size(311, 73);
			this.lblBottomWarning.TabIndex = 15;
			this.lblBottomWarning.Text = "*Any data written to a mounted recovery point, including creating, modifying or deleting files, will be lost when the recovery point is dismounted.";
			// 
			// m_colDrives
			// 
			this.m_colDrives.Text = "*Contents";
			this.m_colDrives.Width = 125;
			// 
			// m_lDescription
			// 
			this.m_lDescription.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left) | AnchorStyles.Right)));
			this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
			this.m_lDescription.Location = new System.Drawing.Point(15, 8);
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.Size = new System.Drawing.Size(432, 56);
			this.m_lDescription.TabIndex = 8;
			this.m_lDescription.Text = "*Select the contents that represents the drives you want to explore and click OK to mount it as a new drive letter. Click Change to assign a different drive letter to the selected contents.";
			this.m_lDescription.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_li_Select
			// 
			this.m_li_Select.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) | AnchorStyles.Left) | AnchorStyles.Right)));
			this.m_li_Select.CheckBoxes = true;
			this.m_li_Select.Columns.AddRange(new ColumnHeader[] {
				this.m_colDrives,
				this.m_colDate,
				this.m_colDriveLetter});
			this.m_li_Select.FullRowSelect = true;
			this.m_li_Select.GridLines = true;
			this.m_li_Select.HeaderStyle = ColumnHeaderStyle.Nonclickable;
			this.m_li_Select.HideSelection = false;
			this.m_li_Select.Location = new System.Drawing.Point(15, 72);
			this.m_li_Select.MultiSelect = false;
			this.m_li_Select.Name = "m_li_Select";
			this.m_li_Select.Size = new System.Drawing.Size(432, 83);
			this.m_li_Select.TabIndex = 9;
			this.m_li_Select.UseCompatibleStateImageBehavior = false;
			this.m_li_Select.View = View.Details;
			this.m_li_Select.ItemChecked += new ItemCheckedEventHandler(this.m_li_Select_ItemChecked);
			this.m_li_Select.SelectedIndexChanged += new System.EventHandler(this.m_li_Select_SelectedIndexChanged);
			// 
			// m_colDate
			// 
			this.m_colDate.Text = "*Date";
			this.m_colDate.Width = 200;
			// 
			// m_colDriveLetter
			// 
			this.m_colDriveLetter.Text = "*Drive Letter";
			this.m_colDriveLetter.Width = 100;
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(
				this.OKButton, true);
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.OKButton.Location = new System.Drawing.Point(301, 10);
			this.OKButton.Margin = new Padding(3, 2, 3, 2);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 2;
			this.OKButton.Text = "*OK";
			this.OKButton.UseVisualStyleBackColor = false;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// MyCancelButton
			// 
			this.MyCancelButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(
				this.MyCancelButton, true);
			this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.MyCancelButton.Location = new System.Drawing.Point(382, 10);
			this.MyCancelButton.Margin = new Padding(3, 2, 3, 2);
			this.MyCancelButton.Name = "MyCancelButton";
			this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
			this.MyCancelButton.TabIndex = 3;
			this.MyCancelButton.Text = "*Cancel";
			this.MyCancelButton.UseVisualStyleBackColor = false;
			// 
			// EditButton
			// 
			this.EditButton.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.EditButton.Location = new System.Drawing.Point(372, 160);
			this.EditButton.Margin = new Padding(3, 2, 3, 2);
			this.EditButton.Name = "EditButton";
			this.EditButton.Size = new System.Drawing.Size(75, 23);
			this.EditButton.TabIndex = 17;
			this.EditButton.Text = "*&Change...";
			this.EditButton.UseVisualStyleBackColor = false;
			this.EditButton.Click += new System.EventHandler(this.EditButton_Click);
			// 
			// m_picInfo
			// 
			this.m_picInfo.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
			this.m_picInfo.Image = global::VPro.GaldaLia.Properties.Resources.icon_Information_32;
			this.m_picInfo.ImeMode = ImeMode.NoControl;
			this.m_picInfo.Location = new System.Drawing.Point(15, 167);
			this.m_picInfo.Name = "m_picInfo";
			this.m_picInfo.Size = new System.Drawing.Size(32, 32);
			this.m_picInfo.SizeMode = PictureBoxSizeMode.AutoSize;
			this.m_picInfo.TabIndex = 71;
			this.m_picInfo.TabStop = false;
			// 
			// DlgMountConfirm
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.MyCancelButton;
			this.ClientSize = new System.Drawing.Size(464, 286);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(400, 300);
			this.Name = "DlgMountConfirm";
			this.Text = "*Explore Recovery Points";
			this.Load += new System.EventHandler(this.MountConfirm_Load);
			this.FormClosing += new FormClosingEventHandler(this.DlgMountConfirm_FormClosing);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.m_picInfo)).EndInit();
			this.ResumeLayout(false);
		}
		#endregion
	}
}
