namespace MIBELIX.ExchangeMailControl
{
    partial class RecoveryDlg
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoveryDlg));
            this.statusLabel = new System.Windows.Forms.Label();
            this.animationPictureBox = new System.Windows.Forms.PictureBox();
            this.locationLabel = new System.Windows.Forms.Label();
            this.restoreThread = new System.ComponentModel.BackgroundWorker();
            this.elapsedTimeLabel = new System.Windows.Forms.Label();
            this.numRestoredLabel = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.BaseButtonBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // okButton
            // 
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            resources.ApplyResources(this.okButton, "okButton");
            // 
            // BaseButtonBar
            // 
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // statusLabel
            // 
            this.statusLabel.AutoEllipsis = true;
            this.statusLabel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Name = "statusLabel";
            // 
            // animationPictureBox
            // 
            this.animationPictureBox.BackColor = System.Drawing.Color.White;
            this.animationPictureBox.Image = global::MIBELIX.UIControl.Properties.Resources.RecoveryAnim;
            resources.ApplyResources(this.animationPictureBox, "animationPictureBox");
            this.animationPictureBox.Name = "animationPictureBox";
            this.animationPictureBox.TabStop = false;
            // 
            // locationLabel
            // 
            this.locationLabel.AutoEllipsis = true;
            this.locationLabel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.locationLabel, "locationLabel");
            this.locationLabel.Name = "locationLabel";
            // 
            // restoreThread
            // 
            this.restoreThread.DoWork += new System.ComponentModel.DoWorkEventHandler(this.OnRestoreThreadDoWork);
            this.restoreThread.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.OnRestoreThreadCompleted);
            // 
            // elapsedTimeLabel
            // 
            this.elapsedTimeLabel.AutoEllipsis = true;
            resources.ApplyResources(this.elapsedTimeLabel, "elapsedTimeLabel");
            this.elapsedTimeLabel.BackColor = System.Drawing.Color.White;
            this.elapsedTimeLabel.Name = "elapsedTimeLabel";
            // 
            // numRestoredLabel
            // 
            this.numRestoredLabel.AutoEllipsis = true;
            resources.ApplyResources(this.numRestoredLabel, "numRestoredLabel");
            this.numRestoredLabel.BackColor = System.Drawing.Color.White;
            this.numRestoredLabel.Name = "numRestoredLabel";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.statusLabel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.locationLabel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.numRestoredLabel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.elapsedTimeLabel, 0, 2);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // RecoveryDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.animationPictureBox);
            this.Name = "RecoveryDlg";
            this.Controls.SetChildIndex(this.ContentArea, 0);
            this.Controls.SetChildIndex(this.animationPictureBox, 0);
            this.Controls.SetChildIndex(this.tableLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.BaseButtonBar, 0);
            this.BaseButtonBar.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.animationPictureBox)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label statusLabel;
        private System.Windows.Forms.PictureBox animationPictureBox;
        private System.Windows.Forms.Label locationLabel;
        private System.ComponentModel.BackgroundWorker restoreThread;
        private System.Windows.Forms.Label elapsedTimeLabel;
        private System.Windows.Forms.Label numRestoredLabel;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;

    }
}
