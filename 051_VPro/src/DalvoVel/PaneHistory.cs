/*
 * Shows a 3D pie chart of how one backup location's disk is split into backup data, other used
 * space and free space, with a drop-down menu for switching locations. Setting Connection or
 * calling UpdateHistory only raises a flag. The next Application.Idle pass after Load rebuilds the
 * menu from the connection's BackupLocationItems and selects the entry matching the remembered
 * drive, or else the first one. Selecting an entry stores its drive in sDrive, reads sizes through
 * GetStorageStatistics and has ResetStatisticsChart rebuild the footer, legend and slices.
 * Hovering detaches the slice under the pointer, and clicking a slice runs the access check and
 * quota enforcement for sDrive.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using UI.Controls;
using VPro.GaldaLia;
using System.Collections;
using Nevron.NChart;
using Nevron.GraphicsCore;
using Nevron.Standard;

namespace VPro.DalvoVel
{
    public class PaneHistory : UI.Controls.HomePagePane
    {
        /// <summary>
        /// Supplies the backup location list and is passed to the access and quota checks; it stays
        /// null until the Connection setter runs, and any exception from using it in
        /// BuildBackupLocationsMenu is caught by that method's empty catch.
        /// </summary>
        VProConnection  m_Connection = null;
        /// <summary>
        /// Created once in InitPieChart; ResetStatisticsChart returns early while it is null.
        /// </summary>
        NPieSeries pie=null;
        /// <summary>
        /// Only indices 1, 2 and 3 are read (used space, free space, backup size), so the palette
        /// must hold at least four colours.
        /// </summary>
        Color[] pieColors = UI.Themes.Enterprise.ChartColors.GetAllColors();
        /// <summary>
        /// Index of the slice OnMouseMove last detached, or -1 when none is detached; it matches
        /// the DataPointIndex convention of a hit test.
        /// </summary>
        int m_lastExplodedPieIndex = -1;

        /// <summary>
        /// Both offsets are used by InitPieChart and again by ResetStatisticsChart, so a rebuilt
        /// footer and legend land where the initial ones were.
        /// </summary>
        int FOOTER_LABEL_VERT_POS = 68;
        int LEGEND_VERT_POS = 78;
        /// <summary>
        /// Drive of the selected location, empty until the first selection;
        /// BuildBackupLocationsMenu uses it to reselect the same entry after a rebuild, and the
        /// click handler passes it to quota enforcement.
        /// </summary>
        string sDrive = "";
        /// <summary>
        /// Set by UpdateHistory and consumed by Application_Idle, so several requests made before
        /// the next idle pass cause a single menu rebuild.
        /// </summary>
        bool m_bUpdateHistory = false;

        private System.ComponentModel.IContainer components;
        private Nevron.NChart.NChartControl nChartControlBase;
        private UI.Controls.PelvetroContextMenuStrip contextMenuStrip1;

        public PaneHistory()
        {
            // Must run before InitPieChart, which configures nChartControlBase created here.
            this.InitializeComponent();

            // Don't localize the chart control
            UI.Localization.ControlLocalizer.ExcludeControlFromLocalization(typeof(Nevron.NChart.NChartControl));

            // Initialize the Pie chart
            InitPieChart();
            // The idle hook is attached only on Load, so update requests made earlier wait until
            // the pane has loaded.
            this.Load += new EventHandler(PaneHistory_Load);
            // The strip is empty at this point and gets filled by BuildBackupLocationsMenu.
            this.pelvetroDropDownButton.ContextMenuStrip = this.contextMenuStrip1;
        }

        

        /// <summary>
        /// Write-only; a non-null value schedules a refresh, while null is stored without
        /// scheduling one.
        /// </summary>
        public VProConnection Connection {
            set {
                m_Connection = value;
                if (m_Connection != null) {
                    UpdateHistory();
                }
            }
        }

        private void PaneHistory_Load(object sender, EventArgs e) {
            // After this, each idle pass of the message loop checks the update flag.
            Application.Idle += new EventHandler(Application_Idle);            
        }

        private void Application_Idle(object sender, EventArgs e) {
            // The flag is cleared before the rebuild, so a request raised during the rebuild is
            // still seen on a later idle pass.
            if (m_bUpdateHistory) {
                m_bUpdateHistory = false;
                this.BuildBackupLocationsMenu();                
            }
        }

        /// <summary>
        /// Only records the request; the menu and chart are rebuilt on the UI thread's next idle
        /// pass.
        /// </summary>
        public void UpdateHistory() {
            m_bUpdateHistory = true;
        }
        
        /// <summary>
        /// Rebuilds the location menu, then selects one entry through the click handler so the
        /// chart always shows the new selection or the "not defined" state.
        /// </summary>
        private void BuildBackupLocationsMenu()
        {
            this.Cursor = Cursors.Default;
            try
            {
                // Captured before the rebuild because the selection call below overwrites sDrive.
                string curDrive = this.sDrive;
                this.contextMenuStrip1.Items.Clear();
                ArrayList backupLocationItems = this.m_Connection.BackupLocationItems;
                if (backupLocationItems != null && backupLocationItems.Count > 0)
                {
                    int itemIndex = 0;
                    foreach (BackupLocationItem blItem in backupLocationItems)
                    {
                        // Don't add CD volumes to this list.
                        if (blItem.IsDriveCD)
                            continue;

                        // Counts only non-CD entries, so names have no gaps; for a list [C, CD, D]
                        // the items are BackupLocation1 and BackupLocation2.
                        itemIndex++;
                        ToolStripMenuItem TSMenu = new ToolStripMenuItem();
                        TSMenu.Name = "BackupLocation" + itemIndex.ToString();
                        TSMenu.Text = blItem.ToString();
                        // The click handler and the matching loop below both read the location
                        // back from Tag.
                        TSMenu.Tag = blItem;
                        TSMenu.Click += new EventHandler(this.OnClickPelvetroDropDownButtonMenu);
                        this.contextMenuStrip1.Items.Add(TSMenu);

                    }
                }

                // Select the menu item of the current backup location, or the first one
                int menuItemIndex = 0;
                // menuItemIndex stays 0 when the drive is empty or has no match, which selects the
                // first entry.
                if (this.contextMenuStrip1.Items.Count > 0)
                {                    
                    // If there is a current drive, match it
                    if (curDrive != null && curDrive.Length > 0)
                    {
                        for (int i = 0; i < this.contextMenuStrip1.Items.Count; i++)
                        {
                            BackupLocationItem blItem =  this.contextMenuStrip1.Items[i].Tag as BackupLocationItem;
                            // An exact, case-sensitive string comparison of drive names.
                            if (blItem != null && (curDrive.Equals(blItem.sDrive)))
                            {
                                // Found a match
                                menuItemIndex = i;
                                break;
                            }
                        }
                    }
                    
                    // Select the current or the first menu item
                    OnClickPelvetroDropDownButtonMenu(this.contextMenuStrip1.Items[menuItemIndex], null);

                    // The drop-down is shown only when there is a choice to make, that is, two or
                    // more entries.
                    if (this.contextMenuStrip1.Items.Count > 1)
                        this.pelvetroDropDownButton.Visible = true;
                    else
                        this.pelvetroDropDownButton.Visible = false;
                }
                else
                {
                    // We didn't find any storage
                    OnClickPelvetroDropDownButtonMenu(null, null);
                    // A null sender makes the handler pass a null footer, which shows the "not
                    // defined" label with an empty pie.
                    this.pelvetroDropDownButton.Visible = false;
                }
            }
            catch
            {
            }
            finally
            {
                // The cursor is set to Default both before and after, whatever path the try block
                // takes.
                this.Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Runs on menu clicks and is also called directly by BuildBackupLocationsMenu, with a null
        /// EventArgs and possibly a null sender.
        /// </summary>
        private void OnClickPelvetroDropDownButtonMenu(object sender, EventArgs e)
        {
            ulong volSize = 0;
            ulong volFreeSpace = 0;
            ulong backupSize = 0;
            string sPieChartFooter = "";
            ToolStripMenuItem menuItem = null;
            if (sender != null)
            {
                menuItem = (ToolStripMenuItem)sender;
            }
            BackupLocationItem blItem = null;
            VProObj.Volume vol = null;
            // A null sender or a Tag that is not a BackupLocationItem leaves blItem and vol null.
            if (menuItem != null && menuItem.Tag != null && menuItem.Tag is BackupLocationItem)
            {
                blItem = (BackupLocationItem)menuItem.Tag;

                // Set the name for the pie chart lable
                sPieChartFooter = blItem.ToString();

                // Set the currently selected drive 
                this.sDrive = blItem.sDrive;

                // vol is assigned only together with blItem, so the condition below is true
                // exactly when a location entry was selected.
                vol = blItem.Volume;
                
            }
            else
            {
                // This must be the default ("Backup Location Not Defined") menu item
                sPieChartFooter = null;
            }

            if (blItem != null || vol != null)
            {
                // On failure all three sizes come back as zero; the "unavailable" suffix is
                // appended unless the volume is an IExternalVolume.
                if (!this.GetStorageStatistics(blItem,
                                            vol,
                                            out volSize,
                                            out volFreeSpace,
                                            out backupSize))
                {
                    // State unavailable (offline)
                    if(!(vol is VProObj.IExternalVolume))
                        sPieChartFooter += " (" + Resources.StringTable.GetString("IMAGE_STATE_UNAVAILABLE") + ")";
                }
            }

            // The sizes stay zero when no entry was selected.
            ResetStatisticsChart(sPieChartFooter, volSize, volFreeSpace, backupSize);
        }

        /// <summary>
        /// One-time setup of tooltips, rendering, footer, legend and the pie series;
        /// ResetStatisticsChart later only replaces data and labels.
        /// </summary>
        private void InitPieChart()
        {
            NTooltipInteractivityOperation inter = new NTooltipInteractivityOperation();
            // Tooltip timings are in milliseconds.
            inter.AutoPopDelay = 5000;// 5 seconds
            inter.InitialDelay = 500;// 0.5 sec
            inter.ReshowDelay = 100;

			// Setting OpenGL can fail with "Could not create Gdi+ object"
			// use GDI on freeXP instead
			try
			{
                // If OpenGL cannot be set, GDI rendering is used instead.
                nChartControlBase.Settings.RenderDevice = RenderDevice.OpenGL;
			}
			catch (Exception)
			{
                nChartControlBase.Settings.RenderDevice = RenderDevice.GDI;
			}

            // These operations are what make the per-point tooltips and hand cursors added in
            // ResetStatisticsChart take effect.
            nChartControlBase.InteractivityOperations.Add(inter);
            nChartControlBase.InteractivityOperations.Add(new NCursorChangeInteractivityOperation());

            nChartControlBase.Background.FrameType = FrameType.None;
            
            nChartControlBase.MouseMove += new MouseEventHandler(this.OnMouseMove);
            nChartControlBase.MouseLeave += new EventHandler(this.OnMouseLeave);

            // Title
            NLabel lblTitle = nChartControlBase.Labels.AddFooter(
                Resources.StringTable.GetString("BACKUP_LOCATION_NOT_DEFINED"));
            lblTitle.TextProps.Backplane.Visible = false;
            lblTitle.TextProps.Shadow.Type = ShadowType.None;
            lblTitle.TextProps.HorzAlign = HorzAlign.Left;
            lblTitle.TextProps.VertAlign = VertAlign.Middle;
            lblTitle.TextProps.Font =  UI.Themes.Enterprise.GetMagnifiedFont(UI.Themes.Enterprise.FontFamily, 9.0f, System.Drawing.FontStyle.Bold);
            lblTitle.HorizontalMargin = 50;
            // Matches the footer placement used in ResetStatisticsChart.
            lblTitle.VerticalMargin = this.FOOTER_LABEL_VERT_POS;
                        
            // Change Legend appearance
            NLegend legend  = nChartControlBase.Legends[0];
            legend.HorzAlign = HorzAlign.Left;
            legend.VertAlign = VertAlign.Middle;
            legend.HorizontalMargin = 50;
            legend.VerticalMargin = this.LEGEND_VERT_POS;
            legend.Data.ExpandMode = LegendExpandMode.ColsFixed;
            legend.Data.ColCount = 1;
            legend.Data.OutlineHorizontalLinesProps.Width = 0;
            legend.Data.OutlineVerticalLinesProps.Width = 0;
            legend.Data.VerticalLinesProps.Width = 0;
            legend.Data.HorizontalLinesProps.Width = 0;
            legend.Backplane.Visible = false;
            // In manual mode the legend shows only the entries ResetStatisticsChart adds to
            // legend.Data.Items, each coloured like its slice.
            legend.Mode = LegendMode.Manual;

            // Configure chart 1 (the Pie Chart)
            NChart chart1 = nChartControlBase.Charts[0];
            chart1.PredefinedChartStyle = PredefinedChartStyle.Style1;            
            chart1.Height = 130;
            chart1.MarginMode = MarginMode.Percentage;
            // Percentage margins: left 5, top 5, width 90, height 60 of the control area.
            chart1.Margins = new RectangleF(5.0f, 5.0f, 90.0f, 60.0f);
            chart1.View.SetPredefinedProjection(PredefinedProjection.Normal);
            chart1.LightModel.SetPredefinedScheme(LightScheme.FiveLight);

          
            // Add a Pie series
            pie = (NPieSeries)chart1.Series.Add(SeriesType.Pie);
            pie.PieStyle = PieStyle.Chart3D;
            pie.PieEdgePercent = 30;

            // Each slice takes the fill passed with its value in pie.Add instead of a series-wide
            // fill.
            pie.Appearance.FillMode = AppearanceFillMode.PointColors;


            // Setup the series legend
            pie.Legend.Mode = SeriesLegendMode.DataPoints;
            pie.Legend.Format = "<label>";

            // Format the data labels
            pie.DataLabels.Mode =   DataLabelsMode.None;
            pie.DataLabels.Format = "<label>";

            // Show labels, tooltips and cursor changes for arc sectors
            pie.Interactivity.TooltipMode = SeriesTooltipMode.DataPoints;            
            pie.Interactivity.CursorMode = SeriesCursorMode.DataPoints;
            pie.Interactivity.URLMode = SeriesURLMode.DataPoints;

        }
        
        /// <summary>
        /// Replaces the footer, legend and slices; a null name gives the "not defined" footer and
        /// no slices. Public, so callers can also set sizes directly.
        /// </summary>
        public void ResetStatisticsChart(string name, ulong volSize, ulong volFreeSpace, ulong backupSize)
        {
            if (pie == null)
                return;

            // Get the Legend
            NLegend legend = nChartControlBase.Legends[0];
            // The legend and all labels are cleared, so the footer created in InitPieChart is
            // replaced on every call.
            legend.Data.Items.Clear();
            NLegendDataItem legendItem = null;

            // Remove all existing labels
            nChartControlBase.Labels.Clear();
            NLabel footer = null;

            if (name == null)
                footer = nChartControlBase.Labels.AddFooter(Resources.StringTable.GetString("BACKUP_LOCATION_NOT_DEFINED"));
            else
                footer = nChartControlBase.Labels.AddFooter(name);

            footer.TextProps.Backplane.Visible = false;
            footer.TextProps.Shadow.Type = ShadowType.None;
            footer.TextProps.HorzAlign = HorzAlign.Left;
            footer.TextProps.VertAlign = VertAlign.Middle;
            footer.TextProps.Font =  UI.Themes.Enterprise.GetMagnifiedFont(UI.Themes.Enterprise.FontFamily, 9.0f, System.Drawing.FontStyle.Bold);
            footer.HorizontalMargin = 50;
            footer.VerticalMargin = FOOTER_LABEL_VERT_POS;

            // Clear the pie chart data
            pie.Values.Clear();
            pie.Labels.Clear();
            pie.Interactivity.Tooltips.Clear();
            pie.Interactivity.URLs.Clear();
            pie.Interactivity.Cursors.Clear();
            pie.Detachments.Clear();
            
            // Only add data when a name was passed.
            if (name != null)
            {
                // Add the values, colors, labels and legend items
                ulong usedSpace  = volSize - (volFreeSpace + backupSize);

                // If the used space calculated above is greater than the volume
                // size then it means that the volume freespace and backuosize are bogus
                if (usedSpace > volSize)
                {
                    // The ulong subtraction above wraps instead of going negative, which makes
                    // usedSpace larger than volSize. For example, volSize 100, free 70, backup 40
                    // gives 100 - 110, which wraps to 2^64 - 10; free space becomes 60 and used
                    // space 0.
                    volFreeSpace = volSize - backupSize;
                    usedSpace = 0;
                }

                // Formatted once and shared by the tooltips and legend tooltips below.
                string szUsedSpace = UIMainUtils.GetSizeString(usedSpace);
                string szBackupSpace = UIMainUtils.GetSizeString(backupSize);
                string szFreeSpace = UIMainUtils.GetSizeString(volFreeSpace);

                // Do this in the order that you want to display on the chart.
                // We want the backup size to show up first
                pie.Add(backupSize,
                        Resources.StringTable.GetString("BACKUP_SIZE"),
                        new NFillEffect(this.pieColors[3]),
                        new NLineProperties());
                // Slices, tooltips and cursors are appended in the same order, so index 0 is
                // backup, 1 is used and 2 is free; OnMouseMove relies on these indices lining up.
                pie.Interactivity.Tooltips.Add(Resources.StringTable.GetString("BACKUP_SIZE") + " - " + szBackupSpace);
                pie.Interactivity.Cursors.Add(Nevron.GraphicsCore.CursorType.Hand);

                legendItem = new NLegendDataItem();
                legendItem.Text = Resources.StringTable.GetString("BACKUP_SIZE");
                legendItem.Interactivity.Tooltip = szBackupSpace;
                // The legend mark uses the same palette entry as its slice.
                legendItem.MarkFillEffect.Color = this.pieColors[3];
                legend.Data.Items.Add(legendItem);

                pie.Add(usedSpace,
                        Resources.StringTable.GetString("USED_NON_BACKUP"),
                        new NFillEffect(this.pieColors[1]),
                        new NLineProperties());
                pie.Interactivity.Tooltips.Add(Resources.StringTable.GetString("USED_NON_BACKUP") + " - " + szUsedSpace);
                pie.Interactivity.Cursors.Add(Nevron.GraphicsCore.CursorType.Hand);

                legendItem = new NLegendDataItem();
                legendItem.Text = Resources.StringTable.GetString("USED_NON_BACKUP");
                legendItem.Interactivity.Tooltip = szUsedSpace;
                legendItem.MarkFillEffect.Color = this.pieColors[1];
                legend.Data.Items.Add(legendItem);


                pie.Add(volFreeSpace,
                        Resources.StringTable.GetString("FREE_SPACE"),
                        new NFillEffect(this.pieColors[2]),
                        new NLineProperties());
                pie.Interactivity.Tooltips.Add(Resources.StringTable.GetString("FREE_SPACE") + " - " + szFreeSpace);
                pie.Interactivity.Cursors.Add(Nevron.GraphicsCore.CursorType.Hand);

                legendItem = new NLegendDataItem();
                legendItem.Text = Resources.StringTable.GetString("FREE_SPACE");
                legendItem.Interactivity.Tooltip = szFreeSpace;
                legendItem.MarkFillEffect.Color = this.pieColors[2];
                legend.Data.Items.Add(legendItem);
            }

            // Fills one zero detachment per value (three, or none without data), so Detachments
            // has exactly as many entries as Values for the mouse handlers to index.
            pie.Detachments.FillRandomRange(pie.Values.Count, 0, 0);

            // Without a refresh sometimes the items got painted upside-down.
            this.nChartControlBase.Refresh();
        }

        /// <summary>
        /// Reports success only when blItem has a positive drive size, returning its drive size and
        /// free space plus its backup size; every other case returns false with all three outputs
        /// at zero.
        /// </summary>
        private bool GetStorageStatistics(BackupLocationItem blItem, VProObj.Volume vol, out ulong volSize, out ulong volFreeSpace, out ulong backupSize)
        {
            bool retVal = false;
            ulong curDriveSize = 0;
            ulong curDriveFreeSpace = 0;
            string szDrive = null;

            if (blItem != null)
            {
                szDrive = blItem.sDrive;            
            }
            else
            {
                //It could be an internal volume not in the backup locations.
                szDrive = vol.MountPoint[0].ToString() + ":";
            }

            // Show the size information for the selected drive            
            try
            {
                if (szDrive != null && blItem != null)
                {
                    // A zero drive size is treated as unavailable.
                    if (blItem.uSizeOfDrive > 0)
                    {
                        curDriveSize = blItem.uSizeOfDrive;
                        curDriveFreeSpace = blItem.uSizeOfFreeSpace;
                    }
                    else
                    {
                        // retVal true means failure here; it is inverted on return.
                        retVal = true;
                    }
                }
                else
                {                    
                    retVal = true;
                }
            }
            catch (Exception)
            {
            }

            volSize = curDriveSize;
            volFreeSpace = curDriveFreeSpace;
            // Success already implies volSize > 0, so the backup size is reported exactly when the
            // call succeeds.
            if (blItem != null && retVal == false && volSize > 0)
            {
                backupSize = blItem.uSizeOfBackups;
            }
            else
                backupSize = 0;

            ProtectorUtils.OutputDebugInfo("PaneHistory::GetStorageStatistics");
            ProtectorUtils.OutputDebugInfo("\tVolume: " + szDrive);
            ProtectorUtils.OutputDebugInfo("\tSize: " + volSize.ToString());
            ProtectorUtils.OutputDebugInfo("\tFree: " + volFreeSpace.ToString());
            ProtectorUtils.OutputDebugInfo("\tBackup: " + backupSize.ToString());

            // Converts the internal failure flag into a success result.
            return retVal == false;
        }

        // If the mouse pointer is placed over a pie slice, this explodes it.  Any pie left over from a mouse pointer's
        // previous position will be put back in place.
        private void OnMouseMove(object sender, MouseEventArgs e) {
            // If there is no data, don't handle the mouse move
            if (pie.Values.Count < 2) {
                // With no data the pie has zero values, so there is nothing to detach.
                return;
            }

            // DataPointIndex is -1 when the pointer is not over a slice.
            NHitTestResult result = nChartControlBase.HitTest( e.X, e.Y );

            // Work and a repaint happen only when the pointer moves onto a different slice, not on
            // every pixel of movement.
            if( result.DataPointIndex != m_lastExplodedPieIndex )
            {
                // Undo the last explosion
                if( m_lastExplodedPieIndex != -1 )
                    pie.Detachments[m_lastExplodedPieIndex] = 0.0f;

                // Detach the point under the mouse
                if( result.DataPointIndex != -1 )
                    pie.Detachments[result.DataPointIndex] = 5.0f;
        
                // Store last exploded pie index
                m_lastExplodedPieIndex = result.DataPointIndex;

                // The control is repainted so the new detachment shows immediately.
                this.nChartControlBase.Refresh();
            }
        }

        private void OnMouseLeave(object sender, EventArgs e) {
            // Every slice is put back in place; there is no Refresh here, so the change appears on
            // the next repaint.
            for (int i = 0; i < pie.Detachments.Count; i++) {
                pie.Detachments[i] = 0.0f;
            }
        }

        private void nChartControlBase_MouseClick(object sender, MouseEventArgs e) {
            // Wired up in InitializeComponent.
            NHitTestResult result = nChartControlBase.HitTest(e.X, e.Y);
            // A click on any slice counts; the slice index is not used.
            if (result.Object is NPieSeries)
            {
                // Check if the user has access
                if (!UIMainUtils.CheckControlAccess(m_Connection, this.ParentForm))
                    return;

                // Enforcement targets the drive of the currently selected location.
                UIMainUtils.EnforceSizeQuotas(this.ParentForm, m_Connection, null, this.sDrive);
            }
        }
        
        #region Component Designer generated code
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            // contextMenuStrip1 was created with this container, so disposing the container
            // disposes the menu too.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PaneHistory));
            this.nChartControlBase = new Nevron.NChart.NChartControl();
            this.contextMenuStrip1 = new UI.Controls.PelvetroContextMenuStrip(this.components);
            this.ContentPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            this.panelHeader.Size = new System.Drawing.Size(252, 22);
            // 
            // ContentPanel
            // 
            this.ContentPanel.Controls.Add(this.nChartControlBase);
            this.ContentPanel.Size = new System.Drawing.Size(252, 230);
            // 
            // nChartControlBase
            // 
            this.nChartControlBase.BackColor = System.Drawing.SystemColors.Control;
            this.nChartControlBase.Background = ((Nevron.Standard.NBackground)(resources.GetObject("nChartControlBase.Background")));
            this.nChartControlBase.Charts = ((Nevron.NChart.NChartCollection)(resources.GetObject("nChartControlBase.Charts")));
            this.nChartControlBase.Dock = System.Windows.Forms.DockStyle.Fill;
            this.nChartControlBase.InteractivityOperations = ((Nevron.NChart.NInteractivityOperationsCollection)(resources.GetObject("nChartControlBase.InteractivityOperations")));
            this.nChartControlBase.Labels = ((Nevron.Standard.NLabelCollection)(resources.GetObject("nChartControlBase.Labels")));
            this.nChartControlBase.Legends = ((Nevron.NChart.NLegendCollection)(resources.GetObject("nChartControlBase.Legends")));
            this.nChartControlBase.Location = new System.Drawing.Point(0, 0);
            this.nChartControlBase.Name = "nChartControlBase";
            this.nChartControlBase.Settings = ((Nevron.NChart.NSettings)(resources.GetObject("nChartControlBase.Settings")));
            this.nChartControlBase.Size = new System.Drawing.Size(252, 230);
            this.nChartControlBase.TabIndex = 0;
            this.nChartControlBase.Text = "nChartControl1";
            this.nChartControlBase.Watermarks = ((Nevron.Standard.NWatermarkCollection)(resources.GetObject("nChartControlBase.Watermarks")));
            this.nChartControlBase.MouseClick += new System.Windows.Forms.MouseEventHandler(this.nChartControlBase_MouseClick);
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size(61, 4);
            // 
            // PaneHistory
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.HeaderText = "Recovery Point Storage Usage";
            this.Name = "PaneHistory";
            this.Size = new System.Drawing.Size(252, 252);
            this.Controls.SetChildIndex(this.panelHeader, 0);
            this.Controls.SetChildIndex(this.ContentPanel, 0);
            this.ContentPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

    }
}
