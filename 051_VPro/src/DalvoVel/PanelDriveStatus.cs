using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;


namespace VPro.DalvoVel
{
	/// <summary>
	/// This Control paints a white background with a vertical gradient
	/// toward the back colour of its grandparent in the paint event.
	/// </summary>
    public class PanelDriveStatus : System.Windows.Forms.UserControl
    {
        /// <summary>
        /// Cached brush, rebuilt and the old one disposed only when the grandparent's back colour
        /// changes. The colours are compared by ARGB value.
        /// </summary>
        private LinearGradientBrush gradBrush = null;
        private Color lastColor = Color.White;

		private System.ComponentModel.IContainer components;

        public PanelDriveStatus()
        {
            this.InitializeComponent();
            // Together with the empty OnPaintBackground, OnPaint alone covers the whole control.
            this.DoubleBuffered = true;
        }
        
        
        /// <summary>
        /// override the paint background to prevent it flices
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Paints the full white background, since OnPaintBackground does nothing.
            e.Graphics.FillRectangle(Brushes.White, 0, 0, Bounds.Width, Bounds.Height);
            // With Height 300 the band runs from y=113 for 200 pixels; the part past the bottom
            // edge is clipped. The brush starts one pixel higher, at 112.
            Rectangle rect = new Rectangle(0, 113, Width, Height - 100);
            // The brush is built from the grandparent's back colour when there is a grandparent,
            // otherwise from the last colour used.
            Color target = (Parent != null && Parent.Parent != null) ? Parent.Parent.BackColor : lastColor;
            if (gradBrush == null ||
                (lastColor.ToArgb() != target.ToArgb()))
            {
                if (gradBrush != null) gradBrush.Dispose();
                gradBrush = new LinearGradientBrush(new Rectangle(0, 112, Width, Height - 100),
                                                    Color.White, target,
                                                    LinearGradientMode.Vertical);
                lastColor = target;
            }
            e.Graphics.FillRectangle(gradBrush, rect);
        }
        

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
		
		// Required method for Designer support - do not modify
		// the contents of this method with the code editor.
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
		}
		#endregion
	}


    
}
