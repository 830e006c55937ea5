/*
 * Shows a welcome window that checks whether an update feed can be reached and, on success, hides
 * itself and opens SelectServicePack. On failure it shows a message and exits. The reachability
 * check reads a feed URL from a registry path chosen by OS bitness and tries to open it over the
 * web. Closing this window by hand kills the whole process; only Application.Exit shuts down
 * through the normal close path. F1 opens a localized help file.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Resources;
using System.Net;
using Microsoft.Win32;
using System.Diagnostics;

namespace LandeRix
{
	public class WelcomePage : System.Windows.Forms.Form
	{
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label lbl_LaunchUpdate;
		private System.Windows.Forms.Button cancelBtn;
		/// <summary>
		/// Field initializers run before the constructor body, so title already holds its text when
		/// InitializeComponent assigns it to this.Text.
		/// </summary>
		private string title = Resources.StringTable.GetString("TITLE_WELCOME_TO_GARDETEC_UPDATE");
		private string messageboxTitle=Resources.StringTable.GetString("TITLE_GARDETEC_UPDATE");
		private string cancelMessage=Resources.StringTable.GetString("MESSAGE_DO_YOU_WANT_TO_CANCEL");
		private System.Windows.Forms.Button checkUpdatesBtn;
        /// <summary>
        /// Both constants are cast to SecurityProtocolType and OR'd with Tls before the feed
        /// request.
        /// </summary>
        private const int uTLS11FlagAtt = 0x300;
        private const int uTLS12FlagAtt = 0xC00;

		public WelcomePage()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// Must follow InitializeComponent, which creates the controls; it replaces the
			// designer's default texts with localized ones.
			LoadStrings();
			this.FormClosing+=new FormClosingEventHandler(Form1_FormClosing);

		}

		public void singleInstance()
		{
			string strLabel=Resources.StringTable.GetString("LABEL_SINGLE_INSTANCE");
			string strTitle=Resources.StringTable.GetString("TITLE_GARDETEC_UPDATE");

			MessageBox.Show(strLabel,strTitle);
		}
		private void Form1_FormClosing(object sender, FormClosingEventArgs e)
		{
			// Closing a page by hand ends the process at once and takes any other open forms with it;
			// Application.Exit closes the pages itself.
			if (e.CloseReason != CloseReason.ApplicationExitCall)
				Process.GetCurrentProcess().Kill();
		}
		public void LoadStrings()
		{
			this.lbl_LaunchUpdate.Text=Resources.StringTable.GetString("LABEL_VXUPDATE_WELCOME_TO_CHECK_UPDATES");
			this.checkUpdatesBtn.Text=Resources.StringTable.GetString("BUTTON_VXUPDATE_CHECK_FOR_UPDATES");
			this.cancelBtn.Text=Resources.StringTable.GetString("BUTTON_VXUPDATE_CANCEL");
		}
		
		private void cancelBtn_Click(object sender, System.EventArgs e)
		{
			DialogResult dr1 = MessageBox.Show(cancelMessage, messageboxTitle,MessageBoxButtons.YesNo);
			if (dr1 == System.Windows.Forms.DialogResult.Yes) 
			{ 
				// Application.Exit closes with CloseReason.ApplicationExitCall, so the FormClosing
				// handler lets it through without killing the process.
				Application.Exit();
			}
		}

		private void checkUpdatesBtn_Click(object sender, System.EventArgs e)
		{
			bool internetConnection=CheckForInternetConnection();
			string noInternet= Resources.StringTable.GetString("LABEL_NO_INTERNET");
			if(internetConnection)
			{
				// Hiding rather than closing keeps the FormClosing handler from killing the
				// process, which would also end the SelectServicePack form opened next.
				this.Hide();
				LandeRix.SelectServicePack selectForm = new LandeRix.SelectServicePack();
				selectForm.Show();
			}
			else
			{
				MessageBox.Show(noInternet,messageboxTitle);
				Application.Exit();
			}
		}

		/// <summary>
		/// Returns true only if the feed stream opens. Any failure ends in the catch and returns
		/// false, including a missing registry key or value, or an unreachable URL.
		/// </summary>
		public bool CheckForInternetConnection()
		{
			try 
			{
				string settingsKeyPath="";
				if(Environment.Is64BitOperatingSystem)
				{	
					settingsKeyPath = @"Software\Gardetec\Gardetec System Recovery\Vxupdate_x64\Settings";
				}
				else
				{
					settingsKeyPath = @"Software\Gardetec\Gardetec System Recovery\Vxupdate_x32\Settings";
				}
				using (RegistryKey key = Registry.LocalMachine.OpenSubKey(settingsKeyPath))
				{
					object feedFileUrl = key.GetValue("Feed File URL");
					using (WebClient client = new WebClient())
					{
                        // This sets the protocols for the whole process, not just this client, and
                        // it must run before OpenRead.
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls | (((SecurityProtocolType)uTLS11FlagAtt) | ((SecurityProtocolType)uTLS12FlagAtt));
                        // The stream is opened only to prove the URL is reachable and is disposed
                        // at once without being read.
                        using (client.OpenRead(feedFileUrl.ToString()))
						{
							return true;
						}
					}
				}
			}
			
			catch
			{
				return false;
			}
		}

		private void WelcomePage_Load(object sender, EventArgs e)
		{
			// With KeyPreview set, the form receives key presses before the focused button does,
			// so F1 works whatever has focus.
			this.KeyPreview=true;
			this.KeyDown+= new KeyEventHandler(viewHelpFile);
		}

		private void viewHelpFile(object sender, KeyEventArgs e)
		{
			SelectServicePack selPack=new SelectServicePack();
			if (e.KeyCode.ToString()=="F1")
			{
				// The path to Help.chm comes from SelectServicePack's locale lookup.
				Help.ShowHelp(this, selPack.GetLocaleResFullFilename("Help.chm"));
			}
		}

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

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomePage));
            this.lbl_LaunchUpdate = new System.Windows.Forms.Label();
            this.cancelBtn = new System.Windows.Forms.Button();
            this.checkUpdatesBtn = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_LaunchUpdate
            // 
            this.lbl_LaunchUpdate.Location = new System.Drawing.Point(26, 25);
            this.lbl_LaunchUpdate.Name = "lbl_LaunchUpdate";
            this.lbl_LaunchUpdate.Size = new System.Drawing.Size(324, 130);
            this.lbl_LaunchUpdate.TabIndex = 0;
            this.lbl_LaunchUpdate.Text = "*Jalnelor Update determines the available product updates, securely downloads and in" +
    "stalls the updates. \n\nClick Check for Updates to launch the Jalnelor Update page" +
    ".";
            this.lbl_LaunchUpdate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cancelBtn
            // 
            this.cancelBtn.Location = new System.Drawing.Point(87, 165);
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.Size = new System.Drawing.Size(75, 23);
            this.cancelBtn.TabIndex = 1;
            this.cancelBtn.Text = "Cancel";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // checkUpdatesBtn
            // 
            this.checkUpdatesBtn.Location = new System.Drawing.Point(172, 165);
            this.checkUpdatesBtn.Name = "checkUpdatesBtn";
            this.checkUpdatesBtn.Size = new System.Drawing.Size(120, 23);
            this.checkUpdatesBtn.TabIndex = 2;
            this.checkUpdatesBtn.Text = "Check for Updates";
            this.checkUpdatesBtn.UseVisualStyleBackColor = true;
            this.checkUpdatesBtn.Click += new System.EventHandler(this.checkUpdatesBtn_Click);
            // 
            // WelcomePage
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.ClientSize = new System.Drawing.Size(377, 234);
            this.Controls.Add(this.checkUpdatesBtn);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.lbl_LaunchUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WelcomePage";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = title;
            this.Load += new System.EventHandler(this.WelcomePage_Load);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
