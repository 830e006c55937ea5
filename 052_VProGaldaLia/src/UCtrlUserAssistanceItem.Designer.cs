using System.ComponentModel;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
    partial class UCtrlUserAssistanceItem
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private PictureBox helpIconPictureBox;
        private LinkLabel helpHeaderLinkLabel;
        private Label helpDescriptionLabel;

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
            this.helpHeaderLinkLabel = new System.Windows.Forms.LinkLabel();
            this.helpDescriptionLabel = new System.Windows.Forms.Label();
            this.helpIconPictureBox = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize) (this.helpIconPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // helpHeaderLinkLabel
            // 
            this.helpHeaderLinkLabel.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                                                                                     | System.Windows.Forms.AnchorStyles.Right)));
            this.helpHeaderLinkLabel.AutoSize = true;
            this.helpHeaderLinkLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold,
                                                                    System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.helpHeaderLinkLabel.LinkBehavior = System.Windows.Forms.LinkBehavior.HoverUnderline;
            this.helpHeaderLinkLabel.Location = new System.Drawing.Point(43, 9);
            this.helpHeaderLinkLabel.Name = "helpHeaderLinkLabel";
            this.helpHeaderLinkLabel.Size = new System.Drawing.Size(97, 16);
            this.helpHeaderLinkLabel.TabIndex = 1;
            this.helpHeaderLinkLabel.TabStop = true;
            this.helpHeaderLinkLabel.Text = "Help Header";
            this.helpHeaderLinkLabel.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.helpHeaderLinkLabel_PreviewKeyDown);
            this.helpHeaderLinkLabel.Click += new System.EventHandler(this.helpHeaderLinkLabel_Click);
            // 
            // helpDescriptionLabel
            // 
            this.helpDescriptionLabel.Anchor = ((System.Windows.Forms.AnchorStyles) ((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                                                                                        | System.Windows.Forms.AnchorStyles.Left)
                                                                                       | System.Windows.Forms.AnchorStyles.Right)));
            this.helpDescriptionLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular,
                                                                     System.Drawing.GraphicsUnit.Point, ((System.Byte) (0)));
            this.helpDescriptionLabel.Location = new System.Drawing.Point(43, 25);
            this.helpDescriptionLabel.Name = "helpDescriptionLabel";
            this.helpDescriptionLabel.Size = new System.Drawing.Size(198, 56);
            this.helpDescriptionLabel.TabIndex = 2;
            this.helpDescriptionLabel.Text = "Help Description";
            // 
            // helpIconPictureBox
            // 
            this.helpIconPictureBox.Cursor = System.Windows.Forms.Cursors.Hand;
            this.helpIconPictureBox.Location = new System.Drawing.Point(5, 10);
            this.helpIconPictureBox.Name = "helpIconPictureBox";
            this.helpIconPictureBox.Size = new System.Drawing.Size(35, 37);
            this.helpIconPictureBox.TabIndex = 0;
            this.helpIconPictureBox.TabStop = false;
            this.helpIconPictureBox.Click += new System.EventHandler(this.helpIconPictureBox_Click);
            // 
            // UCtrlUserAssistanceItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.helpDescriptionLabel);
            this.Controls.Add(this.helpHeaderLinkLabel);
            this.Controls.Add(this.helpIconPictureBox);
            this.Name = "UCtrlUserAssistanceItem";
            this.Size = new System.Drawing.Size(244, 85);
            ((System.ComponentModel.ISupportInitialize) (this.helpIconPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
