namespace VPro.DalvoVel
{
	partial class PageHome
	{
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing )
		{
				if ( disposing && components != null )
				{
					components.Dispose();
				}
				base.Dispose( disposing );
		}

		#region Component Designer generated code

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
				this.pnlTblLayout = new System.Windows.Forms.TableLayoutPanel();
				this.paneSchedule1 = new VPro.GaldaLia.PaneSchedule();
				this.paneHistory1 = new VPro.DalvoVel.PaneHistory();
				this.paneShortcuts1 = new VPro.DalvoVel.PaneShortcuts();
				this.pnlTblLayout.SuspendLayout();
				this.SuspendLayout();
				// 
				// pnlTblLayout
				// 
				this.pnlTblLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.pnlTblLayout.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(191)))), ((int)(((byte)(191)))), ((int)(((byte)(191)))));
				this.pnlTblLayout.ColumnCount = 2;
				this.pnlTblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
				this.pnlTblLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
				this.pnlTblLayout.Controls.Add(this.paneSchedule1, 0, 0);
				this.pnlTblLayout.Controls.Add(this.paneHistory1, 0, 1);
				this.pnlTblLayout.Controls.Add(this.paneShortcuts1, 1, 1);
				this.pnlTblLayout.Dock = System.Windows.Forms.DockStyle.Fill;
				this.pnlTblLayout.Location = new System.Drawing.Point(0, 0);
				this.pnlTblLayout.Name = "pnlTblLayout";
				this.pnlTblLayout.Padding = new System.Windows.Forms.Padding(5);
				this.pnlTblLayout.RowCount = 2;
				this.pnlTblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 45F));
				this.pnlTblLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 55F));
				this.pnlTblLayout.Size = new System.Drawing.Size(542, 400);
				this.pnlTblLayout.TabIndex = 0;
				// 
				// paneSchedule1
				// 
				this.paneSchedule1.BackColor = System.Drawing.Color.White;
				this.pnlTblLayout.SetColumnSpan(this.paneSchedule1, 2);
				this.paneSchedule1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.paneSchedule1.HeaderText = "Recovery Point Schedule";
				this.paneSchedule1.Location = new System.Drawing.Point(10, 10);
				this.paneSchedule1.Margin = new System.Windows.Forms.Padding(5);
				this.paneSchedule1.Name = "paneSchedule1";
				this.paneSchedule1.Size = new System.Drawing.Size(522, 165);
				this.paneSchedule1.TabIndex = 0;
				// 
				// paneHistory1
				// 
				this.pnlTblLayout.SetRowSpan(this.paneHistory1, 2);
				this.paneHistory1.BackColor = System.Drawing.Color.White;
				this.paneHistory1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.paneHistory1.HeaderText = "Recovery Point Storage";
				this.paneHistory1.Location = new System.Drawing.Point(10, 185);
				this.paneHistory1.Margin = new System.Windows.Forms.Padding(5);
				this.paneHistory1.Name = "paneHistory1";
				this.paneHistory1.Size = new System.Drawing.Size(256, 205);
				this.paneHistory1.TabIndex = 1;
				// 
				// paneShortcuts1
				// 
				this.paneShortcuts1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
				this.paneShortcuts1.BackColor = System.Drawing.Color.White;
				this.paneShortcuts1.Dock = System.Windows.Forms.DockStyle.Fill;
				this.paneShortcuts1.HeaderText = "HEADER_SHORTCUTS";
				this.paneShortcuts1.Location = new System.Drawing.Point(276, 185);
				this.paneShortcuts1.Margin = new System.Windows.Forms.Padding(5);
				this.paneShortcuts1.Name = "paneShortcuts1";
				this.paneShortcuts1.Size = new System.Drawing.Size(256, 205);
				this.paneShortcuts1.TabIndex = 2;
				// 
				// PageHome
				// 
				this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
				this.ClientSize = new System.Drawing.Size(542, 400);
				this.Controls.Add(this.pnlTblLayout);
				this.Name = "PageHome";
				this.Load += new System.EventHandler(this.PageHome_Load);
				this.VisibleChanged += new System.EventHandler(this.PageHome_VisibleChanged);
				this.pnlTblLayout.ResumeLayout(false);
				this.ResumeLayout(false);

		}

		#endregion

		private System.Windows.Forms.TableLayoutPanel pnlTblLayout;
		private VPro.GaldaLia.PaneSchedule paneSchedule1;
		private VPro.DalvoVel.PaneHistory paneHistory1;
		private VPro.DalvoVel.PaneShortcuts paneShortcuts1;
	}
}
