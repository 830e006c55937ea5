/*
 * Draws a centred 128x128 status icon with a large caption below it, chosen by an integer status
 * code. The constructor loads five images in a fixed order that SetStatus indexes by position,
 * then starts in the calculating state. SetStatus stores the image and caption and repaints only
 * when the code changes. OnPaint lays out the image and both captions from the panel size and the
 * measured caption height. The fonts and brush belong to the panel and are released in the
 * finalizer.
 */
using System;
using System.Text;

using System.Windows.Forms;
using System.Drawing;
using VPro.GaldaLia.Properties;

using UI.Controls;

namespace VPro.GaldaLia
{
    public class PanelHomeStatus : Panel
    {
        /// <summary>
        /// These codes are SetStatus arguments, not image indexes. Calculating (4) and unknown (3)
        /// both draw image 3, and ignored (5) draws image 4.
        /// </summary>
        public const int STATUS_PROTECTED = 0;
        public const int STATUS_PARTIALLY_PROTECTED = 1;
        public const int STATUS_NOT_PROTECTED = 2;
        public const int STATUS_UNKNOWN = 3;
        public const int STATUS_CALCULATING = 4;
        public const int STATUS_IGNORED = 5;

        /// <summary>
        /// Starting at -1 makes the constructor's first SetStatus always differ, so statusImage is
        /// set before the first paint.
        /// </summary>
        private int currentStatus = -1;
        /// <summary>
        /// Set to empty in the constructor and not changed in this class, so the small caption line
        /// draws nothing.
        /// </summary>
        private string smallString;
        private string largeString;
        private System.Windows.Forms.ImageList m_statusImageList;
        private System.ComponentModel.IContainer components;
        private System.Drawing.Image statusImage;
        private System.Drawing.SolidBrush fontBrush = new SolidBrush(Color.FromArgb(64 ,64 ,64 ));
        private System.Drawing.Font smallFont = new Font(UI.Themes.Enterprise.FontFamily, 8.5f, FontStyle.Bold);
        private System.Drawing.Font largeFont = new Font(UI.Themes.Enterprise.FontFamily, 20.0f, FontStyle.Bold);

        public PanelHomeStatus()
            : base()
        {
            InitializeComponent();
            LoadGraphics();

            smallString = String.Empty;
            SetStatus(STATUS_CALCULATING);
        }

        ~PanelHomeStatus()
        {
            if (fontBrush != null)
                fontBrush.Dispose();
            if (smallFont != null)
                smallFont.Dispose();
            if (largeFont != null)
                largeFont.Dispose();
        }

        /// <summary>
        /// Repeating the current level does nothing. A level with no case, including
        /// STATUS_NOT_PROTECTED (2), takes the default branch with image 2 and the not-protected
        /// caption.
        /// </summary>
        public void SetStatus(int statusLevel)
        {
            if (statusLevel != currentStatus)
            {
                currentStatus = statusLevel;
                switch (statusLevel)
                {
                    case STATUS_CALCULATING:
                        statusImage = m_statusImageList.Images[3];
                        largeString = Resources.StringTable.GetString("HOME_PAGE_STATUS_CALCULATING");
                        break;
                    case STATUS_UNKNOWN:
                        statusImage = m_statusImageList.Images[3];
                        largeString = "";
                        break;
                    case STATUS_PROTECTED:
                        statusImage = m_statusImageList.Images[0];
                        largeString = Resources.StringTable.GetString("HOME_PAGE_STATUS_PROTECTED");
                        break;
                    case STATUS_PARTIALLY_PROTECTED:
                        statusImage = m_statusImageList.Images[1];
                        largeString = Resources.StringTable.GetString("HOME_PAGE_STATUS_PARTIALLY_PROTECTED");
                        break;
                    case STATUS_IGNORED:
                        statusImage = m_statusImageList.Images[4];
                        largeString = Resources.StringTable.GetString("UIM_IGNORED");
                        break;
                    default:
                        statusImage = m_statusImageList.Images[2];
                        largeString = Resources.StringTable.GetString("HOME_PAGE_STATUS_NOT_PROTECTED");
                        break;
                }

                Refresh();
            }
        }

        /// <summary>
        /// imageTop is first the centred top, then reused. Example: height 255 and a 128 px image
        /// give (255-128)/2 = 63. With a 37 px caption, that becomes (255-(63+100+37))/2 = 27. The
        /// small caption sits at 27+130 and the large one at 27+150. Both are narrowed by the large
        /// caption's centring margin, and it is measured wrapped at width minus 10.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            int imageLeft = (this.Width - m_statusImageList.ImageSize.Width) / 2;
            int imageTop = (this.Height - m_statusImageList.ImageSize.Height) / 2;
            SizeF largeStringSize = e.Graphics.MeasureString(largeString, largeFont, (this.Width - 10));
            int largeStringLeft = (int)(this.Width - largeStringSize.Width) / 2;
            imageTop = (this.Height - (imageTop + 100 + (int)largeStringSize.Height)) / 2;

            Rectangle smallStringRect = new Rectangle(largeStringLeft, imageTop + 130, this.Width - largeStringLeft * 2, 25);
            Rectangle largeStringRect = new Rectangle(largeStringLeft, imageTop + 150, this.Width - largeStringLeft * 2, 100);
            
            e.Graphics.DrawImage(statusImage, imageLeft, imageTop);
            e.Graphics.DrawString(smallString, smallFont, fontBrush, smallStringRect);
            e.Graphics.DrawString(largeString, largeFont, fontBrush, largeStringRect);
        }


     

        /// <summary>
        /// The order fixes the indexes SetStatus uses: 0 good, 1 problem, 2 bad, 3 unknown, 4 no
        /// protection required. Reordering or inserting an image changes which image each status
        /// draws.
        /// </summary>
        private void LoadGraphics()
        {
            m_statusImageList.Images.Add(VPro.GaldaLia.Properties.Resources.status_good_128);
	        m_statusImageList.Images.Add(VPro.GaldaLia.Properties.Resources.status_problem_128);
	        m_statusImageList.Images.Add(VPro.GaldaLia.Properties.Resources.status_bad_128);
            m_statusImageList.Images.Add(VPro.GaldaLia.Properties.Resources.status_unknown_128);
            m_statusImageList.Images.Add(VPro.GaldaLia.Properties.Resources.noprotectionreqd_128);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_statusImageList = new ImageList(this.components);
            this.SuspendLayout();
            // 
            // m_statusImageList
            // 
            this.m_statusImageList.ColorDepth = ColorDepth.Depth32Bit;
            this.m_statusImageList.ImageSize = new System.Drawing.Size(128, 128);
            this.m_statusImageList.TransparentColor = Color.Transparent;
            // 
            // PanelHomeStatus
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
