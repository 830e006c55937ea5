/*
 * Paints and sizes grid cells whose values may be plain strings, LinkLabel or Label controls, or
 * PelvetroProgressObject values, not just text. GetPreferredSize and Paint both choose a branch by
 * the runtime type of the value. LinkLabel is tested before Label because a LinkLabel is also a
 * Label. Anything unrecognised falls through to the base text-box cell. Link values show a hand
 * cursor while hovered. When a link is clicked, its click is posted through BeginInvoke so it runs
 * after the grid has finished handling the cell click.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Collections.Generic;
using System.ComponentModel;

using UI.Themes;

namespace UI.Controls
{
    /// <summary>
    /// This was the simplest solution I could find without breaking the rest of the code.
    /// </summary>
    public class DataGridViewSearchCell : DataGridViewTextBoxCell
    {
        Size preferredSize = Size.Empty;

        public DataGridViewSearchCell():base() { }

        /// <summary>
        /// Only the getter is overridden, so it returns true whatever was assigned. Setting the
        /// property still reaches the base setter but never changes what is reported.
        /// </summary>
        public override bool ReadOnly
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Sizes the cell from the value stored at this row and column, so autosizing follows
        /// whatever object the row holds. Example: a string the base measures at 80x20 gives 90x20,
        /// and a Label whose PreferredSize is 60x15 gives 94 wide with the constraint height.
        /// </summary>
        protected override Size GetPreferredSize(Graphics graphics, DataGridViewCellStyle cellStyle, int rowIndex, Size constraintSize)
        {
            // The value is looked up through DataGridView.Rows using the rowIndex argument rather
            // than read from this cell instance.
            object val = DataGridView.Rows[rowIndex].Cells[ColumnIndex].Value;

            Size preferredSize = Size.Empty;

            if (val is string)
            {
                preferredSize = base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);

                // Add a little bit of room after the cell for aesthetic reasons.
                preferredSize.Width += 10;

            }
            else if (val is LinkLabel)
            {
                // This branch must stay ahead of the Label branch because a LinkLabel is also a
                // Label; swapped, links would get the wider Label padding. The height comes from
                // constraintSize, so an unconstrained request (height 0) yields height 0.
                preferredSize = ((LinkLabel)val).PreferredSize;

                // Add a little bit of room after the cell for aesthetic reasons.
                preferredSize.Width += 10;

                //This is a static Icon/Label cell!
                preferredSize.Height = constraintSize.Height;
            }
            else if(val is Label)
            {
                // 34 equals the 24-pixel shift PaintLabelCell gives the text when an icon is
                // drawn, plus the 10 pixels the other branches add.
                preferredSize = ((Label)val).PreferredSize;

                // Add a little bit of room after the cell for aesthetic reasons.
                preferredSize.Width += 34;

                //This is a static Icon/Label cell!
                preferredSize.Height = constraintSize.Height;
            }
            else
            {
                // Null values, progress values and every other type use the base text-box
                // measurement.
                preferredSize = base.GetPreferredSize(graphics, cellStyle, rowIndex, constraintSize);
            }

            return preferredSize;
        }

        /// <summary>
        /// The hand cursor appears only over a LinkLabel whose LinkArea is non-empty; a LinkLabel
        /// with LinkArea length 0, or any other value, keeps the current cursor. base is still
        /// called afterwards so the grid's own mouse handling runs.
        /// </summary>
        protected override void OnMouseMove(DataGridViewCellMouseEventArgs e)
        {
            if (DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value is LinkLabel)
            {
                if (((LinkLabel)DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value).LinkArea.Length > 0)
                {
                    Cursor.Current = Cursors.Hand;
                }
            }
            base.OnMouseMove(e);
        }

        protected override void OnClick(DataGridViewCellEventArgs e)
        {
            // Only link values react. Their click is queued with BeginInvoke, so it runs on the
            // grid's thread after this event and base.OnClick have returned.
            if (DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value is LinkLabel)
            {
                LinkLabel linkLabel = (LinkLabel)DataGridView.Rows[e.RowIndex].Cells[e.ColumnIndex].Value;
                DataGridView.BeginInvoke(new ExecuteLinkDelegate(ExecuteLink), new object[] { linkLabel });
            }
            base.OnClick(e);
        }

        //
        // We need to be able to paint Links and Labels, not just text.
        //
        protected override void Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, 
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText, 
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            // The painter is chosen by the runtime type of value, again with LinkLabel ahead of
            // Label. Strings and unrecognised values are drawn as ordinary text by the base cell.
            if (value is string)
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
            else if (value is LinkLabel)
            {
                LinkLabel lnkLabel = (LinkLabel)value;
                this.PaintLinkLabelCell(graphics, clipBounds, cellBounds, rowIndex, cellState, lnkLabel, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
            else if (value is Label)
            {
                Label lbl = (Label)value;
                PaintLabelCell(graphics, clipBounds, cellBounds, rowIndex, cellState, lbl, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
            else if (value is PelvetroProgressObject)
            {
                PelvetroProgressObject progressObj = (PelvetroProgressObject)value;
                PaintProgressCell(graphics, clipBounds, cellBounds, rowIndex, cellState, progressObj, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
            else
            {
                base.Paint(graphics, clipBounds, cellBounds, rowIndex, cellState, value, formattedValue, errorText, cellStyle, advancedBorderStyle, paintParts);
            }
            
        }

        /// <summary>
        /// Draws a LinkLabel by hand instead of calling base painting. The background and border
        /// follow paintParts, while the icon and text are drawn on every call.
        /// </summary>
        private void PaintLinkLabelCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,  
            DataGridViewElementStates cellState, LinkLabel lnkLabel, object formattedValue, string errorText, 
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            int iImageOffset = 0;

            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                // A selected cell uses the system highlight colour instead of cellStyle.BackColor,
                // to pair with the HighlightText foreground chosen below.
                if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    using (SolidBrush cellBackground = new SolidBrush(SystemColors.Highlight))
                    {
                        graphics.FillRectangle(cellBackground, cellBounds);
                    }
                }
                else
                {
                    using (SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor))
                    {
                        graphics.FillRectangle(cellBackground, cellBounds);
                    }
                }
            }

            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // The ImageList image wins when ImageIndex is a valid index; otherwise the label's own
            // Image is used. Either way the 16x16 icon sits 4 pixels in and 3 down, and the text
            // moves 24 pixels right to clear it. With no icon, the text starts at the cell's left
            // edge.
            if (lnkLabel.ImageList != null && lnkLabel.ImageIndex != -1 && lnkLabel.ImageIndex < lnkLabel.ImageList.Images.Count)
            {
                //Draw the status Icon
                Rectangle iconRect = new Rectangle(cellBounds.X + 4, cellBounds.Y + 3, 16, 16);
                graphics.DrawImage(lnkLabel.ImageList.Images[lnkLabel.ImageIndex], iconRect);
                iImageOffset = 24;
            }
            else if (lnkLabel.Image != null)
            {
                //Draw the status Icon
                Rectangle iconRect = new Rectangle(cellBounds.X + 4, cellBounds.Y + 3, 16, 16);
                graphics.DrawImage(lnkLabel.Image, iconRect);
                iImageOffset = 24;
            }

            Font font = null;
            SolidBrush foreBrush = null;

            //
            // We really need the link state, but acquiring it at this
            // point is not entirely possible.
            //
            try
            {
                // Make the text look like a link.  
                if (lnkLabel.LinkArea.Length > 0)
                {
                    // A non-empty LinkArea means the label has a link, so the text is drawn
                    // underlined with a new Font.
                    font = new Font(lnkLabel.Font, FontStyle.Underline);
                }
                else
                {
                    // The font is cloned rather than used directly because the finally block
                    // disposes font, and disposing the label's own Font would affect the label.
                    font = (Font)lnkLabel.Font.Clone();
                }

                // Selected cells draw their text in HighlightText; otherwise links use LinkColor
                // and plain labels use ControlText. The text is drawn at a point, so this call
                // neither wraps nor trims long text to the cell.
                if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    foreBrush = new SolidBrush(SystemColors.HighlightText);
                    graphics.DrawString(lnkLabel.Text, font, foreBrush, cellBounds.X + iImageOffset, cellBounds.Y + 3);
                }
                else
                {
                    if (lnkLabel.LinkArea.Length > 0)
                    {
                        foreBrush = new SolidBrush(lnkLabel.LinkColor);
                    }
                    else
                    {
                        foreBrush = new SolidBrush(SystemColors.ControlText);
                    }    

                    graphics.DrawString(lnkLabel.Text, font, foreBrush, cellBounds.X + iImageOffset, cellBounds.Y + 3);
                }
            }
            finally
            {
                // The brush and font are created inside the try, so they are released here even if
                // DrawString throws.
                if (foreBrush != null)
                {
                    foreBrush.Dispose();
                }

                if (font != null)
                {
                    font.Dispose();
                }
            }
        }

        /// <summary>
        /// Uses the same layout as PaintLinkLabelCell but without link styling: there is no
        /// underline, and the text is either ControlText or HighlightText.
        /// </summary>
        private void PaintLabelCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, Label lbl, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            int iImageOffset = 0;

            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                {
                    using (SolidBrush cellBackground = new SolidBrush(SystemColors.Highlight))
                    {
                        graphics.FillRectangle(cellBackground, cellBounds);
                    }
                }
                else
                {
                    using (SolidBrush cellBackground = new SolidBrush(cellStyle.BackColor))
                    {
                        graphics.FillRectangle(cellBackground, cellBounds);
                    }
                }
            }

            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            if (lbl.ImageList != null && lbl.ImageIndex != -1 && lbl.ImageIndex < lbl.ImageList.Images.Count)
            {
                //Draw the status Icon
                Rectangle iconRect = new Rectangle(cellBounds.X + 4, cellBounds.Y + 3, 16, 16);
                graphics.DrawImage(lbl.ImageList.Images[lbl.ImageIndex], iconRect);
                iImageOffset = 24;
            }
            else if (lbl.Image != null)
            {
                //Draw the status Icon
                Rectangle iconRect = new Rectangle(cellBounds.X + 4, cellBounds.Y + 3, 16, 16);
                graphics.DrawImage(lbl.Image, iconRect);
                iImageOffset = 24;
            }

            // Cloned so the using block can dispose its copy without touching the label's Font.
            using (Font font = (Font)lbl.Font.Clone())
            {
                SolidBrush foreBrush = null;

                try
                {

                    if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
                    {
                        foreBrush = new SolidBrush(SystemColors.HighlightText);
                        graphics.DrawString(lbl.Text, font, foreBrush, cellBounds.X + iImageOffset, cellBounds.Y + 3);
                    }
                    else
                    {
                        foreBrush = new SolidBrush(SystemColors.ControlText);
                        graphics.DrawString(lbl.Text, font, foreBrush, cellBounds.X + iImageOffset, cellBounds.Y + 3);
                    }
                }
                finally
                {
                    if (foreBrush != null)
                    {
                        foreBrush.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// Draws a segmented progress bar with a 35-pixel percentage column on its right, after
        /// first covering the whole cell with the background colour. Example: a 100x22 cell at
        /// (0,0) shrinks by 4 and 3 pixels per side to borders (4,3,92,16). That gives a bar of
        /// (4,3,57,16) and a percentage area of (61,3,35,16).
        /// </summary>
        private void PaintProgressCell(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex,
            DataGridViewElementStates cellState, PelvetroProgressObject progressObj, object formattedValue, string errorText,
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts)
        {
            Color progressStart = Color.FromArgb(46, 211, 49);
            Color progressEnd = Color.FromArgb(171, 237, 172);
            int PROGRESS_BORDER_WIDTH = 2;
            Color PROGRESS_BORDER_COLOR = Color.White;
            int PERCENT_INFO_WIDTH = 35;

            //Calculate the back color,  we have to do this because we are
            //going to fill the whole rect with it to hide the default dgv progress bar
            Color bgColor = Color.Empty;
            if ((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected)
            {
                bgColor = SystemColors.Highlight;
            }
            else
            {
                bgColor = cellStyle.BackColor;
            }

            //Erase backcolor
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background)
            {
                using (SolidBrush cellBackground = new SolidBrush(bgColor))
                {
                    graphics.FillRectangle(cellBackground, cellBounds);
                }
            }

            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border)
            {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // This is the fraction of the range that is filled: Value 50 with Minimum 0 and
            // Maximum 100 gives 0.5. The float casts make it a floating-point division.
            float valueAsPercent = (float)(progressObj.Value - progressObj.Minimum) / (float)(progressObj.Maximum - progressObj.Minimum);

            Rectangle borders = Rectangle.Inflate(cellBounds, -4, -3);
            Rectangle progressRect = new Rectangle(borders.X, borders.Y, borders.Width - PERCENT_INFO_WIDTH, borders.Height);
            Rectangle percentInfoRect = new Rectangle(borders.X + borders.Width - PERCENT_INFO_WIDTH, borders.Y, PERCENT_INFO_WIDTH, borders.Height);

            //Paint the percent text 
            using (SolidBrush foreBrush = new SolidBrush((cellState & DataGridViewElementStates.Selected) == DataGridViewElementStates.Selected ?
                SystemColors.HighlightText : SystemColors.ControlText))
            {
                StringFormat sf = new StringFormat();
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Center;
                // The text shows Value itself followed by a percent sign; for a 0 to 100 range
                // this matches the filled fraction.
                string str = string.Format("{0}%", progressObj.Value);

                graphics.DrawString(str, UI.Themes.Enterprise.DataGridView.Font, foreBrush, percentInfoRect, sf);
            }

            //Draw progress percentage
            if (borders.Width < PERCENT_INFO_WIDTH)
                return;

            // A cell whose inner width is under 35 pixels has already returned just above, with
            // only the percentage text drawn. The fill area is progressRect shrunk by 3 pixels per
            // side, while progressMax keeps the full width for the block lines.
            Rectangle progressLoc = Rectangle.Inflate(progressRect, -3, -3);
            Rectangle progressMax = progressLoc;

            //Build a clear white background for the border
            using (SolidBrush background = new SolidBrush(Color.White))
            {
                // A white fill 1 pixel inside progressRect forms the empty track, and the outline
                // drawn last covers its edge.
                graphics.FillRectangle(background, Rectangle.Inflate(progressRect, -1, -1));
            }

            // Block lines are computed from the full-width rectangle before progressLoc is
            // narrowed, so the dividers span the empty part of the track too.
            List<int> blockLines = GetBlockLines(progressMax);
            // The width is truncated to whole pixels: 51 * 0.5 = 25.5 gives 25. A width of zero
            // skips the gradient fill, since a LinearGradientBrush cannot be built over an empty
            // rectangle.
            progressLoc.Width = (int)(progressLoc.Width * valueAsPercent);

            if (progressLoc.Width > 0)
            {
                using (LinearGradientBrush empty = new LinearGradientBrush(progressLoc, progressEnd, progressStart, LinearGradientMode.Vertical))
                {
                    // The bell shape with focus 0.5 blends from the light colour at the top and
                    // bottom edges to the stronger green in the middle.
                    empty.SetSigmaBellShape(0.5f, 1.0f);
                    graphics.FillRectangle(empty, progressLoc);
                }
            }

            using (Pen borderPen = new Pen(PROGRESS_BORDER_COLOR, PROGRESS_BORDER_WIDTH))
            {
                // White 2-pixel dividers are drawn over filled and empty parts alike, cutting the
                // bar into blocks.
                foreach (int blockLine in blockLines)
                {
                    graphics.DrawLine(borderPen, blockLine, progressMax.Top, blockLine, progressMax.Bottom);
                }
            }

            //Draw outline
            PaintOutline(graphics, progressRect);
        }

        /// <summary>
        /// Traces an eight-point outline around progressRect with the corners cut by 2 to 3 pixels,
        /// in a grey 1.5-pixel antialiased pen. For example, the top-left corner runs from (X, Y+2)
        /// to (X+2, Y).
        /// </summary>
        private void PaintOutline(Graphics g, Rectangle progressRect)
        {
            Point point1 = new Point(progressRect.X, progressRect.Y + 2);
            Point point2 = new Point(progressRect.X + 2, progressRect.Y);
            Point point3 = new Point(progressRect.X + progressRect.Width - 3, progressRect.Y);
            Point point4 = new Point(progressRect.X + progressRect.Width - 1, progressRect.Y + 3);
            Point point5 = new Point(progressRect.X + progressRect.Width - 1, progressRect.Y + progressRect.Height - 3);
            Point point6 = new Point(progressRect.X + progressRect.Width - 3, progressRect.Y + progressRect.Height - 1);
            Point point7 = new Point(progressRect.X + 2, progressRect.Y + progressRect.Height - 1);
            Point point8 = new Point(progressRect.X, progressRect.Y + progressRect.Height - 3);
            Point[] points = new Point[] { point1, point2, point3, point4, point5, point6, point7, point8 };
            byte[] typesArr = new byte[] { 0, 1, 1, 1, 1, 1, 1, 1 };

            // The caller's smoothing mode is saved and restored after drawing, so painting that
            // follows is not switched to antialiasing.
            SmoothingMode savedSmoothing = g.SmoothingMode;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            using (SolidBrush tdsBrush = new SolidBrush(Color.FromArgb(0x68, 0x68, 0x68)))
            using (Pen tdsPen = new Pen(tdsBrush))
            {
                    tdsPen.Width = 1.5f;
                    g.DrawPolygon(tdsPen, points);
                    g.SmoothingMode = savedSmoothing;
            }
        }

        /// <summary>
        /// Returns x positions every 8 pixels (a 6-pixel block plus a 2-pixel divider), starting 7
        /// pixels in and going up to and including the right edge. Example: X 10 and Width 30 give
        /// 17, 25 and 33; 41 passes 40 and stops. A rectangle narrower than 7 pixels yields an
        /// empty list.
        /// </summary>
        private List<int> GetBlockLines(Rectangle progressRect)
        {
            int BLOCK_WIDTH = 6;
            int BLOCK_BORDER_WIDTH = 2;
            int SIZE_OF_SINGLE_BLOCK = BLOCK_WIDTH + BLOCK_BORDER_WIDTH;

            List<int> blockLines = new List<int>();
            int newBlock;

            //build the block lines
            for (newBlock = progressRect.X + BLOCK_WIDTH + 1; newBlock <= (progressRect.X + progressRect.Width); newBlock += SIZE_OF_SINGLE_BLOCK)
            {
                blockLines.Add(newBlock);
            }

            return blockLines;
        }

        //
        // I don't care what you say, this class is broken and it won't link 
        // correctly (requires the linkLabel be a member of a Form).
        //
        private delegate void ExecuteLinkDelegate(LinkLabel linkLabel);
        /// <summary>
        /// PerformClick is an explicit IButtonControl member of LinkLabel, so the cast is needed to
        /// reach it. This method runs through the BeginInvoke posted in OnClick.
        /// </summary>
        private void ExecuteLink(LinkLabel linkLabel)
        {
            //PerformClick doesn't seem to execute without forcing.
            ((IButtonControl)linkLabel).PerformClick();
        }
    } // End of DataGridViewSearchCell
}
