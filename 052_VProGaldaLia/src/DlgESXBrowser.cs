/*
 * Lets the user browse and pick a directory on a remote server over SFTP, using a COM access
 * object. The constructor sets the server, credentials, stored key and starting path. Load
 * connects, asking the user to accept the server's key when the connect reports that case, and
 * then fills the list. Double-clicking a row moves into or up from a folder. Callers read Folder
 * and EncryptedKey after the dialog closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Text;

using VPro.Resources;

using UI.Controls;
using UI.Forms;

namespace VPro.GaldaLia
{
public partial class DlgESXBrowser : VProDialog
{
	/// <summary>
	/// COM object that holds the SFTP session; the finalizer disconnects it and releases it.
	/// </summary>
	private VProObj.ESXAccess m_ESXAccess;
	/// <summary>
	/// Becomes true only after an SftpConnect call succeeds; UpdateDirList and the finalizer's
	/// disconnect both check it.
	/// </summary>
	private bool m_connected;
	private string m_strCurrentDir = string.Empty;
	/// <summary>
	/// Starts as the caller's key and is replaced by the access object's EncryptedKey once the user
	/// accepts a server key, so EncryptedKey returns the accepted one.
	/// </summary>
	private string m_strServerKey = string.Empty;

	public DlgESXBrowser(string server, string username, string password, bool passwordEncrypted, string serverKey, string initialDirectory)
	{
		InitializeComponent();

		m_iconlist.Images.Add(global::VPro.GaldaLia.Properties.Resources.icon_folder_backup);

		m_strServerKey = serverKey;

		m_ESXAccess = new VProObj.ESXAccessClass();
		m_ESXAccess.Server = server;
		m_ESXAccess.Username = username;
		if(passwordEncrypted)
		{
			m_ESXAccess.EncryptedPassword = password;
		}
		else
		{
			m_ESXAccess.Password = password;
		}
		m_ESXAccess.EncryptedKey = m_strServerKey;
		m_strCurrentDir = initialDirectory;

		m_connected = false;
	}
	[System.Security.Permissions.SecurityPermissionAttribute(System.Security.Permissions.SecurityAction.LinkDemand)]
	~DlgESXBrowser()
	{
		if(m_connected && (null != m_ESXAccess))
		{
			m_ESXAccess.SftpDisconnect();
		}
		if(null != m_ESXAccess)
		{
			Marshal.ReleaseComObject(m_ESXAccess);
		}
	}

	/// <summary>
	/// When a row other than "." or ".." is selected, appends its name to m_strCurrentDir with a
	/// single "/" separator and returns the result, so "/vmfs" with "data" selected gives
	/// "/vmfs/data". The stored path itself is changed by the read.
	/// </summary>
	public string Folder
	{
		get
		{
			if(m_DirList.SelectedItems.Count > 0)
			{
				ListViewItem	item;

				item = m_DirList.SelectedItems[0];
				if(null != item)
				{
					// We want to ignore the "." and ".." directories.
					if((item.Text != ".") && (item.Text != ".."))
					{
						if(!m_strCurrentDir.EndsWith("/"))
						{
							m_strCurrentDir += "/" + item.Text;
						}
						else
						{
							m_strCurrentDir += item.Text;
						}
					}
				}
			}
			
			return m_strCurrentDir;
		}
	}

	public string EncryptedKey
	{
		get
		{
			return m_strServerKey;
		}
	}

	public override void LocalizeText()
	{
		base.LocalizeText();
		Text = StringTable.GetString("LABEL_CHOOSE_A_DIRECTORY");

		m_hdrSelectDir.Text = StringTable.GetString("LABEL_CHOOSE_A_DIRECTORY");
		m_lblCurrentDir.Text = StringTable.GetString("LABEL_CURRENT_DIRECTORY_C");

		m_btnOK.Text = StringTable.GetString("BUTTON_OK");
		m_btnCancel.Text = StringTable.GetString("BUTTON_CANCEL");

		// Align the buttons after we set the text to ensure things are aligned properly.
		ButtonAligner  compat = new ButtonAligner();
		compat.AddControl(m_btnOK);
		compat.AddControl(m_btnCancel);
		compat.Layout();
	}

	private void m_DirList_DoubleClick(object sender, EventArgs e)
	{
		string	strFolder = m_DirList.SelectedItems[0].Text;

		// Avoid the current directory.
		if(strFolder == ".")
		{
			return;
		}

		if(strFolder == "..")
		{
			// Avoid root directory
			if("/" == m_strCurrentDir)
			{
				return;
			}
			// Trim off last item to move up a level.
			m_strCurrentDir = m_strCurrentDir.Remove(m_strCurrentDir.LastIndexOf('/'));
			if(m_strCurrentDir.Length < 1)
			{
				m_strCurrentDir = "/";
			}
		}
		else
		{
			// Add trailing / if necessary
			if(!m_strCurrentDir.EndsWith("/"))
			{
				m_strCurrentDir += "/" + strFolder;
			}
			else
			{
				m_strCurrentDir += strFolder;
			}
		}
		UpdateDirList();
	}

	private void DlgESXBrowser_Load(object sender, EventArgs e)
	{
		try
		{
			m_ESXAccess.SftpConnect();
			m_connected = true;
		}
		catch(COMException ex)
		{
			uint code = (uint)ex.ErrorCode;

			switch(code)
			{
				// For this code the server's key type and fingerprint are shown; on Yes the key is
				// kept and the connection retried, and on No the dialog closes with Abort.
				case 0x800703F2:
					string strFingerprint = m_ESXAccess.KeyFingerprint;
					string strKeyType = m_ESXAccess.KeyType;
					if(DialogResult.Yes == AlertDialog.Show(StringTable.Format("QUES_ACCEPT_KEY",strKeyType,strFingerprint),
							StringTable.GetString("UIM_TITLE_VERIFY_KEY"),System.Windows.Forms.MessageBoxButtons.YesNo,System.Windows.Forms.MessageBoxIcon.Question))
					{
						try
						{
							// Read before the retry so the accepted key is kept even when the
							// retry throws.
							m_strServerKey = m_ESXAccess.EncryptedKey;
							m_ESXAccess.SftpConnect();
							m_connected = true;
						}
						catch(COMException ex2)
						{
							if(ex2.ErrorCode == -2147023695)
							{
								AlertDialog.Show(StringTable.GetString("UIM_MSG_ESX_CONNECT_ERROR"),
									StringTable.GetString("UIM_TITLE_ESX_CONNECT_ERROR"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
								DialogResult = DialogResult.Abort;
								this.Close();
							}
							else
							{
								throw ex2;
							}
						}
					}
					else
					{
						DialogResult = DialogResult.Abort;
						this.Close();
					}
					break;
				case 0x800704B1:
					AlertDialog.Show(StringTable.GetString("UIM_MSG_ESX_CONNECT_ERROR"),
						StringTable.GetString("UIM_TITLE_ESX_CONNECT_ERROR"),System.Windows.Forms.MessageBoxButtons.OK,System.Windows.Forms.MessageBoxIcon.Error);
					DialogResult = DialogResult.Abort;
					this.Close();
					break;
				default:
					throw ex;
			}
		}

		// Every path that did not connect closes with Abort; the UpdateDirList call after it
		// returns at once because m_connected is still false.
		if(!m_connected)
		{
			DialogResult = DialogResult.Abort;
			this.Close();
		}

		UpdateDirList();
	}

	private void m_btnOK_Click(object sender, EventArgs e)
	{
		DialogResult = DialogResult.OK;
		this.Close();
	}

	private void UpdateDirList()
	{
		if(!m_connected)
		{
			return;
		}
		object[]	dirs = null;
		try
		{
			m_ESXAccess.SftpChangeDir(m_strCurrentDir);
			// The returned value is an object array of names, each cast to string below.
			dirs = (object[])m_ESXAccess.SftpGetDirectories();
		}
		catch(COMException ex)
		{
			// For this code the listing is retried without changing directory, so it shows
			// wherever the server still is. A second failure closes the dialog with Abort.
			if(unchecked((int)0x8007010B) == ex.ErrorCode)
			{
				try
				{
					dirs = (object[])m_ESXAccess.SftpGetDirectories();
				}
				catch(COMException)
				{
					// We just failed to get a listing of what should be the current directory -> protected or otherwise unavailable
					// Attempt to terminate the dialog
					DialogResult = DialogResult.Abort;
					this.Close();
					return;
				}
			}
		}

		// dirs stays null when the change failed with any other code, and the list is then left as
		// it was.
		if(null != dirs)
		{
			m_DirList.BeginUpdate();
			m_DirList.Items.Clear();
			foreach(object dir in dirs)
			{
				// Image index 0 is the folder icon added in the constructor.
				ListViewItem	item = new ListViewItem((string)dir,0);
				m_DirList.Items.Add(item);
			}
			m_DirList.EndUpdate();
		}

		try
		{
			// The server's reported directory replaces the local path so the text box matches the
			// listing; if the call fails, the local value is kept.
			m_strCurrentDir = m_ESXAccess.SftpGetCurrentDirectory();
			m_tbCurrentDir.Text = m_strCurrentDir;
		}
		catch(COMException)
		{
		}
	}
}
} // namespace
