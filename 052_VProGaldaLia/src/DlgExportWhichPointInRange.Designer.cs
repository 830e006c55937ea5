namespace VPro.GaldaLia
{
    partial class DlgExportWhichPointInRange
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_colSelType = new System.Windows.Forms.ColumnHeader();
            this.m_lRange = new System.Windows.Forms.Label();
            this.m_li_Select = new System.Windows.Forms.ListView();
            this.m_colSelDate = new System.Windows.Forms.ColumnHeader();
            this.m_lDescription = new System.Windows.Forms.Label();
            this.OKButton = new UI.Controls.SymButton();
            this.MyCancelButton = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.OKButton);
            this.BaseButtonBar.Controls.Add(this.MyCancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 276);
            this.BaseButtonBar.Size = new System.Drawing.Size(402, 40);
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.m_lRange);
            this.ContentArea.Controls.Add(this.m_li_Select);
            this.ContentArea.Controls.Add(this.m_lDescription);
            this.ContentArea.Size = new System.Drawing.Size(402, 276);
            // 
            // m_colSelType
            // 
            this.m_colSelType.Text = "*Type";
            this.m_colSelType.Width = 150;
            // 
            // m_lRange
            // 
            this.m_lRange.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lRange.AutoSize = true;
            this.m_lRange.BackColor = System.Drawing.Color.Transparent;
            this.m_lRange.Location = new System.Drawing.Point(14, 62);
            this.m_lRange.Name = "m_lRange";
            this.m_lRange.Size = new System.Drawing.Size(63, 13);
            this.m_lRange.TabIndex = 1;
            this.m_lRange.Text = "*Range: {0}";
            // 
            // m_li_Select
            // 
            this.m_li_Select.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_li_Select.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.m_colSelDate,
            this.m_colSelType});
            this.m_li_Select.FullRowSelect = true;
            this.m_li_Select.GridLines = true;
            this.m_li_Select.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.m_li_Select.HideSelection = false;
            this.m_li_Select.Location = new System.Drawing.Point(15, 86);
            this.m_li_Select.MultiSelect = false;
            this.m_li_Select.Name = "m_li_Select";
            this.m_li_Select.Size = new System.Drawing.Size(368, 175);
            this.m_li_Select.TabIndex = 2;
            this.m_li_Select.UseCompatibleStateImageBehavior = false;
            this.m_li_Select.View = System.Windows.Forms.View.Details;
            this.m_li_Select.SelectedIndexChanged += new System.EventHandler(this.m_li_Select_SelectedIndexChanged);
            this.m_li_Select.DoubleClick += new System.EventHandler(this.m_li_Select_DoubleClick);
            // 
            // m_colSelDate
            // 
            this.m_colSelDate.Text = "*Date";
            this.m_colSelDate.Width = 190;
            // 
            // m_lDescription
            // 
            this.m_lDescription.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_lDescription.BackColor = System.Drawing.Color.Transparent;
            this.m_lDescription.Location = new System.Drawing.Point(14, 14);
            this.m_lDescription.Name = "m_lDescription";
            this.m_lDescription.Size = new System.Drawing.Size(374, 48);
            this.m_lDescription.TabIndex = 0;
            this.m_lDescription.Text = "*The selected recovery point set contains multiple points in time that can be cop" +
                "ied. Which recovery point in this range would you like to copy?";
            // 
            // OKButton
            // 
            this.OKButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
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
            this.MyCancelButton.Anchor = System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right;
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
            // DlgExportWhichPointInRange
            // 
            this.AcceptButton = this.OKButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.MyCancelButton;
            this.ClientSize = new System.Drawing.Size(402, 316);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(410, 250);
            this.Name = "DlgExportWhichPointInRange";
            this.Text = "*Copy Recovery Point";
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label m_lRange;
        private System.Windows.Forms.ListView m_li_Select;
        private System.Windows.Forms.ColumnHeader m_colSelDate;
        private System.Windows.Forms.ColumnHeader m_colSelType;
        private System.Windows.Forms.Label m_lDescription;
        private UI.Controls.SymButton OKButton;
        private UI.Controls.SymButton MyCancelButton;
    }
}
