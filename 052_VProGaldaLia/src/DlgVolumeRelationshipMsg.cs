/*
 * Builds a modal dialog that lists volumes in a collapsible, three-column list and can be shown in
 * two ways. RecomendRelatedVolumes fills the list with related volumes and shows the include and
 * ignore choices; when the user accepts with Include checked, it selects the matching volumes, by
 * Volume.ID, in the ListView the caller passed in. ExcludeCsv fills the same list for notice only:
 * it disables both choices, hides OK and relabels Cancel so that one button closes the dialog. In
 * both cases the list is filled before ShowDialog, and the Load event then records the expanded
 * and collapsed heights and starts the dialog collapsed.
 */
using System;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using VProObj;
using VPro.Resources;
using System.Text;
using UI.Controls;
using UI.Forms;
namespace VPro.GaldaLia
{
	/**************************************************************/

	public class DlgVolumeRelationshipMsg : BaseDialog
	{
		#region DataMembers
		/// <summary>
		/// Passed to every VolumeItem built for the suggested list.
		/// </summary>
		protected VProConnection m_Connection = null;
		//* why is this a "native" list view?....
		protected ListView m_lvDisplayedVolumes = null;
		/// <summary>
		/// Holds the volumes this dialog recommends or reports; its items are VolumeItem objects
		/// whose Tag is set to false.
		/// </summary>
		protected ListView m_lvSuggestedVolumes = null;
		private TextBox m_rtbInfoWindow;

		private object[] m_VolumeIds;

		private SymButton btnOk;
		private SymButton btnCancel;
		private ImageList imageList;

	
		/// <summary>
		/// Starts true to match the designer layout; Load switches it to false through
		/// SetExpandedState.
		/// </summary>
		bool m_bExpanded = true;

		protected ColumnHeader m_colName;
		protected ColumnHeader m_colSize;
		protected ColumnHeader m_colUsedSpace;

		/// <summary>
		/// Both heights are set only in the Load handler, and SetExpandedState relies on them.
		/// </summary>
		private int m_iExpandedHeight;
		private int m_iCollapsedHeight;
		private PictureBox pictureBox1;
		private MnemonicLinkLabel m_llShowHideVolumes;
		private LinkLabel m_llIcon;
		private RadioButton rb_IgnoreVolumes;
		private RadioButton rb_IncludeVolumes;
		#endregion  DataMembers


		#region ViewProperties
		public System.Windows.Forms.ImageList ImageList
		{
			set { this.imageList = value; }
			get { return this.imageList; }
		}

		#endregion ViewProperties


		#region Constructors
		/// <summary>
		/// The caller's ListView is kept by reference, so the selections made in
		/// RecomendRelatedVolumes show up in the caller's own list.
		/// </summary>
		public DlgVolumeRelationshipMsg(VProConnection connection,
			ListView primaryVolumeList)
		{
			this.m_Connection = connection;

			m_lvDisplayedVolumes = primaryVolumeList;

			InitializeComponent();
			LoadStrings();
		} // End constructor
		#endregion Constructors



		#region Methods
		/// <summary>
		/// Runs inside ShowDialog, so the items added by RecomendRelatedVolumes or ExcludeCsv are
		/// already in the list when it runs.
		/// </summary>
		private void DlgVolumeRelationshipMsg_Load(object sender, EventArgs e)
		{
			m_lvSuggestedVolumes.SmallImageList = ImageService.PrimaryImageList16;
			this.m_lvSuggestedVolumes.Columns.Clear();
			this.m_lvSuggestedVolumes.Columns.Insert(0, this.m_colName);
			this.m_lvSuggestedVolumes.Columns.Insert(1, this.m_colSize);
			this.m_lvSuggestedVolumes.Columns.Insert(2, this.m_colUsedSpace);
			// Both heights must be read before SetExpandedState(false) changes Height; for
			// example, a 360-pixel form with the 135-pixel list collapses to 225.
			this.m_iExpandedHeight = Height;
			this.m_iCollapsedHeight = this.m_iExpandedHeight - this.m_lvSuggestedVolumes.Height;
			this.SetExpandedState(false);
			// Sized to the content after the items are loaded, so the widest entry in that column
			// sets its width.
			this.m_colUsedSpace.AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

			this.rb_IncludeVolumes.Focus();
		} // End DlgVolumeRelationshipMsg_Load

		public object[] getVolumeIds
		{
			get { return m_VolumeIds; }
		}


		/// <summary>
		/// Left empty because the constructor already calls LoadStrings once.
		/// </summary>
		public override void	LocalizeText()
		{
		}  // End LocalizeText

		private void	LoadStrings()
		{
			this.m_colName.	Text = StringTable.GetString("COL_VOLUMES_DRIVENAME");
			this.m_colSize.			Text = StringTable.GetString("COL_SIZE");
			this.m_colUsedSpace.			Text = StringTable.GetString("COL_VOL_APPLICATION");
		 
			
			this.btnOk.			Text = StringTable.GetString("BUTTON_OK");
			this.btnCancel.	Text = StringTable.GetString("BUTTON_CANCEL");

			this.rb_IncludeVolumes.Text = StringTable.GetString("RBTN_INCLUDE_VOLUME");
			this.rb_IgnoreVolumes.Text = StringTable.GetString("RBTN_IGNORE_VOLUME");
		}  // End LoadStrings

		/// <summary>
		/// Returns true only when the dialog closes with OK, and false on Cancel or when any
		/// exception is caught below.
		/// </summary>
		internal bool RecomendRelatedVolumes(List<Volume> lRelatedVolumes, List<string> lAllVolTags)
		{
			this.Text = StringTable.GetString("TITLE_VOLUMES_WITH_LIKE_TAGS");
			m_rtbInfoWindow.Clear();
			m_rtbInfoWindow.AppendText(StringTable.GetString("MSG_VOLUMES_WITH_LIKE_TAGS"));
			bool buttonClicked = false;

			try
			{
				m_lvSuggestedVolumes.BeginUpdate();
				foreach (Volume vol in lRelatedVolumes)
				{
					VolumeItem item = new VolumeItem(this.m_Connection, vol);
					// Gives each item the full tag list from the caller.
					item.ShowTagProperties(lAllVolTags);
					item.Tag = false;
					m_lvSuggestedVolumes.Items.Add(item);
				}
				if (m_lvSuggestedVolumes.Items.Count > 0)
				{
					// Scrolls to the first item; skipped when no related volumes were given.
					m_lvSuggestedVolumes.Items[0].EnsureVisible();
				}
				m_lvSuggestedVolumes.EndUpdate();
				DialogResult result = DialogResult.Cancel;
				result = this.ShowDialog();


				if (result == DialogResult.Cancel)
				{
					buttonClicked = false;
				}
				else if (result == DialogResult.OK)
				{
					buttonClicked = true;
					//Further expanding the scope of this interface to contain any other volumes (with matching tags
					//or not - that the installer wants to back-up.
					if (rb_IncludeVolumes.Checked)
					{
						// For each suggested item the inner loop selects the first displayed item
						// with the same ID; the break ends only the inner loop.
						foreach (VolumeItem item in m_lvSuggestedVolumes.Items)
							foreach (VolumeItem selVol in m_lvDisplayedVolumes.Items)
								if (item.Volume.ID == selVol.Volume.ID)
								{
									selVol.Selected = true;
									break;
								}
					}
				} //Else - a Result.OK or a result.Cancel - both fine with us.
			
			
			}
			catch (Exception ex)
			{
				// Any failure, including one raised during ShowDialog, is reported and the method
				// returns false. The report reads ParentForm.Text, or the dialog's own title when
				// there is no parent form.
				Result res = new Result("ERR_VOLUME_PROPERTIES");
				VProUtils.ShowErrorMessage(this.Handle,
					(this.ParentForm != null) ? this.ParentForm.Text : this.Text, res, ex.Message,
					VProUtils.MessageFlags.Error);
			}

			return buttonClicked;
		}//End  RecomendRelatedVolumes


		/// <summary>
		/// The dialog's result is ignored, and there is no tag list, so items here get no tag
		/// properties.
		/// </summary>
		internal void ExcludeCsv(List<Volume> lVolsToExclude)
		{
			this.Text = StringTable.GetString("TAG_CLUSTER_SHARED_VOLUMES");
			m_rtbInfoWindow.Clear();
			this.rb_IncludeVolumes.Enabled = false;
			// Unchecking this button raises CheckedChanged, which disables the volume list through
			// setListBoxState.
			this.rb_IncludeVolumes.Checked = false;
			this.rb_IgnoreVolumes.Enabled = false;
			this.rb_IgnoreVolumes.Checked = false;
			this.btnOk.Visible = false;
			this.btnCancel.Text = StringTable.GetString("BUTTON_OK");

			//*DisplayVolumes
			m_lvSuggestedVolumes.BeginUpdate();

			foreach (Volume vol in lVolsToExclude)
			{
				VolumeItem item = new VolumeItem(this.m_Connection, vol);
				item.Tag = false;
				m_lvSuggestedVolumes.Items.Add(item);
			}
			if (m_lvSuggestedVolumes.Items.Count > 0)
			{
				m_lvSuggestedVolumes.Items[0].EnsureVisible();
			}
			m_lvSuggestedVolumes.EndUpdate();

			m_rtbInfoWindow.AppendText(StringTable.GetString("MSG_FOUND_CSV_VOLUME"));
			this.ShowDialog();
		}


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
		#endregion Methods



		#region Event_Handlers
		/// <summary>
		/// Switches between showing the list at full height and hiding it with the list's height
		/// removed, and updates the link text and the arrow icon to match.
		/// </summary>
		private void SetExpandedState(bool bExpanded)
		{
			m_bExpanded = bExpanded;
			if (bExpanded)
			{
				this.m_lvSuggestedVolumes.Visible = true;
				this.Height = this.m_iExpandedHeight;
				this.m_llShowHideVolumes.Text = StringTable.GetString("LINK_HIDE_VOLUMES");
				this.m_llIcon.Image = VPro.GaldaLia.Properties.Resources.uptwistarrows16;
			}
			else
			{
				this.m_lvSuggestedVolumes.Visible = false;
				this.Height = this.m_iCollapsedHeight;
				this.m_llShowHideVolumes.Text = StringTable.GetString("LINK_SHOW_VOLUMES");
				this.m_llIcon.Image = VPro.GaldaLia.Properties.Resources.downtwistarrows16;
			}
			// Recenters the dialog over its parent because changing Height moves the bottom edge
			// only.
			DlgOffsiteSettings.FormCenterParent(this);
		} //End SetExpandedState


		#region EventHandlers
		private void ShowHideVolumes_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			this.SetExpandedState(!m_bExpanded);
		}

		/// <summary>
		/// The icon link has both this Click handler and the shared LinkClicked handler attached.
		/// </summary>
		private void m_llIcon_Click(object sender, EventArgs e)
		{
			this.SetExpandedState(!m_bExpanded);
		}

		private void rb_IncludeVolumes_CheckedChanged(object sender, EventArgs e)
		{
			setListBoxState();
		}

		/// <summary>
		/// The suggested list can be used only while the include choice is checked.
		/// </summary>
		private void setListBoxState()
		{
			if (this.rb_IncludeVolumes.Checked)
			{
				m_lvSuggestedVolumes.Enabled = true;
			}
			else
			{
				m_lvSuggestedVolumes.Enabled = false;
			}

		}

		#endregion EventHandlers

		#endregion Event_Handlers




		#region Windows_Form_Designer
		/// <summary>
		/// Owns the image list created in InitializeComponent and is released in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.imageList = new System.Windows.Forms.ImageList(this.components);
			this.btnOk = new UI.Controls.SymButton();
			this.btnCancel = new UI.Controls.SymButton();
			this.m_colName = new System.Windows.Forms.ColumnHeader();
			this.m_colSize = new System.Windows.Forms.ColumnHeader();
			this.m_colUsedSpace = new System.Windows.Forms.ColumnHeader();
			this.m_lvSuggestedVolumes = new System.Windows.Forms.ListView();
			this.m_rtbInfoWindow = new System.Windows.Forms.TextBox();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.m_llShowHideVolumes = new UI.Controls.MnemonicLinkLabel();
			this.m_llIcon = new System.Windows.Forms.LinkLabel();
			this.rb_IncludeVolumes = new System.Windows.Forms.RadioButton();
			this.rb_IgnoreVolumes = new System.Windows.Forms.RadioButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.btnCancel);
			this.BaseButtonBar.Controls.Add(this.btnOk);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 294);
			this.BaseButtonBar.Size = new System.Drawing.Size(496, 40);
			this.BaseButtonBar.TabIndex = 0;
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.rb_IgnoreVolumes);
			this.ContentArea.Controls.Add(this.rb_IncludeVolumes);
			this.ContentArea.Controls.Add(this.m_llIcon);
			this.ContentArea.Controls.Add(this.m_llShowHideVolumes);
			this.ContentArea.Controls.Add(this.pictureBox1);
			this.ContentArea.Controls.Add(this.m_lvSuggestedVolumes);
			this.ContentArea.Controls.Add(this.m_rtbInfoWindow);
			this.ContentArea.Size = new System.Drawing.Size(496, 294);
			// 
			// imageList
			// 
			this.imageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			this.imageList.ImageSize = new System.Drawing.Size(16, 16);
			this.imageList.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// btnOk
			// 
			this.btnOk.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.btnOk, true);
			this.btnOk.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOk.Location = new System.Drawing.Point(331, 10);
			this.btnOk.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnOk.Name = "btnOk";
			this.btnOk.Size = new System.Drawing.Size(75, 23);
			this.btnOk.TabIndex = 0;
			this.btnOk.Text = "*&OK";
			this.btnOk.UseVisualStyleBackColor = false;
			// 
			// btnCancel
			// 
			this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.btnCancel, true);
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(412, 10);
			this.btnCancel.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "*&Cancel";
			this.btnCancel.UseVisualStyleBackColor = false;
			// 
			// m_colName
			// 
			this.m_colName.Text = "*Drive";
			this.m_colName.Width = 140;
			// 
			// m_colSize
			// 
			this.m_colSize.Text = "*Size";
			this.m_colSize.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			this.m_colSize.Width = 75;
			// 
			// m_colUsedSpace
			// 
			this.m_colUsedSpace.Text = "*Used Space";
			this.m_colUsedSpace.Width = 75;
			// 
			// m_lvSuggestedVolumes
			// 
			this.m_lvSuggestedVolumes.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colName,
            this.m_colSize,
            this.m_colUsedSpace});
			this.m_lvSuggestedVolumes.FullRowSelect = true;
			this.m_lvSuggestedVolumes.GridLines = true;
			this.m_lvSuggestedVolumes.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
			this.m_lvSuggestedVolumes.Location = new System.Drawing.Point(71, 145);
			this.m_lvSuggestedVolumes.MultiSelect = false;
			this.m_lvSuggestedVolumes.Name = "m_lvSuggestedVolumes";
			this.m_lvSuggestedVolumes.Size = new System.Drawing.Size(410, 135);
			this.m_lvSuggestedVolumes.Sorting = System.Windows.Forms.SortOrder.Ascending;
			this.m_lvSuggestedVolumes.TabIndex = 4;
			this.m_lvSuggestedVolumes.UseCompatibleStateImageBehavior = false;
			this.m_lvSuggestedVolumes.View = System.Windows.Forms.View.Details;
			// 
			// m_rtbInfoWindow
			// 
			this.m_rtbInfoWindow.BackColor = System.Drawing.SystemColors.Window;
			this.m_rtbInfoWindow.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.m_rtbInfoWindow.Enabled = false;
			this.m_rtbInfoWindow.Location = new System.Drawing.Point(71, 8);
			this.m_rtbInfoWindow.Multiline = true;
			this.m_rtbInfoWindow.Name = "m_rtbInfoWindow";
			this.m_rtbInfoWindow.ReadOnly = true;
			this.m_rtbInfoWindow.Size = new System.Drawing.Size(410, 53);
			this.m_rtbInfoWindow.TabIndex = 5;
			this.m_rtbInfoWindow.Text = "*Volume Relationship Message";
			// 
			// pictureBox1
			// 
			this.pictureBox1.Image = VPro.GaldaLia.Properties.Resources.status_problem_32;
			this.pictureBox1.Location = new System.Drawing.Point(12, 12);
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.Size = new System.Drawing.Size(32, 32);
			this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pictureBox1.TabIndex = 8;
			this.pictureBox1.TabStop = false;
			// 
			// m_llShowHideVolumes
			// 
			this.m_llShowHideVolumes.AutoSize = true;
			this.m_llShowHideVolumes.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
			this.m_llShowHideVolumes.Location = new System.Drawing.Point(90, 115);
			this.m_llShowHideVolumes.Name = "m_llShowHideVolumes";
			this.m_llShowHideVolumes.Size = new System.Drawing.Size(76, 13);
			this.m_llShowHideVolumes.TabIndex = 3;
			this.m_llShowHideVolumes.TabStop = true;
			this.m_llShowHideVolumes.Text = "*Hide Volumes";
			this.m_llShowHideVolumes.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHideVolumes_LinkClicked);
			// 
			// m_llIcon
			// 
			this.m_llIcon.Cursor = System.Windows.Forms.Cursors.Hand;
			this.m_llIcon.Image = VPro.GaldaLia.Properties.Resources.uptwistarrows16;
			this.m_llIcon.Location = new System.Drawing.Point(68, 115);
			this.m_llIcon.Name = "m_llIcon";
			this.m_llIcon.Size = new System.Drawing.Size(16, 16);
			this.m_llIcon.TabIndex = 2;
			this.m_llIcon.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ShowHideVolumes_LinkClicked);
			this.m_llIcon.Click += new System.EventHandler(this.m_llIcon_Click);
			// 
			// rb_IncludeVolumes
			// 
			this.rb_IncludeVolumes.AutoSize = true;
			this.rb_IncludeVolumes.Checked = true;
			this.rb_IncludeVolumes.Location = new System.Drawing.Point(71, 66);
			this.rb_IncludeVolumes.Name = "rb_IncludeVolumes";
			this.rb_IncludeVolumes.Size = new System.Drawing.Size(182, 17);
			this.rb_IncludeVolumes.TabIndex = 0;
			this.rb_IncludeVolumes.TabStop = true;
			this.rb_IncludeVolumes.Text = "*Include Recommended Volumes";
			this.rb_IncludeVolumes.UseVisualStyleBackColor = true;
			this.rb_IncludeVolumes.CheckedChanged += new System.EventHandler(this.rb_IncludeVolumes_CheckedChanged);
			// 
			// rb_IgnoreVolumes
			// 
			this.rb_IgnoreVolumes.AutoSize = true;
			this.rb_IgnoreVolumes.Location = new System.Drawing.Point(71, 89);
			this.rb_IgnoreVolumes.Name = "rb_IgnoreVolumes";
			this.rb_IgnoreVolumes.Size = new System.Drawing.Size(177, 17);
			this.rb_IgnoreVolumes.TabIndex = 1;
			this.rb_IgnoreVolumes.Text = "*Ignore Recommended Volumes";
			this.rb_IgnoreVolumes.UseVisualStyleBackColor = true;
			// 
			// DlgVolumeRelationshipMsg
			// 
			this.AcceptButton = this.btnOk;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(496, 334);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgVolumeRelationshipMsg";
			this.Text = "*DlgVolumeRelationshipMsg";
			this.Load += new System.EventHandler(this.DlgVolumeRelationshipMsg_Load);
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ContentArea.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.ResumeLayout(false);

		} // End InitializeComponent

		#endregion Windows_Form_Designer

	} //*** End Class ***
}
