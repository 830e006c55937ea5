/*
 * Shows a small waiting window with no control box and no taskbar entry, holding one centred
 * message that names the target machine and the local product. DlgDeployAgent creates it, shows it
 * modally while a push runs, and closes it from its completion callback.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Dialog to wait while use is deploying agent to target machine
	/// </summary>
	public class DlgDeployAgentPleaseWait : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_lblPleaseWait;

		// <summary>
		// Clean up any resources being used.
		// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
					components.Dispose();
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
			this.m_lblPleaseWait = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// m_lblPleaseWait
			// 
			this.m_lblPleaseWait.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.m_lblPleaseWait.Location = new System.Drawing.Point(7, 7);
			this.m_lblPleaseWait.Name = "m_lblPleaseWait";
			this.m_lblPleaseWait.Size = new System.Drawing.Size(427, 63);
			this.m_lblPleaseWait.TabIndex = 1;
			this.m_lblPleaseWait.Text = "*Deploying Jalnelor System Recovery Agent To {0}. Please Wait...";
			this.m_lblPleaseWait.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// DlgDeployAgentPleaseWait
			// 
			this.AutoScaleMode = AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.FromArgb(((System.Byte)(247)), ((System.Byte)(247)), ((System.Byte)(247)));
			this.ClientSize = new System.Drawing.Size(439, 72);
			this.ControlBox = false;
			this.Controls.Add(this.m_lblPleaseWait);
			this.FormBorderStyle = FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgDeployAgentPleaseWait";
			this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "*Deploy Jalnelor System Recovery Agent";
			this.ResumeLayout(false);
		}
		#endregion

		public DlgDeployAgentPleaseWait( String machine, String sTitle)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			// The designer's fixed grey is replaced by the theme's content-area colour.
			this.BackColor = UI.Themes.Enterprise.BaseDialog.ContentAreaBackgroundColor;

			// The product name comes from the local computer's connection, not from the target
			// machine.
			string machineDescriptor = UIMainUtils.GetProductNameForAboutBox(VProUtils.GetProductNameEx(ManagedComputers.GetManagedComputers().LocalComputer.Connection));
			// Label with Please Wait message
			m_lblPleaseWait.Text = Resources.StringTable.Format("LABEL_DEPLOY_PLEASE_WAIT", machine, machineDescriptor);

			// Title
			this.Text = Resources.StringTable.GetString("TITLE_DEPLOY_AGENT");
			// A non-null caller title replaces the default, which lets the upgrade title carry
			// over.
			if ( sTitle != null )
				this.Text = sTitle;
		}
	}
}
