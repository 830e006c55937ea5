using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Owner-drawn list box. Each item's text can follow an icon from ImageList at the same index,
	/// drawn in system colours or, with OutlookStyle, as gradient buttons.
	/// </summary>
	public class UCtlIconList : System.Windows.Forms.ListBox
	{
        private ImageList m_ImageList = null; // we do not reference this directly

        private bool m_OutlookStyle = false;

        private Pen outlinePen;
        private LinearGradientBrush brush;
        private LinearGradientBrush selBrush;

        private int textTopOffset = -1; // -1 is the mark that we have not yet calculated the height of the string
        private int imageTopOffset = 1;

		private System.ComponentModel.IContainer components = null;
        public UCtlIconList()
        {
            InitializeComponent();
            this.DoubleBuffered = true;
            // OwnerDrawFixed gives every item the same ItemHeight, which the cached offsets and
            // the gradient brushes rely on.
            DrawMode = DrawMode.OwnerDrawFixed;
            DrawItem += new DrawItemEventHandler(this_DrawItem);
        }

        [
        Description("ImageList to be used for icons with the text in the list"),
        Category("UCtlIconList")
        ]
        public ImageList ImageList
        {
            get { return m_ImageList; }
            set { m_ImageList = value; }
        }

        [
        Description("Draw the list with outlook style buttons"),
        Category("UCtlIconList")
        ]
        public bool OutlookStyle
        {
            get { return m_OutlookStyle; }
            // Refresh repaints at once so the new style shows without waiting for another
            // invalidation.
            set { m_OutlookStyle = value; Refresh(); }
        }

        void this_DrawItem(object sender, DrawItemEventArgs e)
        {
            int myBorderWidth = 1;

            // an empty list still raises DrawItem with no item to draw
            if (e.Index < 0)
                return;

            // calculate the vertical offset of the text in the middle of the control.  This only runs once
            if (textTopOffset == -1)
            {
                // Offsets are worked out on the first drawn item and then kept, so Font,
                // ItemHeight and ImageList should be set before the list first paints. For
                // example, ItemHeight 16 and a text height of 13 give (16 - 13) / 2 = 1.
                SizeF s = e.Graphics.MeasureString("Wj", Font); // Wj is a string with 2 letters with descenders and ascenders
                int height = (int)s.Height;

                textTopOffset = (ItemHeight - height) / 2; // this is the offset to draw the text in the middle of the list box

                if (textTopOffset < 1)
                    textTopOffset = 1;

                // With ItemHeight 20 and 16-pixel images, imageTopOffset is (20 - 16) / 2 + 1 = 3.
                // Both offsets are held at 1 or more, so content never starts on the item's top
                // edge.
                if (ImageList != null)
                {
                    // this is the offset to draw the images in the middle of the list box
                    imageTopOffset = (ItemHeight - ImageList.ImageSize.Height) / 2 + 1;
                    if (imageTopOffset < 1)
                        imageTopOffset = 1;
                }
            }

            Rectangle r;
            int left;

            if (OutlookStyle)
            {
                if (brush == null)
                {
                    // The brush rectangle starts at y 0 and is one item high, and a gradient brush
                    // tiles outside its rectangle. Every item's Top is a multiple of ItemHeight,
                    // so each one gets the full gradient; with ItemHeight 20, the item at Top 40
                    // starts a fresh band. The brushes are built once, from the ItemHeight at the
                    // first styled draw.
                    brush = new LinearGradientBrush(new Rectangle(0, 0, 6000, ItemHeight),
                    Color.FromArgb(206, 227, 255), Color.FromArgb(123, 166, 222), LinearGradientMode.Vertical);

                    selBrush = new LinearGradientBrush(new Rectangle(0, 0, 6000, ItemHeight),
                    Color.FromArgb(255, 231, 148), Color.FromArgb(239, 150, 24), LinearGradientMode.Vertical);

                    outlinePen = new Pen(Color.FromArgb(0, 45, 148));
                }

                r = new Rectangle(e.Bounds.Left, e.Bounds.Top, 
                    e.Bounds.Width - 1, e.Bounds.Height);
                // The width ends up two less than the bounds; DrawRectangle covers Width + 1
                // pixels, so the right outline edge falls inside the item.
                r.Width -= 1;

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.FillRectangle(selBrush, e.Bounds);

                    // draw dotted line around text if list has focus
                    if (Focused)
                    {
                        
                        Pen p = new Pen(Color.White, myBorderWidth);
                        p.DashStyle = DashStyle.Dot;
                        p.DashCap = DashCap.Round;
                        Rectangle r2 = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height);
                        r2.Inflate(-2, -2);

                        using (p)
                        {
                            e.Graphics.DrawRectangle(p, r2);
                        }
                    }

                }
                else
                {
                    e.Graphics.FillRectangle(brush, e.Bounds);
                }

                // The outline is drawn after the fill so the fill cannot cover it.
                e.Graphics.DrawRectangle(outlinePen, r);

                /* Give a little pad to the left */
                left = 10;

                if (ImageList != null && ImageList.Images.Count > e.Index)
                {
                    e.Graphics.DrawImage(
                            ImageList.Images[e.Index],
                            left,
                            e.Bounds.Top + imageTopOffset);

                    // Text starts 3 pixels past the image; with 16-pixel images it starts at 10 +
                    // 16 + 3 = 29. Items with no image at their index keep their text at 10.
                    left = left + ImageList.ImageSize.Width + 3;
                }

                // Items must be strings; any other item type fails this cast while painting.
                e.Graphics.DrawString(
                          (string)Items[e.Index],
                          Font,
                          Brushes.Black,
                          left,
                          e.Bounds.Top + textTopOffset);

                return;
            }
            else
            {
                // use the default for things that are not OutlookStyle
                int left2;
                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.FillRectangle(SystemBrushes.Highlight, e.Bounds);

                    // draw dotted line around text if list has focus
                    if (Focused)
                    {
                        
                        Pen p = new Pen(Color.White, myBorderWidth);
                        p.DashStyle = DashStyle.Dot;
                        p.DashCap = DashCap.Round;
                        Rectangle r2 = new Rectangle(e.Bounds.Left, e.Bounds.Top, e.Bounds.Width - 1, e.Bounds.Height);
                        r2.Inflate(-2, -2);

                        using (p)
                        {
                            e.Graphics.DrawRectangle(p, r2);
                        }
                    }
                }
                else
                {
                    e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                }

                /* Give a little pad to the left */
                left2 = 10;

                if (ImageList != null && ImageList.Images.Count > e.Index)
                {
                    e.Graphics.DrawImage(
                        ImageList.Images[e.Index],
                        left2,
                        e.Bounds.Top + imageTopOffset);

                    left2 = left2 + ImageList.ImageSize.Width + 3;
                }

                if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    e.Graphics.DrawString(
                        (string)Items[e.Index],
                        this.Font,
                        SystemBrushes.HighlightText,
                        left2,
                        e.Bounds.Top + textTopOffset);
                }
                else
                {
                    e.Graphics.DrawString(
                        (string)Items[e.Index],
                        Font,
                        SystemBrushes.WindowText,
                        left2,
                        e.Bounds.Top + textTopOffset);
                }

            }
        }

        // WM_ERASEBACKGROUND is not sent so we have to override OnPaintBackground also
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // Every item fills its whole bounds, so the background erase is skipped to avoid a
            // flicker between the erase and the item draw.
            return;
        }

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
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
            this.SuspendLayout();
            // 
            // UCtlIconList
            // 
            this.Name = "UCtlIconList";
            this.Size = new System.Drawing.Size(176, 164);
            this.ResumeLayout(false);

        }
		#endregion

    }
}
