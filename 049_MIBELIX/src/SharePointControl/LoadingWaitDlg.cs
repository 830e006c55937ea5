/*
 * Shows a busy icon and a status label while a RestoreTree's view expands, and lets the user
 * cancel that load. The constructor stores the tree and a state callback and starts with the icon
 * and label hidden. When the dialog is first shown, it switches to Current, paints, and expands
 * the tree's first root node. SetCurrentState reports each state to the callback, updates the
 * visuals, and remembers the state so a later Cancel only rewrites the label when loading was in
 * progress. Clicking Cancel sets IsCancelled, closes this dialog, and then closes the tree.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using MIBELIX.UIControl;

namespace MIBELIX.SharePointControl
{
    /// <summary>
    /// Wait dialog shown while the restore tree is loading.
    /// </summary>
    public class LoadingWaitDlg : BaseDialogView
    {
        /// <summary>
        /// Invoked on every SetCurrentState call once assigned; may be null.
        /// </summary>
        private MIBELIX.MIBELIXObjects.StateChangeCallbackDelegate stateChangeCallback;
        Color disabledColor = Color.Gray;
        Color enabledColor = Color.Black;
        /// <summary>
        /// Last state passed to SetCurrentState, read only by the Cancel case.
        /// </summary>
        MIBELIX.MIBELIXObjects.CurrentState previousState;

        private RestoreTree restoreTreeVal;
        /// <summary>
        /// Set only by the cancel click or the IsCancelled setter.
        /// </summary>
        private bool isCancelled = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.PictureBox picLoadingbx;
        private System.Windows.Forms.Label lblStatus;

        public bool IsCancelled
        {
            get
            {
                return isCancelled;
            }
            set
            {
                isCancelled = value;
            }
        }

        public LoadingWaitDlg(MessageObjectProcessor.RecoveryPoint recoveryPoint,        
                                    MIBELIX.MIBELIXObjects.StateChangeCallbackDelegate stateChangeCallback,
                                                                        RestoreTree restoreTree)
        {
            //
            // Required for Windows Form Designer support
            //           
            InitializeComponent();
            // Runs before the callback field is assigned, so this initial NotCurrent state is
            // never reported to the callback.
            SetCurrentState(MIBELIX.MIBELIXObjects.CurrentState.NotCurrent);
            this.stateChangeCallback = stateChangeCallback;
            this.restoreTreeVal = restoreTree;
        }

        protected override void Localize()
        {
            // The icon box is fixed at 16 by 16 pixels, whatever the resources set.
            picLoadingbx.Size = new Size(16, 16);

            // Only Cancel is offered while waiting.
            okButton.Visible = false;

            okButton.Text = MIBELIX.UIControl.Properties.Resources.OKText;
            cancelButton.Text = MIBELIX.UIControl.Properties.Resources.CancelText;

            lblStatus.Text = MIBELIX.UIControl.Properties.Resources.LoadingText;

            this.Text = MIBELIX.UIControl.Properties.Resources.LoadingWaitDlgText;
        }
        
        public void SetCurrentState(MIBELIX.MIBELIXObjects.CurrentState currentState)
        {
            // The callback is notified first, even for states with no visual case.
            if (stateChangeCallback != null)
                stateChangeCallback(currentState);

            switch (currentState)
            {
                case MIBELIX.MIBELIXObjects.CurrentState.NotCurrent:
                    picLoadingbx.Visible = false;
                    lblStatus.Visible = false;
                    picLoadingbx.Image = MIBELIX.UIControl.Properties.Resources.Busy16;
                    lblStatus.ForeColor = disabledColor;
                    break;
                case MIBELIX.MIBELIXObjects.CurrentState.Current:
                    picLoadingbx.Visible = true;
                    lblStatus.Visible = true;
                    picLoadingbx.Image = MIBELIX.UIControl.Properties.Resources.Busy16;
                    lblStatus.ForeColor = enabledColor;
                    break;
                case MIBELIX.MIBELIXObjects.CurrentState.Succeeded:
                    picLoadingbx.Visible = true;
                    lblStatus.Visible = true;
                    picLoadingbx.Image = MIBELIX.UIControl.Properties.Resources.GreenCheck16;
                    lblStatus.ForeColor = enabledColor;
                    break;
                case MIBELIX.MIBELIXObjects.CurrentState.Cancel:
                    // Cancel keeps the current icon, colour and visibility; the text changes only
                    // when loading was under way, so NotCurrent then Cancel leaves the hidden
                    // label untouched.
                    if (previousState == MIBELIX.MIBELIXObjects.CurrentState.Current)
                    {
                        lblStatus.Text = MIBELIX.UIControl.Properties.Resources.Cancelling;
                    }
                    break;
            }

            previousState = currentState;
        }

        private void LoadingWaitDlg_Shown(object sender, EventArgs e)
        {
            try
            {
                SetCurrentState(MIBELIX.MIBELIXObjects.CurrentState.Current);
                // Lets the now visible icon and label paint before the expand call, which runs
                // synchronously in this handler.
                Application.DoEvents();
                // With no root node the index throws, and the empty catch ignores it.
                this.restoreTreeVal.treeView.Nodes[0].Expand();
            }
            catch(Exception)
            { }
        }

        protected override void OnCancelClick(object sender, EventArgs e)
        {
            try
            {
                this.Cursor = Cursors.WaitCursor;
                // Set before closing, so a caller reading IsCancelled after the dialog returns
                // sees true.
                isCancelled = true;
                SetCurrentState(MIBELIX.MIBELIXObjects.CurrentState.Cancel);
                this.Close();
                // The tree is closed after this dialog, in that order.
                this.restoreTreeVal.Close();
            }
            finally
            {
                // The cursor is restored even if either close throws.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if (components != null)
                {
                    components.Dispose();
                }            
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoadingWaitDlg));
            this.picLoadingbx = new System.Windows.Forms.PictureBox();
            this.lblStatus = new System.Windows.Forms.Label();
            this.BaseButtonBar.SuspendLayout();
            this.ContentArea.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadingbx)).BeginInit();
            this.SuspendLayout();
            // 
            // cancelButton
            // 
            BaseButtonBar.SetAutoResize508Button(this.cancelButton, true);
            resources.ApplyResources(this.cancelButton, "cancelButton");
            // 
            // okButton
            // 
            BaseButtonBar.SetAutoResize508Button(this.okButton, true);
            resources.ApplyResources(this.okButton, "okButton");
            // 
            // BaseButtonBar
            // 
            resources.ApplyResources(this.BaseButtonBar, "BaseButtonBar");
            // 
            // ContentArea
            // 
            this.ContentArea.Controls.Add(this.lblStatus);
            this.ContentArea.Controls.Add(this.picLoadingbx);
            resources.ApplyResources(this.ContentArea, "ContentArea");
            // 
            // picLoadingbx
            // 
            resources.ApplyResources(this.picLoadingbx, "picLoadingbx");
            this.picLoadingbx.Name = "picLoadingbx";
            this.picLoadingbx.TabStop = false;
            // 
            // lblStatus
            // 
            resources.ApplyResources(this.lblStatus, "lblStatus");
            this.lblStatus.Name = "lblStatus";
            // 
            // LoadingWaitDlg
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Name = "LoadingWaitDlg";
            this.Shown += new System.EventHandler(this.LoadingWaitDlg_Shown);
            this.BaseButtonBar.ResumeLayout(false);
            this.ContentArea.ResumeLayout(false);
            this.ContentArea.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLoadingbx)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
