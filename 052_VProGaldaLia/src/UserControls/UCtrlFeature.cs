/*
 * Shows one feature entry for the home control panel: an icon link, a name link and a description
 * label. The three properties read and write the text or image of those child controls directly.
 * Clicking either the name link or the icon raises the same parameterless FeatureClicked event, so
 * subscribers cannot tell which part was clicked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace VPro.GaldaLia.UserControls
{
	/// <summary>
	/// User control used to place features on the home control panel
	/// </summary>
	public class UCtrlFeature : System.Windows.Forms.UserControl
	{
		//Initialize the control
		public UCtrlFeature()
		{
			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

			// Must run after InitializeComponent, because m_llName is only created there.
			m_llName.Font = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_PAGE_LINK, System.Drawing.FontStyle.Bold);
		}

		// This is the back-end property to set the text for the control that appears on the user
		public string FeatureName
		{
			get
			{
				return m_llName.Text;
			}
			set
			{
				m_llName.Text = value;
			}
		}

		// This is the back-end property to set the description for the control that appears on the user
		public string FeatureDescription
		{
			get
			{
				return m_lblDescription.Text;
			}
			set
			{
				m_lblDescription.Text = value;
			}
		}

		/// <summary>
		/// Setting this replaces the default icon assigned in InitializeComponent.
		/// </summary>
		public Image FeatureImage
		{
			get { return m_llIcon.Image; }
			set
			{
				m_llIcon.Image = value;
			}
		}

		
		#region Event Handlers
		private void Name_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			OnFeatureClicked();
		}

		private void OnFeatureClicked()
		{
			// With no subscribers, a click does nothing.
			if (FeatureClicked != null)
			{
				// Calls each subscriber in turn; if one throws, the exception leaves the loop and
				// later subscribers are not called.
				foreach (FeatureClickedDelegate d in FeatureClicked.GetInvocationList())
					d();
			}
		}

		private void Icon_Click(object sender, System.EventArgs e)
		{
			OnFeatureClicked();
		}

		#endregion

		#region Delegates and Events
		public delegate void FeatureClickedDelegate();
		public event FeatureClickedDelegate FeatureClicked;
		#endregion // Delegates and Events

		#region Initialization & Dispose
		protected override void Dispose(bool disposing)
		{
			if(disposing)
				if (components != null)
					components.Dispose();
			// The base call disposes the child controls held in Controls.
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			m_lblDescription = new Label();
			m_llIcon = new LinkLabel();
			m_llName = new UI.Controls.MnemonicLinkLabel();
			this.SuspendLayout();
			// 
			// m_lblDescription
			// 
			m_lblDescription.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			m_lblDescription.Location = new System.Drawing.Point(73, 28);
			m_lblDescription.Name = "m_lblDescription";
			m_lblDescription.Size = new System.Drawing.Size(420, 35);
			m_lblDescription.TabIndex = 22;
			m_lblDescription.Text = "*Feature description";
			// 
			// m_llIcon
			// 
			m_llIcon.Cursor = Cursors.Hand;
			m_llIcon.Image = global::VPro.GaldaLia.Properties.Resources.icon_image_backup_32;
			m_llIcon.Location = new System.Drawing.Point(3, 0);
			m_llIcon.Name = "m_llIcon";
			m_llIcon.Size = new System.Drawing.Size(56, 54);
			m_llIcon.TabIndex = 20;
			m_llIcon.Click += new System.EventHandler(this.Icon_Click);
			// 
			// m_llName
			// 
			m_llName.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			m_llName.BackColor = System.Drawing.Color.Transparent;
			m_llName.LinkBehavior = LinkBehavior.HoverUnderline;
			m_llName.LinkColor = System.Drawing.Color.SlateBlue;
			m_llName.Location = new System.Drawing.Point(73, 0);
			m_llName.Name = "m_llName";
			m_llName.Size = new System.Drawing.Size(420, 23);
			m_llName.TabIndex = 21;
			m_llName.TabStop = true;
			m_llName.Text = "*Feature link";
			m_llName.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.Name_LinkClicked);
			// 
			// UCtrlFeature
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.m_lblDescription);
			this.Controls.Add(this.m_llIcon);
			this.Controls.Add(this.m_llName);
			this.Name = "UCtrlFeature";
			this.Size = new System.Drawing.Size(500, 65);
			this.ResumeLayout(false);

		}

		#endregion // Initialization & Dispose

		#region Members and Variables
		// Variables are grouped alphabetically by type.
		Label m_lblDescription;
		LinkLabel m_llIcon;
		UI.Controls.MnemonicLinkLabel m_llName;
		// This is the container for required WinForm stuff
		private System.ComponentModel.IContainer components = null;
		#endregion // Members and Variables

    }
}
