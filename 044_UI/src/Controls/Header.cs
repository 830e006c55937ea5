/*
 * Header is a strip docked to the top of its container that shows one title label. Its height
 * comes from the Enterprise theme and its initial text from the string table. Painting fills a
 * one-pixel separator at the bottom and takes the theme's background colour, but only when the
 * theme uses system colours. Each layout of the label reapplies the theme font and centres the
 * label vertically, keeping its horizontal position.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using UI.Resources;


namespace UI.Controls
{
	public class Header : System.Windows.Forms.UserControl
	{
		#region Private Member Variables
		private System.Windows.Forms.Label HeaderTitleLabel;
		private System.ComponentModel.IContainer components;
		#endregion

		#region Constructor
		public Header()
		{
			InitializeComponent();
			this.Height = UI.Themes.Enterprise.ItemDetailsDialog.HeaderHeight;
			this.Dock = DockStyle.Top;
			this.HeaderTitleLabel.Text = UI.Resources.StringTable.GetString("LABEL_NAME_OF_ITEM");
		}
		#endregion

		#region Control Overrides
		[Category("Appearance"),
		Description("Text that is placed in the Title Bar and in the Header.")]
		public string HeaderTitle
		{
			get { return this.HeaderTitleLabel.Text; }
			set { this.HeaderTitleLabel.Text = value; }
		}
		#endregion

		#region Events

		private void DoHeader_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Skips work for an empty clip area, so nothing is drawn when no part needs
			// repainting.
			if(!e.ClipRectangle.IsEmpty && UI.Themes.Enterprise.UseSystemColors)
			{
				this.BackColor = UI.Themes.Enterprise.ItemDetailsDialog.HeaderBackgroundColor;
				Brush separatorBrush = new SolidBrush(UI.Themes.Enterprise.ItemDetailsDialog.HeaderSeparatorColor);
				try
				{
					Rectangle headerBottom = new Rectangle(0, this.Bottom - 1,this.Width, 1);
					e.Graphics.FillRectangle(separatorBrush,headerBottom);
				}
				finally
				{
					// The brush is disposed even if filling throws.
					separatorBrush.Dispose();
				}
			}
		}

		private void DoHeaderTitle_Layout(object sender, System.Windows.Forms.LayoutEventArgs e)
		{
			this.HeaderTitleLabel.Font = UI.Themes.Enterprise.ItemDetailsDialog.HeaderTitleFont;
			// Vertical centring: with a height of 26 and a label of 16, y becomes 5.
			this.HeaderTitleLabel.Location = new System.Drawing.Point(this.HeaderTitleLabel.Location.X, (this.Height - this.HeaderTitleLabel.Height)/2);
		}

		#endregion

		#region Component Designer generated code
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

		private void InitializeComponent()
		{
			this.HeaderTitleLabel = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// HeaderTitleLabel
			// 
			this.HeaderTitleLabel.AutoSize = true;
			this.HeaderTitleLabel.Font = new System.Drawing.Font("Arial", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.HeaderTitleLabel.Location = new System.Drawing.Point(4, 5);
			this.HeaderTitleLabel.Name = "HeaderTitleLabel";
			this.HeaderTitleLabel.Size = new System.Drawing.Size(96, 16);
			this.HeaderTitleLabel.TabIndex = 0;
			this.HeaderTitleLabel.Text = "<Name of Item>";
			this.HeaderTitleLabel.Layout += new System.Windows.Forms.LayoutEventHandler(DoHeaderTitle_Layout);
			// 
			// Header
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.White;
			this.Controls.Add(this.HeaderTitleLabel);
			this.Name = "Header";
			this.Size = new System.Drawing.Size(150, 26);
			this.Paint += new System.Windows.Forms.PaintEventHandler(DoHeader_Paint);
			this.ResumeLayout(false);
			this.PerformLayout();

		}




		#endregion
	}
}
