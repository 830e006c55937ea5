/*
 * A grid cell that draws a progress bar and can be driven by a BackgroundWorker it owns.
 * ResetAsynchronusProgress(true, doWork) creates the worker and starts it with the cell as its
 * argument. Progress reports set Value and repaint the cell. On completion the cell raises
 * ProgressComplete and drops the worker. Paint draws the bar centred in the cell, with an optional
 * cancel image to its right, and records where that image sits. OnMouseClick tests clicks against
 * that position and, on a hit, drops the worker, recolours the bar and raises CancelProcess. Value
 * must hold a boxed int (0 to 100), because painting and the cancel check cast it directly.
 */
using System;

using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using UI.Properties;
using UI.Themes;

namespace UI.Controls
{
    public class DataGridViewProgressCell : DataGridViewCell
    {
        /// <summary>
        /// Accessibility wrapper: it reports no default action, no description and a child count of
        /// -1.
        /// </summary>
        protected class DataGridViewProgressCellAccessibleObject : DataGridViewCell.DataGridViewCellAccessibleObject
        {
            public DataGridViewProgressCellAccessibleObject(DataGridViewCell owner) : base(owner) { }

            public override string DefaultAction { get { return string.Empty; } }
            public override string Description { get { return string.Empty; } }
            public override void DoDefaultAction() { base.DoDefaultAction(); }
            public override int GetChildCount() { return -1; }
        }

        #region Members

        ////////////////
        //// Privates Variables

        private System.ComponentModel.BackgroundWorker backgroundWorker = null;
        /// <summary>
        /// Backing field for Description; only Clone reads it elsewhere in the cell.
        /// </summary>
        private string description;
        /// <summary>
        /// Hover flag set by OnMouseEnter and OnMouseLeave; when it is true, Paint draws a
        /// highlight ring inside the bar.
        /// </summary>
        private bool mouseOver;

        /// <summary>
        /// Bar height in pixels, taken from the theme. Paint centres a bar of this height
        /// vertically in the cell.
        /// </summary>
        private int controlHeight;
        private bool allowCancelProgress;
        private bool showProgressText;
        private Image cancelButton;
        /// <summary>
        /// Cancel image rectangle relative to the cell's top-left corner. Paint sets it and
        /// PointOverCancelButton reads it; it is updated only on paints where the button is shown.
        /// </summary>
        private Rectangle cancelButtonBounds;
        /// <summary>
        /// When non-empty, this text replaces the "N%" label drawn on the bar.
        /// </summary>
        private string progressBarText = null;
        private Padding padding;

        /// <summary>
        /// Colour used by ControlPaint.DrawBorder around the bar.
        /// </summary>
        private Color boarderColor;
        /// <summary>
        /// Fill colour: the theme's normal colour, switched to the cancelled colour on a cancel
        /// click and switched back by the next ResetAsynchronusProgress.
        /// </summary>
        private Color progressBarColor;
        private Color interiorColorFrom;
        private Color interiorColorTo;
        private Color interiorHiliteColorFrom;
        private Color interiorHiliteColorTo;

        ////////////////
        //// Events

        public event EventHandler CancelProcess;
        /// <summary>
        /// Raised from RunWorkerCompleted just before the worker is dropped.
        /// </summary>
        public event EventHandler ProgressComplete;

        #endregion

        #region Usefull Properties

        public bool AllowCancelProgress {
            get { return allowCancelProgress; }
            set { allowCancelProgress = value; }
        }
        public bool ShowProgressText {
            get { return showProgressText; }
            set { showProgressText = value; }
        }
        /// <summary>
        /// The cancel button is shown and clickable only when cancelling is allowed, a worker is
        /// running and Value is below 100. Once a progress report of 100 arrives, the button
        /// disappears and the bar gets the full cell width.
        /// </summary>
        private bool CancelEnabled {
            get { return allowCancelProgress && (BackgroundWorker != null) && (100 > (int)Value); }
        }
        private Rectangle CancelButtonBounds {
            get { return cancelButtonBounds; }
            set { cancelButtonBounds = value; }
        }
        public BackgroundWorker BackgroundWorker {
            get { return backgroundWorker; }
        }
        private bool IsMouseOver {
            get { return mouseOver; }
        }

        #endregion

        #region Unsupported Properties

        /// <summary>
        /// New rows start at 0% progress.
        /// </summary>
        public override object DefaultNewRowValue
        {
            get { return (int)0; }
        }

        [
        DefaultValue("DataGridViewProgressCell")
        ]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Both type properties report the runtime type of the current Value, which is Int32 for
        /// the values this cell sets. The ValueType setter ignores what it is given.
        /// </summary>
        public override Type FormattedValueType
        {
            get { return this.Value.GetType(); }
        }

        public override Type ValueType
        {
            get { return this.Value.GetType(); }
            set 
            {
                // do nothing
            }
        }

        public string ProgressBarText
        {
            get { return progressBarText; }
            set { progressBarText = value; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Colours, padding, bar height and cancel image are copied from the theme once, here.
        /// Later theme changes reach this cell only through the bar colour reset in
        /// ResetAsynchronusProgress.
        /// </summary>
        public DataGridViewProgressCell() 
            : base()
        {
            padding = Enterprise.DataGridViewProgressCell.Padding;
            boarderColor = Enterprise.DataGridViewProgressCell.ProgressBarBoarderColor;
            progressBarColor = Enterprise.DataGridViewProgressCell.ProgressBarColor;

            interiorColorFrom = Enterprise.DataGridViewProgressCell.InteriorColorFrom;
            interiorColorTo = Enterprise.DataGridViewProgressCell.InteriorColorTo;
            interiorHiliteColorFrom = Enterprise.DataGridViewProgressCell.InteriorHiliteColorFrom;
            interiorHiliteColorTo = Enterprise.DataGridViewProgressCell.InteriorHiliteColorTo;

            controlHeight = Enterprise.DataGridViewProgressCell.ProgressBarHeight;
            mouseOver = false;

            allowCancelProgress = false;
            showProgressText = false;
            // The cancel image's Width and Height set the space reserved and the hit area in
            // Paint.
            cancelButton = Properties.Resources.CancelProgress;
            this.Value = (int)0;
        }

        #endregion

        /// <summary>
        /// Disposing the cell asks the running worker, if any, to cancel and then disposes it.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (backgroundWorker != null) {
                    backgroundWorker.CancelAsync();
                    backgroundWorker.Dispose();
                }
            }
        }

        /// <summary>
        /// Attached to the owning grid's Disposed event while a worker runs, so the worker is
        /// cancelled when the grid goes away even though the cell itself is not disposed.
        /// </summary>
        private void DataGridView_Disposed(object sender, EventArgs e) {
             if (backgroundWorker != null) {
                    backgroundWorker.CancelAsync();
                    backgroundWorker.Dispose();
             }
       }

        /// <summary>
        /// Always drops any current worker first; passing true then starts a new one with this cell
        /// as its argument, running doWork.
        /// </summary>
        public void ResetAsynchronusProgress(bool useAsynchronusProgress, DoWorkEventHandler doWork = null) {

            // Restoring the normal bar colour here undoes the cancelled colour, so a restarted run
            // starts with the usual look.
            this.progressBarColor = Enterprise.DataGridViewProgressCell.ProgressBarColor;

            // Stop any previous asynchronus stuff
            if (backgroundWorker != null) {
                // CancelAsync only sets CancellationPending; the doWork handler must check it for
                // the work to stop.
                backgroundWorker.CancelAsync();
                // Removal works with a new delegate because delegates compare equal by target and
                // method. Detaching the handlers before dropping the reference means a cancelled
                // worker's later completion never raises ProgressComplete.
                backgroundWorker.ProgressChanged -= new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
                backgroundWorker.RunWorkerCompleted -= new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                if (DataGridView != null)
                    this.DataGridView.Disposed -= new EventHandler(DataGridView_Disposed);
                backgroundWorker = null;
            }

            // With false, the method only tears down: RunWorkerCompleted and the cancel click use
            // it that way.
            if (useAsynchronusProgress) {
                // Setup asynchronus processing
                backgroundWorker = new BackgroundWorker();
                // The doWork handler reports progress through ReportProgress; ProgressChanged then
                // runs back on the thread that started the worker, which is where Value is set.
                backgroundWorker.WorkerReportsProgress = true;
                backgroundWorker.WorkerSupportsCancellation = true;
                backgroundWorker.ProgressChanged += new ProgressChangedEventHandler(backgroundWorker_ProgressChanged);
                backgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backgroundWorker_RunWorkerCompleted);
                backgroundWorker.DoWork += doWork;
                // The cell is passed as DoWorkEventArgs.Argument, so doWork can reach the cell,
                // for example its ProgressBarText.
                backgroundWorker.RunWorkerAsync(this);

                // Cancel async call if Dynamic Query View is hidden
                if (this.DataGridView != null)
                    this.DataGridView.Disposed += new EventHandler(DataGridView_Disposed);
            }
        }

        /// <summary>
        /// Runs on normal completion, on a cancel seen by the worker, or on an exception in doWork,
        /// while the handlers are still attached. Subscribers hear of it first, and then the worker
        /// is detached.
        /// </summary>
        void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            // Process done?
            if (ProgressComplete != null) ProgressComplete(this, EventArgs.Empty);
            // Get rid of async object
            ResetAsynchronusProgress(false);
        }

        /// <summary>
        /// The report is ignored while the cell is not in a grid. Otherwise the percentage becomes
        /// the cell's Value, and the cell is repainted; a value of 100 or more also hides the
        /// cancel button.
        /// </summary>
        void backgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e) {
            // Make sure Dynamic Query View is not hidden
            if (this.DataGridView != null) {
                this.Value = e.ProgressPercentage;
                this.DataGridView.InvalidateCell(this);
            }
        }

        /// <summary>
        /// The test uses strict inequalities, so pixels on the rectangle's edge miss. For example,
        /// with bounds X=80 and Width=16, only x from 81 to 95 hits. It always returns false while
        /// the cancel button is not enabled.
        /// </summary>
        private bool PointOverCancelButton(Point pt) {

            bool PointOverCancelButton = false;

            if (CancelEnabled) {
                Rectangle cancelButtonBounds = this.cancelButtonBounds;

                PointOverCancelButton =
                    cancelButtonBounds.X < pt.X &&
                    pt.X < cancelButtonBounds.X + cancelButtonBounds.Width &&
                    cancelButtonBounds.Y < pt.Y &&
                    pt.Y < cancelButtonBounds.Y + cancelButtonBounds.Height;
            }
            return PointOverCancelButton;
        }

        //////////////////////////////////////////////////////////////////////////
        // Paint
        //
        protected override void  Paint(Graphics graphics, Rectangle clipBounds, Rectangle cellBounds, int rowIndex, 
            DataGridViewElementStates cellState, object value, object formattedValue, string errorText, 
            DataGridViewCellStyle cellStyle, DataGridViewAdvancedBorderStyle advancedBorderStyle, DataGridViewPaintParts paintParts) {

            // Position the control
            int top = (cellBounds.Height - controlHeight) / 2;
            // The bar is centred but never closer to the top than padding.Top. For example, a 22
            // px cell with a 14 px bar gives top 4; with padding.Top 5, top becomes 5.
            top = (top > padding.Top) ? top : padding.Top;

            int gap = 3;

            // Horizontal space that is not bar: both paddings, plus the gap and the image width
            // when the button is shown. For example, a 200 px cell with paddings of 4 and a 16 px
            // image leaves a 173 px bar.
            int widthPadding = CancelEnabled ? padding.Right + padding.Left + gap + cancelButton.Width : padding.Right + padding.Left;

            Rectangle progressBarBounds = new Rectangle(cellBounds.X + padding.Left, cellBounds.Y + top, cellBounds.Width - widthPadding, controlHeight);
            // The fill sits 2 px inside the bar's left and top edges and 1 px inside its right and
            // bottom edges, so it clears the border that is drawn later.
            Rectangle progressBarFillBounds = new Rectangle(progressBarBounds.X + 2, progressBarBounds.Y + 2, progressBarBounds.Width - 3, progressBarBounds.Height - 3);

            // Fill The Progress Bar
            int maxFillWidth = progressBarFillBounds.Width;
            // Fill width is the interior width times Value over 100. For example, a 170 px
            // interior at Value 50 gives 85 px. The clamp below keeps values above 100 inside the
            // bar.
            double widthPercentage = progressBarFillBounds.Width / 100.0;
            progressBarFillBounds.Width = (int)(widthPercentage * (int)this.Value);

            if (progressBarFillBounds.Width > maxFillWidth)
                progressBarFillBounds.Width = maxFillWidth;

            // First paint the borders and background of the cell.
            if ((paintParts & DataGridViewPaintParts.Background) == DataGridViewPaintParts.Background) {

                // The selected state picks the selection back colour, so the cell follows row
                // highlighting around the bar.
                SolidBrush cellBackground = new SolidBrush(Selected ? cellStyle.SelectionBackColor : cellStyle.BackColor);
                try {
                    //// The control proper must be cleared of background.
                    // Subtract the rectangles of the control proper from
                    // the painting region.
                    Region cellRegion = new Region(progressBarBounds);
                    // The cancel button's round area is also left unpainted. The ellipse
                    // approximates the image's shape and sits at the same point where the image is
                    // drawn later.
                    if (CancelEnabled) {
                        // Subtract the button proper from the region.
                        Point ptCancelButtonPaint = new Point(progressBarBounds.X + gap + progressBarBounds.Width, progressBarBounds.Y);

                        System.Drawing.Drawing2D.GraphicsPath cbPath = new System.Drawing.Drawing2D.GraphicsPath();
                        Rectangle cbBounds = new Rectangle(ptCancelButtonPaint.X + 1, ptCancelButtonPaint.Y + 1, cancelButton.Width - 3, cancelButton.Height - 1);
                        cbPath.AddEllipse(cbBounds);
                        cellRegion.Union(cbPath);
                    }

                    Region cellBackgroundRegion = new Region(cellBounds);
                    // The cell background is everything except the bar and the button. Those areas
                    // are painted separately, so each pixel is painted once per pass.
                    cellBackgroundRegion.Exclude(cellRegion);

                    graphics.FillRegion(cellBackground, cellBackgroundRegion);
                }
                finally {
                    cellBackground.Dispose();
                }
            }

            if ((paintParts & DataGridViewPaintParts.Border) == DataGridViewPaintParts.Border) {
                PaintBorder(graphics, clipBounds, cellBounds, cellStyle, advancedBorderStyle);
            }

            // With system colours, the unfilled part of the bar takes the cell's plain back
            // colour.
            if (Enterprise.UseSystemColors) {

                SolidBrush backgroundBrush = new SolidBrush(cellStyle.BackColor);
                try {
                    Region bgRegion = new Region(progressBarBounds);
                    bgRegion.Exclude(progressBarFillBounds);

                    graphics.FillRegion(backgroundBrush, bgRegion);
                }
                finally {
                    backgroundBrush.Dispose();
                }
            }
            else {

                // While the mouse is over the cell, the interior shrinks by this inset on every
                // side, and the ring left over gets the highlight gradient. For example, a 173x14
                // bar has a 167x8 interior.
                int HILIGHT_INSET = 3;

                Rectangle progressBarInterior = IsMouseOver ? new Rectangle(
                    progressBarBounds.X + HILIGHT_INSET,
                    progressBarBounds.Y + HILIGHT_INSET,
                    progressBarBounds.Width - (HILIGHT_INSET * 2),
                    progressBarBounds.Height - (HILIGHT_INSET * 2)) : progressBarBounds;

                // If Mouse Over, Fill Hilight Interior
                if (IsMouseOver) {
                        LinearGradientBrush backgroundMouseOverBrush = new LinearGradientBrush(
                        progressBarBounds,
                        interiorHiliteColorFrom,
                        interiorHiliteColorTo,
                        LinearGradientMode.BackwardDiagonal);

                    try {
                        Region bgmRegion = new Region(progressBarBounds);
                        bgmRegion.Exclude(progressBarInterior);

                        graphics.FillRegion(backgroundMouseOverBrush, bgmRegion);
                    }
                    finally {
                        backgroundMouseOverBrush.Dispose();
                    }
                }

                // The normal gradient fills the interior minus the filled part, so the progress
                // fill below is drawn over an unpainted area.
                LinearGradientBrush backgroundBrush = new LinearGradientBrush(
                    progressBarBounds,
                    interiorColorFrom,
                    interiorColorTo,
                    LinearGradientMode.ForwardDiagonal);
                try {

                    Region bgRegion = new Region(progressBarInterior);
                    bgRegion.Exclude(progressBarFillBounds);

                    graphics.FillRegion(backgroundBrush, bgRegion);
                }
                finally {
                    backgroundBrush.Dispose();
                }

            }
            SolidBrush fillColorBrush = new SolidBrush(progressBarColor);
            try {
                graphics.FillRectangle(fillColorBrush, progressBarFillBounds);
            }
            finally {
                fillColorBrush.Dispose();
            }

            // System colours give an inset 3D border; theme colours give a flat border.
            ButtonBorderStyle bs = Enterprise.UseSystemColors ? ButtonBorderStyle.Inset : ButtonBorderStyle.Solid;
            ControlPaint.DrawBorder(graphics, progressBarBounds, this.boarderColor, bs);

            if (CancelEnabled) {
                // This is the same position used when the button area was left out of the
                // background, just right of the bar after the gap.
                Point ptCancelButtonPaint = new Point(progressBarBounds.X + gap + progressBarBounds.Width, progressBarBounds.Y);
                graphics.DrawImage(cancelButton, ptCancelButtonPaint);
            
                // Stored relative to the cell because OnMouseClick receives coordinates relative
                // to the cell, so the two can be compared directly.
                this.CancelButtonBounds = new Rectangle(
                    ptCancelButtonPaint.X - cellBounds.X,
                    ptCancelButtonPaint.Y - cellBounds.Y,
                    cancelButton.Width,
                    cancelButton.Height);
            }

            if (ShowProgressText) {

                // The default label is the integer percentage, such as "42%"; a non-empty
                // ProgressBarText replaces it.
                String strProgressPercentage = string.Format("{0}%", (int)this.Value);
                if (ProgressBarText != null && ProgressBarText.Length > 0)
                    strProgressPercentage = ProgressBarText;

                Font progressFont = Enterprise.DataGridViewProgressCell.ProgressFont;

                SizeF textSize = graphics.MeasureString(strProgressPercentage, progressFont);
                // The text is centred on the bar using its measured size and moved down one pixel.
                PointF textPoint = new PointF(progressBarBounds.X + (progressBarBounds.Width - textSize.Width) / 2.0f, progressBarBounds.Y + 1 + (progressBarBounds.Height - textSize.Height) / 2.0f);
                graphics.DrawString(strProgressPercentage, progressFont, Enterprise.DataGridViewProgressCell.ProgressBrush, textPoint);
            }
        }

        /// <summary>
        /// Only Description and Value are copied to the clone. Cancel and text options, the custom
        /// label and any worker are not copied, so the clone starts from the theme defaults.
        /// </summary>
        public override object Clone()
        {
            return new DataGridViewProgressCell()
                {
                    Description = this.Description,
                    Value = this.Value,
                };
        }

        protected override AccessibleObject CreateAccessibilityInstance() {

            return new DataGridViewProgressCellAccessibleObject(this);
        }
       
        /// <summary>
        /// Hover changes the painting, so the cell is invalidated to redraw with or without the
        /// highlight ring.
        /// </summary>
        protected override void OnMouseEnter(int rowIndex)
        {
            mouseOver = true;
            this.DataGridView.InvalidateCell(this);
        }

        protected override void OnMouseLeave(int rowIndex)
        {
            mouseOver = false;
            this.DataGridView.InvalidateCell(this);
        }

        /// <summary>
        /// e.X and e.Y are relative to the cell, matching the stored cancel button bounds.
        /// </summary>
        protected override void OnMouseClick(DataGridViewCellMouseEventArgs e)
        {
            Point ptCurrentCell = new Point(e.X, e.Y);

            if (PointOverCancelButton(ptCurrentCell)) {
                // Dropping the worker happens first because it resets the bar colour. Setting the
                // cancelled colour after it is what keeps that colour on screen.
                ResetAsynchronusProgress(false);

                this.progressBarColor = Enterprise.DataGridViewProgressCell.ProgressBarCanceledColor;
                if (CancelProcess != null) CancelProcess(this, EventArgs.Empty);
                this.DataGridView.InvalidateCell(this);
            }
        }
    }
}
