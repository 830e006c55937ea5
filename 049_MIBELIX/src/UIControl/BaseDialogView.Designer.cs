#pragma warning disable 1591

using UI.Controls;

namespace MIBELIX.UIControl
{
    partial class BaseDialogView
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

        protected UI.Controls.SymButton cancelButton;
        protected UI.Controls.SymButton okButton;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cancelButton = new UI.Controls.SymButton();
            this.okButton = new UI.Controls.SymButton();
            this.BaseButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseButtonBar
            // 
            this.BaseButtonBar.Controls.Add(this.okButton);
            this.BaseButtonBar.Controls.Add(this.cancelButton);
            this.BaseButtonBar.Location = new System.Drawing.Point(0, 309);
            this.BaseButtonBar.Size = new System.Drawing.Size(567, 27);
            // 
            // ContentArea
            // 
            this.ContentArea.Size = new System.Drawing.Size(567, 309);
            // 
            // cancelButton
            // 
            this.cancelButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            this.cancelButton.Location = new System.Drawing.Point(489, 3);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(75, 23);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = false;
            this.cancelButton.Click += new System.EventHandler(this.OnCancelButtonClick);
            // 
            // okButton
            // 
            this.okButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            this.okButton.Location = new System.Drawing.Point(409, 3);
            this.okButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 5;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = false;
            this.okButton.Click += new System.EventHandler(this.OnOkButtonClick);
            // 
            // BaseDialogView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(247)))), ((int)(((byte)(247)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(567, 336);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BaseDialogView";
            this.ShowIcon = false;
            this.Text = "Base Dialog View";
            this.Load += new System.EventHandler(this.OnBaseDialogLoad);
            this.BaseButtonBar.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}

#pragma warning restore 1591
