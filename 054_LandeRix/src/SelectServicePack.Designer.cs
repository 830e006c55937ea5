namespace LandeRix
{
    partial class SelectServicePack
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectServicePack));
            this.cancelBtn = new System.Windows.Forms.Button();
            this.installUpdateBtn = new System.Windows.Forms.Button();
            this.helpBtn = new System.Windows.Forms.Button();
            this.lbl_ReleaseNote = new System.Windows.Forms.Label();
            this.lbl_GALNODEX = new System.Windows.Forms.Label();
            this.lbl_AvailableUpdate = new System.Windows.Forms.Label();
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.panel1 = new System.Windows.Forms.Panel();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelBtn
            // 
            resources.ApplyResources(this.cancelBtn, "cancelBtn");
            this.cancelBtn.Name = "cancelBtn";
            this.cancelBtn.UseVisualStyleBackColor = true;
            this.cancelBtn.Click += new System.EventHandler(this.cancelBtn_Click);
            // 
            // installUpdateBtn
            // 
            resources.ApplyResources(this.installUpdateBtn, "installUpdateBtn");
            this.installUpdateBtn.Name = "installUpdateBtn";
            this.installUpdateBtn.UseVisualStyleBackColor = true;
            this.installUpdateBtn.Click += new System.EventHandler(this.installUpdateBtn_Click);
            // 
            // helpBtn
            // 
            resources.ApplyResources(this.helpBtn, "helpBtn");
            this.helpBtn.Name = "helpBtn";
            this.helpBtn.UseVisualStyleBackColor = true;
            this.helpBtn.Click += new System.EventHandler(this.helpBtn_click);
            // 
            // lbl_ReleaseNote
            // 
            resources.ApplyResources(this.lbl_ReleaseNote, "lbl_ReleaseNote");
            this.lbl_ReleaseNote.Name = "lbl_ReleaseNote";
            // 
            // lbl_GALNODEX
            // 
            resources.ApplyResources(this.lbl_GALNODEX, "lbl_GALNODEX");
            this.lbl_GALNODEX.Name = "lbl_GALNODEX";
            // 
            // lbl_AvailableUpdate
            // 
            resources.ApplyResources(this.lbl_AvailableUpdate, "lbl_AvailableUpdate");
            this.lbl_AvailableUpdate.ForeColor = System.Drawing.Color.Black;
            this.lbl_AvailableUpdate.Name = "lbl_AvailableUpdate";
            // 
            // dataGridView1
            // 
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeColumns = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            this.dataGridView1.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dataGridView1.BackgroundColor = System.Drawing.Color.White;
            this.dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView1.EditMode = System.Windows.Forms.DataGridViewEditMode.EditProgrammatically;
            this.dataGridView1.GridColor = System.Drawing.Color.White;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.MultiSelect = false;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.AutoSizeToAllHeaders;
            this.dataGridView1.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView1.SelectionChanged += new System.EventHandler(this.dataGridView1_SelectionChanged);
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.webBrowser1);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // webBrowser1
            // 
            resources.ApplyResources(this.webBrowser1, "webBrowser1");
            this.webBrowser1.Name = "webBrowser1";
            // 
            // SelectServicePack
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.cancelBtn);
            this.Controls.Add(this.installUpdateBtn);
            this.Controls.Add(this.helpBtn);
            this.Controls.Add(this.lbl_ReleaseNote);
            this.Controls.Add(this.lbl_GALNODEX);
            this.Controls.Add(this.lbl_AvailableUpdate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SelectServicePack";
            this.Load += new System.EventHandler(this.Form1_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Button cancelBtn;
        private System.Windows.Forms.Button installUpdateBtn;
        private System.Windows.Forms.Button helpBtn;
        private System.Windows.Forms.Label lbl_ReleaseNote;
        private System.Windows.Forms.Label lbl_GALNODEX;
        private System.Windows.Forms.Label lbl_AvailableUpdate;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.WebBrowser webBrowser1;
    }
}
