/*
 * Shows a dialog listing the storage locations the caller passes in, lets the user pick one, and
 * opens a DlgOverQuotaRemovePoints dialog for it. The constructor fills the list box from the
 * caller's list and preselects its first entry. The Fix button, a double-click on the list and the
 * Enter key all reach the same handler, which rebuilds the selected item against the stored
 * connection before opening the child dialog. Close ends the dialog with Cancel.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using UI.Forms;

namespace VPro.GaldaLia 
{
	#region class DlgMultipleOverQuota
	public class   DlgMultipleOverQuota : BaseDialog 
	{
		private System.Windows.Forms.Label m_lDescription;
		private UI.Controls.SymButton m_FixButton;
		private UI.Controls.SymButton m_CloseButton;
		private VProConnection		m_Connection			= null;
		private VProAuto.IProtectorAuto 		m_Protector		= null;
		private System.Windows.Forms.ListBox m_lbItems;
		private System.ComponentModel.IContainer components = null;
		private ArrayList					m_alBLItems			= null; //Back locationItems where size > quota
		#region Constructor and Destructor
		public DlgMultipleOverQuota(VProConnection vProConn, ArrayList alBLItems)
		{
			
			InitializeComponent();
			m_Connection			= vProConn;

			// The protector is fetched only when a connection is given; otherwise m_Protector
			// stays null while m_Connection is still stored.
			if (vProConn != null)
			{
				m_Protector			= m_Connection.Protector;
			}
				
			m_alBLItems				= alBLItems;

			// BeginUpdate and EndUpdate stop repainting while every item is added; each element of
			// the list is cast to BackupLocationItem by the foreach.
			this.m_lbItems.BeginUpdate();
				bool	bSelected	= false;
				foreach (BackupLocationItem item in m_alBLItems)
				{
					this.m_lbItems.Items.Add(item);
					// Only the first item added gets selected, so Fix works at once without a
					// click; an empty list leaves nothing selected.
					if (!bSelected)
					{
						this.m_lbItems.SelectedItem		= item;
						bSelected						= true;
					}
				}
			this.m_lbItems.EndUpdate();
		}
		#endregion

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		public override void LocalizeText()
		{
			// A failed string lookup is swallowed; strings set before it keep their new text and
			// the rest keep the starred designer text.
			try
			{
				Text					= Resources.StringTable.GetString("UIM_TITLE_MULT_POINT_STORAGE");
				m_lDescription.Text		= Resources.StringTable.GetString("UIM_MSG_MULT_OVER_THRESH_DESC");
				m_FixButton.Text		= Resources.StringTable.GetString("UIM_BUTTON_FIX");
				m_CloseButton.Text		= Resources.StringTable.GetString("BUTTON_CLOSE");
				
			}
			catch (Exception)
			{}
		}

		#region Button handlers
		private void m_FixButton_Click(object sender, System.EventArgs e)
		{
			this.Cursor								= Cursors.WaitCursor;

			try
			{
				BackupLocationItem	blItem			= m_lbItems.SelectedItem as BackupLocationItem;

				if (blItem == null)
				{
					AlertDialog.Show(this, Resources.StringTable.GetString("UIM_ERR_MUST_SELECT_LOCATION"), 
									 Resources.StringTable.GetString("TITLE_ERROR"),
									 MessageBoxButtons.OK, MessageBoxIcon.Stop);
				}
				else
				{
					// A new item is built from the selected one's location, volume and default
					// flag on this dialog's connection, and its image ranges are loaded before the
					// child dialog gets it; the list entry is left as it was.
					BackupLocationItem	item	= new	BackupLocationItem(this.m_Connection, blItem.Location, blItem.Volume, blItem.Default); 
					item.InitImageRangeItems();
					Form				dlg		= new	DlgOverQuotaRemovePoints(m_Connection, item);
					dlg.StartPosition				= FormStartPosition.CenterParent;
					dlg.ShowInTaskbar				= false;
					dlg.ShowDialog(this);
				}
			}
			catch
			{}
			finally
			{
				// The wait cursor is reset even when the alert, the item build or the child dialog
				// throws, since the empty catch swallows such exceptions.
				this.Cursor							= Cursors.Default;
			}
		}

		private void m_lbItems_DoubleClick(object sender, System.EventArgs e)
		{
			// Double-clicking a row runs the same path as Fix, on whatever row the click left
			// selected.
			m_FixButton_Click(sender, e);
		}

		private void m_CloseButton_Click(object sender, System.EventArgs e)
		{
			DialogResult						= DialogResult.Cancel;
			Close();
		}
		#endregion

		#region Designer generated loader
		private void InitializeComponent()
		{
			this.m_lbItems = new System.Windows.Forms.ListBox();
			this.m_lDescription = new System.Windows.Forms.Label();
			this.m_FixButton = new UI.Controls.SymButton();
			this.m_CloseButton = new UI.Controls.SymButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.m_FixButton);
			this.BaseButtonBar.Controls.Add(this.m_CloseButton);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 156);
			this.BaseButtonBar.Size = new System.Drawing.Size(408, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_lbItems);
			this.ContentArea.Controls.Add(this.m_lDescription);
			this.ContentArea.Size = new System.Drawing.Size(408, 156);
			// 
			// m_lbItems
			// 
			this.m_lbItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lbItems.FormattingEnabled = true;
			this.m_lbItems.Location = new System.Drawing.Point(14, 56);
			this.m_lbItems.Name = "m_lbItems";
			this.m_lbItems.Size = new System.Drawing.Size(385, 82);
			this.m_lbItems.TabIndex = 3;
			this.m_lbItems.DoubleClick += new System.EventHandler(this.m_lbItems_DoubleClick);
			// 
			// m_lDescription
			// 
			this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
			this.m_lDescription.Location = new System.Drawing.Point(14, 14);
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.Size = new System.Drawing.Size(385, 42);
			this.m_lDescription.TabIndex = 2;
			this.m_lDescription.Text = "*Multiple storage locations are over their thresholds. Select which storage locat" +
				"ion to fix.";
			// 
			// m_FixButton
			// 
			this.m_FixButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_FixButton, true);
			this.m_FixButton.Location = new System.Drawing.Point(244, 10);
			this.m_FixButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_FixButton.Name = "m_FixButton";
			this.m_FixButton.Size = new System.Drawing.Size(75, 23);
			this.m_FixButton.TabIndex = 0;
			this.m_FixButton.Text = "*Fix";
			this.m_FixButton.UseVisualStyleBackColor = false;
			this.m_FixButton.Click += new System.EventHandler(this.m_FixButton_Click);
			// 
			// m_CloseButton
			// 
			this.m_CloseButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.m_CloseButton, true);
			this.m_CloseButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.m_CloseButton.Location = new System.Drawing.Point(325, 10);
			this.m_CloseButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.m_CloseButton.Name = "m_CloseButton";
			this.m_CloseButton.Size = new System.Drawing.Size(75, 23);
			this.m_CloseButton.TabIndex = 1;
			this.m_CloseButton.Text = "*Close";
			this.m_CloseButton.UseVisualStyleBackColor = false;
			this.m_CloseButton.Click += new System.EventHandler(this.m_CloseButton_Click);
			// 
			// DlgMultipleOverQuota
			// 
			this.AcceptButton = this.m_FixButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.m_CloseButton;
			this.ClientSize = new System.Drawing.Size(408, 196);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.MinimumSize = new System.Drawing.Size(416, 224);
			this.Name = "DlgMultipleOverQuota";
			this.Text = "MultipleOverQuota";
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ResumeLayout(false);

		}
		#endregion

	}
	#endregion
}
