/*
 * Shows a volume's capacity, free space and used space as text labels and as a two-colour pie with
 * a stacked shadow underneath. Setting VolumeSize or VolumeFreeSpace updates the long byte counts
 * and short size strings and invalidates the pie panel, whose Paint handler reads the two stored
 * sizes and the four colours. VolumeSize should be set before VolumeFreeSpace, because the
 * used-space labels are computed from whatever size is held when free space is set. The caption
 * labels are localized when the control loads.
 */
using System;
using System.Data;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using UI.Controls;
using VPro.Resources;
using System.Globalization;

namespace VPro.GaldaLia
{
    /// <summary>
    /// Summary description for VolumeAllocationChart.
    /// </summary>
    public partial class UCtrlVolAllocationChart : UserControl
    {
        /// <summary>
        /// Both sizes start at zero; while the size is zero the whole pie is drawn in the used
        /// colour.
        /// </summary>
        private ulong ulVolumeSize;
        private ulong ulVolumeFreeSpace;
        private Color clrUsedSpace = Color.Blue;
        private Color clrFreeSpace = Color.Fuchsia;
        private Color clrUsedSpaceShadow = Color.DarkBlue;
        private Color clrFreeSpaceShadow = Color.Purple;


        #region construction

        public UCtrlVolAllocationChart()
        {    
            InitializeComponent();
        }//VolumeAllocationChart
        #endregion

        #region events
        private void pnlPie_Paint(object sender, PaintEventArgs e)
        {
            int pieRadius = pnlPie.Bounds.Width;
            if (pnlPie.Bounds.Width > pnlPie.Bounds.Height)
            {
                pieRadius = pnlPie.Bounds.Height;
            }

            pieRadius = pieRadius - 4;
            int centerX = pieRadius / 2;
            int leftX = (pnlPie.Width - pieRadius) / 2;
            int topY = (pnlPie.Height - pieRadius) / 2;

            // The pie fills the panel less 2 px of width and 12 px of height; the spare height
            // holds the 10 px shadow stack drawn beneath it.
            Rectangle drawBounds = new Rectangle(0, 0, pnlPie.Bounds.Width - 2, pnlPie.Bounds.Height - 12);

            // Holds free/size, or 0 when the size is zero so there is no division by zero.
            // Example: size 100 and free 25 give 0.25 here and 0.75 in fltFreePercent.
            float fltUsedPercent = ulVolumeSize != 0 ? (float)ulVolumeFreeSpace / (float)ulVolumeSize : 0.0f;
            float fltFreePercent = 1 - fltUsedPercent;

            //the real chart numbers
            float UsedStartAngle = 180.0f;
            float FreeStartAngle = 180.0f;
            // Both slices start at 180 degrees, the left edge. The used-colour slice sweeps
            // clockwise by (1 - free/size) x 360 and the free-colour slice sweeps counterclockwise
            // by free/size x 360, so together they fill the circle. With 25 of 100 free, 270
            // degrees clockwise and 90 degrees counterclockwise both end at 90 degrees, the
            // bottom.
            float UsedDrawnAngle = (fltFreePercent) * 360.0f;
            float FreeDrawnAngle = 0 - (fltUsedPercent) * 360.0f;

            // The brushes are created on each paint and disposed when it ends, so a colour changed
            // through the properties takes effect on the next repaint.
            using (SolidBrush freeBrush = new SolidBrush(clrFreeSpace))
            {
                using (SolidBrush usedBrush = new SolidBrush(clrUsedSpace))
                {
                    using (SolidBrush freeShadowBrush = new SolidBrush(clrFreeSpaceShadow))
                    {
                        using (SolidBrush usedShadowBrush = new SolidBrush(clrUsedSpaceShadow))
                        {
                            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

                            // Draws ten copies offset downward at y = 10 to 1 in the shadow
                            // colours. Going from the deepest copy first lets each higher layer
                            // cover the one below, leaving a 10 px band visible under the main
                            // pie.
                            for (int i = 10; i > 0; i--)
                            {
                                //Draw the shadow
                                e.Graphics.FillPie(usedShadowBrush, 0, i,
                                    (pnlPie.Bounds.Width - 2), (pnlPie.Bounds.Height - 12),
                                    UsedStartAngle, UsedDrawnAngle);
                                e.Graphics.FillPie(freeShadowBrush, 0, i,
                                    (pnlPie.Bounds.Width - 2), (pnlPie.Bounds.Height - 12),
                                    FreeStartAngle, FreeDrawnAngle);
                            }

                            //chart
                            e.Graphics.FillPie(usedBrush, drawBounds, UsedStartAngle, UsedDrawnAngle);
                            // The main pie at y = 0 is drawn last so that it covers every shadow
                            // layer.
                            e.Graphics.FillPie(freeBrush, drawBounds, FreeStartAngle, FreeDrawnAngle);
                        }
                    }
                }
            }
        }//pnlChart_Paint

        /// <summary>
        /// Hides or shows only the pie and the mount-point label; the legend and size labels stay
        /// visible either way.
        /// </summary>
        public void HideChart(bool IsHide)
        {
            if (IsHide)
            {
                pnlPie.Hide();
                lblMountPoint.Hide(); 
            }
            else
            {
                pnlPie.Show();
                lblMountPoint.Show();
            }//if-else
        }
        #endregion

        #region public
        private void VolumeAllocationChart_Load(object sender, EventArgs e)
        {
            // Any failure reading the string table is swallowed, and the captions keep their text
            // from the resource file.
            try
            {
                lblCapacity.Text = StringTable.GetString("LABEL_VAC_CAPACITY");
                lblFree.Text = StringTable.GetString("LABEL_VAC_FREESPACE");
                lblUsed.Text = StringTable.GetString("LABEL_VAC_USEDSPACE");

            }
            catch (Exception)
            {
                //ignore
            }
        }//VolumeAllocationChart_Load

        public ulong VolumeSize
        {
            get { return ulVolumeSize; }
            set
            {
                ulVolumeSize = value;

                // The current format info is cloned because it can be read-only. With zero
                // decimals, "n" gives grouped whole numbers, e.g. 1234567 becomes 1,234,567 under
                // an English culture.
                NumberFormatInfo numFormatInfo = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
                numFormatInfo.NumberDecimalDigits = 0;

                lblCapacityLong.Text = StringTable.Format("LABEL_VAC_BYTES", ulVolumeSize.ToString("n", numFormatInfo));
                lblCapacityShort.Text = UIMainUtils.GetSizeString(ulVolumeSize);

                pnlPie.Invalidate();
            }
        }

        public ulong VolumeFreeSpace
        {
            get { return ulVolumeFreeSpace; }
            set
            {
                ulVolumeFreeSpace = value;

                NumberFormatInfo numFormatInfo = (NumberFormatInfo)NumberFormatInfo.CurrentInfo.Clone();
                numFormatInfo.NumberDecimalDigits = 0;

                lblFreeLong.Text = StringTable.Format("LABEL_VAC_BYTES", ulVolumeFreeSpace.ToString("n", numFormatInfo));
                // Used space is derived from the size stored at this moment; for example, size 500
                // and free 200 give 300.
                lblUsedLong.Text = StringTable.Format("LABEL_VAC_BYTES", (ulVolumeSize - ulVolumeFreeSpace).ToString("n", numFormatInfo));

                lblFreeShort.Text = UIMainUtils.GetSizeString(ulVolumeFreeSpace);
                lblUsedShort.Text = UIMainUtils.GetSizeString(ulVolumeSize - ulVolumeFreeSpace);

                pnlPie.Invalidate();
            }
        }

        public Color UsedSpaceColor
        {
            get { return clrUsedSpace; }
            set
            {
                clrUsedSpace = value;
                // Keeps the legend swatch in the same colour as the pie slice.
                pnlLegendUsed.BackColor = clrUsedSpace;
                pnlPie.Invalidate();
            }
        }

        public Color FreeSpaceColor
        {
            get { return clrFreeSpace; }
            set
            {
                clrFreeSpace = value;
                pnlLegendFree.BackColor = clrFreeSpace;
                pnlPie.Invalidate();
            }
        }

        public Color UsedSpaceShadowColor
        {
            get { return clrUsedSpaceShadow; }
            set
            {
                clrUsedSpaceShadow = value;
                pnlPie.Invalidate();
            }
        }

        public Color FreeSpaceShadowColor
        {
            get { return clrFreeSpaceShadow; }
            set
            {
                clrFreeSpaceShadow = value;
                pnlPie.Invalidate();
            }
        }

        public string MountPoint
        {
            get { return lblMountPoint.Text; }
            set { lblMountPoint.Text = value; }
        }

        private void lblMountPoint_MouseHover(object sender, EventArgs e)
        {
            // The label ends in an ellipsis when its text is too wide, so hovering shows the full
            // mount point as a tooltip.
            m_tooltipDrive.SetToolTip(lblMountPoint, lblMountPoint.Text);
        }
        #endregion
    }
}
