using System.ComponentModel;
using System.Windows.Forms;
using UI.Controls;

namespace VPro.GaldaLia
{
    partial class UCtrlVolAllocationChart
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private IContainer components = null;
        private Panel pnlLegendUsed;
        private Label lblUsed;
        private AutoFitLabel lblUsedLong;
        private AutoFitLabel lblUsedShort;
        private AutoFitLabel lblFreeShort;
        private AutoFitLabel lblFreeLong;
        private Label lblFree;
        private Panel pnlLegendFree;
        private Label lblBarTop;
        private Label lblBarBottom;
        private AutoFitLabel lblCapacityShort;
        private AutoFitLabel lblCapacityLong;
        private Label lblCapacity;
        private AutoFitLabel lblMountPoint;
        private Panel pnlPie;
        private ToolTip m_tooltipDrive;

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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UCtrlVolAllocationChart));
            this.pnlLegendUsed = new System.Windows.Forms.Panel();
            this.lblUsed = new System.Windows.Forms.Label();
            this.lblFree = new System.Windows.Forms.Label();
            this.pnlLegendFree = new System.Windows.Forms.Panel();
            this.lblBarTop = new System.Windows.Forms.Label();
            this.lblBarBottom = new System.Windows.Forms.Label();
            this.lblCapacity = new System.Windows.Forms.Label();
            this.pnlPie = new System.Windows.Forms.Panel();
            this.m_tooltipDrive = new System.Windows.Forms.ToolTip(this.components);
            this.lblMountPoint = new UI.Controls.AutoFitLabel();
            this.lblCapacityShort = new UI.Controls.AutoFitLabel();
            this.lblCapacityLong = new UI.Controls.AutoFitLabel();
            this.lblFreeShort = new UI.Controls.AutoFitLabel();
            this.lblFreeLong = new UI.Controls.AutoFitLabel();
            this.lblUsedShort = new UI.Controls.AutoFitLabel();
            this.lblUsedLong = new UI.Controls.AutoFitLabel();
            this.SuspendLayout();
            // 
            // pnlLegendUsed
            // 
            this.pnlLegendUsed.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pnlLegendUsed, "pnlLegendUsed");
            this.pnlLegendUsed.Name = "pnlLegendUsed";
            // 
            // lblUsed
            // 
            resources.ApplyResources(this.lblUsed, "lblUsed");
            this.lblUsed.Name = "lblUsed";
            // 
            // lblFree
            // 
            resources.ApplyResources(this.lblFree, "lblFree");
            this.lblFree.Name = "lblFree";
            // 
            // pnlLegendFree
            // 
            this.pnlLegendFree.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.pnlLegendFree, "pnlLegendFree");
            this.pnlLegendFree.Name = "pnlLegendFree";
            // 
            // lblBarTop
            // 
            resources.ApplyResources(this.lblBarTop, "lblBarTop");
            this.lblBarTop.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBarTop.Name = "lblBarTop";
            // 
            // lblBarBottom
            // 
            resources.ApplyResources(this.lblBarBottom, "lblBarBottom");
            this.lblBarBottom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBarBottom.Name = "lblBarBottom";
            // 
            // lblCapacity
            // 
            resources.ApplyResources(this.lblCapacity, "lblCapacity");
            this.lblCapacity.Name = "lblCapacity";
            // 
            // pnlPie
            // 
            resources.ApplyResources(this.pnlPie, "pnlPie");
            this.pnlPie.Name = "pnlPie";
            this.pnlPie.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlPie_Paint);
            // 
            // lblMountPoint
            // 
            this.lblMountPoint.AlignStyle = UI.Controls.AutoFitLabel.AlignStyles.Center;
            resources.ApplyResources(this.lblMountPoint, "lblMountPoint");
            this.lblMountPoint.EllipisStyle = UI.Controls.AutoFitLabel.EllipisStyles.End;
            this.lblMountPoint.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblMountPoint.Name = "lblMountPoint";
            this.lblMountPoint.UseMnemonic = false;
            this.lblMountPoint.MouseHover += new System.EventHandler(this.lblMountPoint_MouseHover);
            // 
            // lblCapacityShort
            // 
            this.lblCapacityShort.AlignStyle = UI.Controls.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblCapacityShort, "lblCapacityShort");
            this.lblCapacityShort.EllipisStyle = UI.Controls.AutoFitLabel.EllipisStyles.Path;
            this.lblCapacityShort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCapacityShort.Name = "lblCapacityShort";
            this.lblCapacityShort.UseMnemonic = false;
            // 
            // lblCapacityLong
            // 
            this.lblCapacityLong.AlignStyle = UI.Controls.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblCapacityLong, "lblCapacityLong");
            this.lblCapacityLong.EllipisStyle = UI.Controls.AutoFitLabel.EllipisStyles.End;
            this.lblCapacityLong.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblCapacityLong.Name = "lblCapacityLong";
            this.lblCapacityLong.UseMnemonic = false;
            // 
            // lblFreeShort
            // 
            this.lblFreeShort.AlignStyle = UI.Controls.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblFreeShort, "lblFreeShort");
            this.lblFreeShort.EllipisStyle = UI.Controls.AutoFitLabel.EllipisStyles.Path;
            this.lblFreeShort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFreeShort.Name = "lblFreeShort";
            this.lblFreeShort.UseMnemonic = false;
            // 
            // lblFreeLong
            // 
            this.lblFreeLong.AlignStyle = UI.Controls.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblFreeLong, "lblFreeLong");
            this.lblFreeLong.EllipisStyle = UI.Controls.AutoFitLabel.EllipisStyles.End;
            this.lblFreeLong.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblFreeLong.Name = "lblFreeLong";
            this.lblFreeLong.UseMnemonic = false;
            // 
            // lblUsedShort
            // 
            this.lblUsedShort.AlignStyle = UI.Controls.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblUsedShort, "lblUsedShort");
            this.lblUsedShort.EllipisStyle = UI.Controls.AutoFitLabel.EllipisStyles.Path;
            this.lblUsedShort.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUsedShort.Name = "lblUsedShort";
            this.lblUsedShort.UseMnemonic = false;
            // 
            // lblUsedLong
            // 
            this.lblUsedLong.AlignStyle = UI.Controls.AutoFitLabel.AlignStyles.Right;
            resources.ApplyResources(this.lblUsedLong, "lblUsedLong");
            this.lblUsedLong.EllipisStyle = UI.Controls.AutoFitLabel.EllipisStyles.End;
            this.lblUsedLong.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.lblUsedLong.Name = "lblUsedLong";
            this.lblUsedLong.UseMnemonic = false;
            // 
            // UCtrlVolAllocationChart
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.lblCapacity);
            this.Controls.Add(this.lblFree);
            this.Controls.Add(this.lblUsed);
            this.Controls.Add(this.pnlPie);
            this.Controls.Add(this.lblMountPoint);
            this.Controls.Add(this.lblCapacityShort);
            this.Controls.Add(this.lblCapacityLong);
            this.Controls.Add(this.lblBarBottom);
            this.Controls.Add(this.lblBarTop);
            this.Controls.Add(this.lblFreeShort);
            this.Controls.Add(this.lblFreeLong);
            this.Controls.Add(this.pnlLegendFree);
            this.Controls.Add(this.lblUsedShort);
            this.Controls.Add(this.lblUsedLong);
            this.Controls.Add(this.pnlLegendUsed);
            this.Name = "UCtrlVolAllocationChart";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.VolumeAllocationChart_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
