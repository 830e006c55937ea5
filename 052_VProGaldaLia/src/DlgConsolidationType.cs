/*
 * Asks the user how to remove recovery points in a given range: automatic, manual or delete all.
 * The constructor builds the form, loads localized text and then fills the range label. Callers
 * read the Automatic, Manual and DeleteAll properties after the dialog closes with OK. The three
 * radio buttons share ContentArea, so checking one clears the others, and Automatic starts
 * checked.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;


namespace VPro.GaldaLia
{
	public class DlgConsolidationType : UI.Forms.BaseDialog
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Label m_lRange;
		private System.Windows.Forms.Label m_lManualDescription;
		private System.Windows.Forms.Label m_lAutomaticDescription;
		private System.Windows.Forms.Label m_lHowToConsolidate;
		private System.Windows.Forms.RadioButton m_rbManual;
		private System.Windows.Forms.RadioButton m_rbAutomatic;
		private System.Windows.Forms.Label m_lDescription;
		private UI.Controls.SymButton OKButton;
		private UI.Controls.SymButton MyCancelButton;
		private System.Windows.Forms.RadioButton m_rbDeleteAll;

		public DlgConsolidationType(string sRange)
		{
			InitializeComponent();
			LoadStrings();
			// This runs after LoadStrings and outside its try block, so an exception from this
			// lookup reaches the constructor's caller.
			m_lRange.Text = Resources.StringTable.Format("UIM_MSG_RANGE", sRange);
		}
		public override void LocalizeText()
		{
		}
		void LoadStrings()
		{
			// If any lookup throws, the controls after it keep their designer text.
			try
			{
				Text = Resources.StringTable.GetString("UIM_TITLE_OPTIMIZE");
				m_lDescription.Text = Resources.StringTable.GetString("UIM_MSG_CONSOLIDATION_TYPE_DESC");
				m_lHowToConsolidate.Text = Resources.StringTable.GetString("UIM_MSG_HOW_TO_CONSOLIDATE");
				m_rbAutomatic.Text = Resources.StringTable.GetString("UIM_RB_AUTOMATIC_CONSOLIDATION");
				m_lAutomaticDescription.Text = Resources.StringTable.GetString("UIM_MSG_AUTOMATIC_CONSOLIDATION_DESC");
				m_rbManual.Text = Resources.StringTable.GetString("BUTTON_MANUAL");
				m_lManualDescription.Text = Resources.StringTable.GetString("UIM_MSG_MANUAL_CONSOLIDATION_DESC");
				m_rbDeleteAll.Text = Resources.StringTable.GetString("UIM_RB_DELETE_ALL_CONSOLIDATION");
				OKButton.Text = Resources.StringTable.GetString("BUTTON_OK");
				MyCancelButton.Text = Resources.StringTable.GetString("BUTTON_CANCEL");
			}
			catch
			{
			}
		}
		/// <summary>
		/// Each option property reads its radio button when called, so it still reflects the choice
		/// after the dialog closes, and at most one of the three is true.
		/// </summary>
		public bool Automatic
		{
			get 
			{
				if (!m_rbAutomatic.Checked) return false;
				return true;
			}
		}

		public bool Manual
		{
			get
			{
				if (!m_rbManual.Checked) return false;
				return true;
			}
		}
		public bool DeleteAll
		{
			get
			{
				if (!m_rbDeleteAll.Checked) return false;
				return true;
			}
		}

		/// <summary>
		/// OK is set here because, unlike Cancel, this button has no DialogResult set in the
		/// designer.
		/// </summary>
		private void OKButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.OK;
			Close();
		}

		private void MyCancelButton_Click(object sender, EventArgs e)
		{
			DialogResult = DialogResult.Cancel;
			Close();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// AcceptButton and CancelButton make Enter act as OK and Esc act as Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.m_lRange = new System.Windows.Forms.Label();
			this.m_lManualDescription = new System.Windows.Forms.Label();
			this.m_lAutomaticDescription = new System.Windows.Forms.Label();
			this.m_lHowToConsolidate = new System.Windows.Forms.Label();
			this.m_rbManual = new System.Windows.Forms.RadioButton();
			this.m_rbAutomatic = new System.Windows.Forms.RadioButton();
			this.m_lDescription = new System.Windows.Forms.Label();
			this.OKButton = new UI.Controls.SymButton();
			this.MyCancelButton = new UI.Controls.SymButton();
			this.m_rbDeleteAll = new System.Windows.Forms.RadioButton();
			this.BaseButtonBar.SuspendLayout();
			this.ContentArea.SuspendLayout();
			this.SuspendLayout();
			// 
			// BaseButtonBar
			// 
			this.BaseButtonBar.Controls.Add(this.OKButton);
			this.BaseButtonBar.Controls.Add(this.MyCancelButton);
			this.BaseButtonBar.Location = new System.Drawing.Point(0, 243);
			this.BaseButtonBar.Size = new System.Drawing.Size(400, 40);
			// 
			// ContentArea
			// 
			this.ContentArea.Controls.Add(this.m_rbDeleteAll);
			this.ContentArea.Controls.Add(this.m_lRange);
			this.ContentArea.Controls.Add(this.m_lManualDescription);
			this.ContentArea.Controls.Add(this.m_lAutomaticDescription);
			this.ContentArea.Controls.Add(this.m_lHowToConsolidate);
			this.ContentArea.Controls.Add(this.m_rbManual);
			this.ContentArea.Controls.Add(this.m_rbAutomatic);
			this.ContentArea.Controls.Add(this.m_lDescription);
			this.ContentArea.Size = new System.Drawing.Size(400, 243);
			// 
			// m_lRange
			// 
			this.m_lRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lRange.BackColor = System.Drawing.Color.Transparent;
			this.m_lRange.Location = new System.Drawing.Point(12, 49);
			this.m_lRange.Name = "m_lRange";
			this.m_lRange.Size = new System.Drawing.Size(374, 16);
			this.m_lRange.TabIndex = 1;
			this.m_lRange.Text = "*Range: {0}";
			// 
			// m_lManualDescription
			// 
			this.m_lManualDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lManualDescription.BackColor = System.Drawing.Color.Transparent;
			this.m_lManualDescription.Location = new System.Drawing.Point(36, 189);
			this.m_lManualDescription.Name = "m_lManualDescription";
			this.m_lManualDescription.Size = new System.Drawing.Size(352, 32);
			this.m_lManualDescription.TabIndex = 6;
			this.m_lManualDescription.Text = "*Manually select a range of recovery points to remove.";
			// 
			// m_lAutomaticDescription
			// 
			this.m_lAutomaticDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lAutomaticDescription.BackColor = System.Drawing.Color.Transparent;
			this.m_lAutomaticDescription.Location = new System.Drawing.Point(36, 125);
			this.m_lAutomaticDescription.Name = "m_lAutomaticDescription";
			this.m_lAutomaticDescription.Size = new System.Drawing.Size(352, 32);
			this.m_lAutomaticDescription.TabIndex = 4;
			this.m_lAutomaticDescription.Text = "*Automatically remove all but the first and last recovery points in the set.";
			// 
			// m_lHowToConsolidate
			// 
			this.m_lHowToConsolidate.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lHowToConsolidate.BackColor = System.Drawing.Color.Transparent;
			this.m_lHowToConsolidate.Location = new System.Drawing.Point(12, 69);
			this.m_lHowToConsolidate.Name = "m_lHowToConsolidate";
			this.m_lHowToConsolidate.Size = new System.Drawing.Size(376, 32);
			this.m_lHowToConsolidate.TabIndex = 2;
			this.m_lHowToConsolidate.Text = "*Select your preferred method of removing recovery points:";
			this.m_lHowToConsolidate.TextAlign = System.Drawing.ContentAlignment.BottomLeft;
			// 
			// m_rbManual
			// 
			this.m_rbManual.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_rbManual.BackColor = System.Drawing.Color.Transparent;
			this.m_rbManual.Location = new System.Drawing.Point(21, 165);
			this.m_rbManual.Name = "m_rbManual";
			this.m_rbManual.Size = new System.Drawing.Size(367, 24);
			this.m_rbManual.TabIndex = 5;
			this.m_rbManual.Text = "*Manual";
			this.m_rbManual.UseVisualStyleBackColor = false;
			// 
			// m_rbAutomatic
			// 
			this.m_rbAutomatic.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_rbAutomatic.BackColor = System.Drawing.Color.Transparent;
			this.m_rbAutomatic.Checked = true;
			this.m_rbAutomatic.Location = new System.Drawing.Point(21, 101);
			this.m_rbAutomatic.Name = "m_rbAutomatic";
			this.m_rbAutomatic.Size = new System.Drawing.Size(368, 24);
			this.m_rbAutomatic.TabIndex = 3;
			this.m_rbAutomatic.TabStop = true;
			this.m_rbAutomatic.Text = "*Automatic (recommended)";
			this.m_rbAutomatic.UseVisualStyleBackColor = false;
			// 
			// m_lDescription
			// 
			this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
			this.m_lDescription.Location = new System.Drawing.Point(12, 9);
			this.m_lDescription.Name = "m_lDescription";
			this.m_lDescription.Size = new System.Drawing.Size(374, 40);
			this.m_lDescription.TabIndex = 0;
			this.m_lDescription.Text = "*The selected recovery point set contains multiple points in time that can be removed to reclaim storage space.";
			// 
			// OKButton
			// 
			this.OKButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.OKButton, true);
			this.OKButton.Location = new System.Drawing.Point(238, 10);
			this.OKButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(75, 23);
			this.OKButton.TabIndex = 0;
			this.OKButton.Text = "*OK";
			this.OKButton.UseVisualStyleBackColor = false;
			this.OKButton.Click += new System.EventHandler(this.OKButton_Click);
			// 
			// MyCancelButton
			// 
			this.MyCancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
			this.BaseButtonBar.SetAutoResize508Button(this.MyCancelButton, true);
			this.MyCancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.MyCancelButton.Location = new System.Drawing.Point(319, 10);
			this.MyCancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
			this.MyCancelButton.Name = "MyCancelButton";
			this.MyCancelButton.Size = new System.Drawing.Size(75, 23);
			this.MyCancelButton.TabIndex = 1;
			this.MyCancelButton.Text = "*Cancel";
			this.MyCancelButton.UseVisualStyleBackColor = false;
			this.MyCancelButton.Click += new System.EventHandler(this.MyCancelButton_Click);
			// 
			// m_rbDeleteAll
			// 
			this.m_rbDeleteAll.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
			this.m_rbDeleteAll.BackColor = System.Drawing.Color.Transparent;
			this.m_rbDeleteAll.Location = new System.Drawing.Point(21, 217);
			this.m_rbDeleteAll.Name = "m_rbDeleteAll";
			this.m_rbDeleteAll.Size = new System.Drawing.Size(367, 24);
			this.m_rbDeleteAll.TabIndex = 7;
			this.m_rbDeleteAll.Text = "*Delete all points";
			this.m_rbDeleteAll.UseVisualStyleBackColor = false;
			// 
			// DlgConsolidationType
			// 
			this.AcceptButton = this.OKButton;
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.CancelButton = this.MyCancelButton;
			this.ClientSize = new System.Drawing.Size(400, 283);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DlgConsolidationType";
			this.Text = "*Optimize";
			this.BaseButtonBar.ResumeLayout(false);
			this.ContentArea.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
