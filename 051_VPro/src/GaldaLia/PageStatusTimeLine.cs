namespace VPro.GaldaLia {
   using System;
   using System.Collections;
   using System.Collections.Generic;
   using System.Windows.Forms;
   using System.Drawing;
   using UI.Controls;
   using VPro.DalvoVel;
   using VProObj;
   using System.Diagnostics;

   
   public partial class PageStatusTimeLine : UserControl 
   {
       // delegates
       // used to update thread safe
       private delegate void MyOnDatesDisplayedChangedDelegate();
       private delegate void MyDoSetScrollBarToSelectedDateDelegate();
       private delegate void MyDoSetTimeLineDatesDelegate(DateTime displayDate );
       private delegate void MyDoShowUpdatingScheduleDelegate(bool exceptionThrown );
       public delegate void SelectedIndexChangedHandler(int selectedIndex ); 
       private delegate void MySelectedIndexChangedDelegate(int selectedIndex );
       private delegate void MyDoSetCursorDelegate( Cursor cursorType );
       public delegate void TimeLineClickHandler(TimeLineElement TimeLineElement); 
       private delegate void MyOnStartDateChangedDelegate();
       private delegate void MyAddTimeLineItemDelegate(TimeLineItem item);



       // nested classes

       // Status Timeline nested classes
       internal enum Icons
       {
           // file folder icon
           FileFolder = 0,
                   
           // white icon
           None = -1,
           
           // Image
           Image = 1,

           // Image
           ImageFuture,

           // Image with error symbol
           ImageError
      
       }

       internal class TimeLineRow
       {
           // Member variables
           private String categoryName;
           private int categoryImageIndex;
           private String categoryToolTip;
           private Font categoryFont;
           private object categoryTag;

           private PageStatusTimeLine parentCtrl;
           private object theConnection;
           private TimeLine parentTimeline;
           private ArrangedItemsCollection<TimeLineItem> theItems;

           public String CategoryName
           {
               get { return categoryName; }
               set { categoryName = value; }
           }

           public int CategoryImageIndex
           {
               get { return categoryImageIndex; }
               set { categoryImageIndex = value; }
           }

           public String CategoryToolTip
           {
               get { return categoryToolTip; }
               set { categoryToolTip = value; }
           }

           public Font CategoryFont
           {
               get { return categoryFont; }
               set { categoryFont = value; }
           }

           public object CategoryTag
           {
               get { return categoryTag; }
               set { categoryTag = value; }
           }

           public PageStatusTimeLine ParentCtrl
           {
               set { parentCtrl = value; }
           }

           public TimeLine ParentTimeLine
           {
               set { parentTimeline = value; }
           }

           public object Connection
           {
               get { return theConnection; }
               set { theConnection = value; }
           }

           public TimeLineRow()
           {
               theItems = new ArrangedItemsCollection<TimeLineItem>();
           }

           private void VerifyConnections()
           {
               if (parentCtrl == null)
               {
                   throw new ArgumentNullException("ParentCtrl");
               }
               if (parentTimeline == null)
               {
                   throw new ArgumentNullException("ParentTimeLine");
               }
               if (theConnection == null)
               {
                   throw new ArgumentNullException("Connection");
               }
           }

           public void Initialize()
           {
               VerifyConnections();
           }
       }


       internal class DatedItem : IComparable<DatedItem>
       {
           internal enum CalendarTypeEnum
           {
               None,
               History,
               Future
           }

           internal enum EnabledTypeEnum
           {
               None,
               Disabled,
               Enabled
           }

           private CalendarTypeEnum m_calendarType;
           private VProConnection m_connection;
           private DateTime m_runDate;
           private IImage4 m_imageHistory;
           private ImageJob m_imageJob;
           private Volume m_volume;    // host volume info
           private eIMAGE_TYPE m_type;
           private eIMAGE_STATE m_state;
           private eIMAGE_REASON m_reason;
           private string m_imageJobID;
           private string m_volumeID;    // host volume id
           private string m_displayName; // job name
           private string m_volumeName; // source volume name
           private EnabledTypeEnum m_enabledType;
       
           public DatedItem (CalendarTypeEnum calendarType, VProConnection connection, DateTime runDate, IImage4 imageHistory, ImageJob imageJob, eIMAGE_TYPE type, eIMAGE_STATE state, eIMAGE_REASON reason, string imageJobID, string volumeID, string displayName, EnabledTypeEnum enabledType)
           {
               m_calendarType = calendarType;
               m_connection = connection;
               m_runDate = runDate;
               m_imageHistory = imageHistory;
               m_imageJob = imageJob;
               m_volume = null;
               m_type = type;
               m_state = state;
               m_reason = reason;
               m_imageJobID = imageJobID;
               m_volumeID = volumeID;
               m_displayName = displayName;
               m_enabledType = enabledType;
           }
 
           /// <summary>
           /// Compares this object to another object.
           /// </summary>
           /// <param name="other">The other object to compare to.</param>
           /// <returns>
           /// Returns less than, greater than, or zero depending on whether the
           /// other object is less than, greater than, or equal to this one.
           /// </returns>
           public int CompareTo(DatedItem other)
           {
               if (other == null)
               {
                   return 1;
               }

               if (other == this)
               {
                   return 0;
               }

               if (this.m_runDate > other.m_runDate)
               {
                   return 1;
               }
               else if (this.m_runDate == other.m_runDate)
               {
                   return 0;
               }

               return -1;
           }
        
           public CalendarTypeEnum CalendarType
           {
               get { return m_calendarType; }
           }

           public EnabledTypeEnum EnabledType
           {
               get { return m_enabledType; }
           }

         

            public VProConnection VProConnection
           {
               get { return m_connection; }
           }

           public DateTime RunDate
           {
               get { return m_runDate; }
           }

           public Volume Volume
           {
               get
               {
                   if (this.m_volume == null)
                   {
                       try
                       {
                           if (this.m_volumeID != null && this.m_volumeID != "")
                           {
                               m_volume = this.m_connection.GetVolume(m_volumeID);
                           }
                       }
                       catch (Exception ex)
                       {
                           Trace.WriteLine(ex);
                       }
                   }

                   return m_volume;
               }
           }

           public IImage4 ImageHistory
           {
               get { return m_imageHistory; }
           }

           public ImageJob ImageJob
           {
               get { return m_imageJob; }
           }

           public eIMAGE_TYPE ImageType
           {
               get
               {
                   if (this.m_type != eIMAGE_TYPE.UNKNOWN)
                   {
                       return m_type;
                   }
                   else if (this.m_calendarType == CalendarTypeEnum.Future)
                   {
                       return (this.m_type = this.m_imageJob.Type);
                   }
                   else if (this.m_calendarType == CalendarTypeEnum.History)
                   {
                       return (this.m_type = this.m_imageHistory.Type);
                   }

                   return eIMAGE_TYPE.UNKNOWN;
               }
           }

           public string DisplayName
           {
               get
               {
                   if (this.m_displayName != null)
                   {
                       return this.m_displayName;
                   }
                   else if (this.m_calendarType == CalendarTypeEnum.Future)
                   {
                       return (this.m_displayName = this.m_imageJob.DisplayName);
                   }
                   else if (this.m_calendarType == CalendarTypeEnum.History)
                   {
                       return (this.m_displayName = this.m_imageHistory.DisplayName);
                   }

                   return null;
               }
           }

           public string VolumeName
           {
               get
               {
                   if (this.m_volumeName != null)
                   {
                       return this.m_volumeName;
                   }
                   else if (this.Volume != null)
                   {
                       return (this.m_volumeName = VProUtils.GetVolumeDisplayText(this.Volume));
                   }

                   return null;
               }
           }

           public eIMAGE_STATE State
           {
               get
               {
                   if (this.m_calendarType == CalendarTypeEnum.History)
                   {
                       if (this.m_state != eIMAGE_STATE.UNKNOWN)
                       {
                           return this.m_state;
                       }

                       else
                       {
                           this.m_state = this.m_imageHistory.State;
                           return this.m_state;
                       }
                   }

                   return eIMAGE_STATE.UNKNOWN;
               }
           }

           public eIMAGE_REASON Reason
           {
               get { return m_reason; }
           }
    
           public string ImageJobID
           {
               get { return m_imageJobID; }
           }
       }
       #region Protected and private variables
       private static bool gInitializing;
       const int DAILY_HISTORY_LIMIT = 5; // should always be higher than 1
       const int SAME_CATEGORY_DAILY_FUTURE_LIMIT = 2; // should always be higher than 1
       bool m_bshowFileFolder = true;
       const int CONTROL_HEIGHT_MAX = 5000; // enforces scrollbars when needed
       const string sHistory = "_History_";
       const string sScheduled = "_Scheduled_";
       #endregion
 
       // Status Timeline private members
       private ArrangedItemsCollection<TimeLineRow> Categories;
       private ArrangedItemsCollection<TimeLineItem> timeLineItems;
       private object theConnection;
       private object lockObject; 
 
       // this is a collection of DatedItem lists keyed by a string "DriveLetter" or "FF Id". 
       // DriveLetter is of the form "_Scheduled_C" for scheduled or "_History_c6467iop34as" for history.
       // FF is of the form "_Scheduled_File and Folder" or "_History_File and Folder".
       private Hashtable m_htDatedItems = null;
       private bool m_bDisplayDateChanged = false;     // this flags if changing the spinner value or the grid scrollbar value
       private DateTime m_userSelectedDisplayDate = DateTime.MaxValue; // remember the date spin control value here
       private int m_numWeeksBeyondSelectedDate = 6;
       private System.ComponentModel.BackgroundWorker backgroundWorkerUpdateTimeline;
       private bool isDateResetRequired = true;
       
       private bool bTimeLineNeverDisplayed = true;   // flag telling us if displayed for the first time or not

       // Events
       public event TimeLineClickHandler TimeLineClicked;
       public event SelectedIndexChangedHandler SelectedIndexChanged;
       // Start editor generated stuff.
       // Keeps editor usable.  Do after manual changes.
       public TimeLine timeLine;
       #region Public Properties
       public object VProConnection
       {
           get { return this.theConnection; }
           set { this.theConnection = value; }
       }

       public TimeLine TimeLine
       {
           get { return this.timeLine; }
       }

       public bool Initializing
       {
           get { return PageStatusTimeLine.gInitializing; }
           set { PageStatusTimeLine.gInitializing = value; }
       }

       public Hashtable DatedItems
       {
           get { return m_htDatedItems; }
           set { m_htDatedItems = value; }
       }

       public int NumberOfWeeksBeyondSelectedDate
       {
           get { return this.m_numWeeksBeyondSelectedDate; }
           set { this.m_numWeeksBeyondSelectedDate = value; }
       }

       public bool IsDateResetRequired
       {
           get
           {
               return isDateResetRequired;
           }
           set
           {
               isDateResetRequired = value;
           }
       }
       #endregion

       public PageStatusTimeLine()
       {
           this.InitializeComponent();

           LocalizeStrings();

           this.timeLine.HeaderFont = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);
           this.timeLine.HeaderSubFont = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);
           this.timeLine.MonthHeaderFont = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold);
           this.timeLine.RowHeaderDefaultFont = UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_ROWHEADER, FontStyle.Regular);

           PageStatusTimeLine.gInitializing = false;
           this.bTimeLineNeverDisplayed = true;
           this.lockObject = new object();
           this.m_bDisplayDateChanged = false;
           this.m_userSelectedDisplayDate = DateTime.MaxValue;
           this.m_numWeeksBeyondSelectedDate = 6;

           // Status Backup TimeLine code
           Categories = new ArrangedItemsCollection<TimeLineRow>();
           this.timeLineItems = new ArrangedItemsCollection<TimeLineItem>();

           // User events
           this.timeLine.TimeLineClicked += this.timeLine_TimeLineClicked;
           this.timeLine.SelectedIndexChanged += this.timeLine_SelectedIndexChanged;
           this.timeLine.StartDateChanged += this.timeLine_StartDateChanged;

           // set the image lists
           this.timeLine.CategoryImageList = ImageService.PrimaryImageList16;
           this.timeLine.ItemImageList = ImageService.PrimaryImageList16;

           this.MaximumSize = new System.Drawing.Size(this.TimeLine.AutoScrollMinWidth, CONTROL_HEIGHT_MAX);

       } // End of constructor

       private void LocalizeStrings()
       {
           this.timeLine.HeaderText = Resources.StringTable.GetString("LBL_BACKUPS");
           this.timeLine.HeaderSubText = Resources.StringTable.GetString("LBL_DRIVES");
       }

       private void timeLine_SelectedIndexChanged( int selectedIndex )
       {
           if ( SelectedIndexChanged != null )
           {
               // Clear the context menu reference if any
               this.ContextMenu = null;

               SelectedIndexChanged.Invoke(selectedIndex);
           }
       }

       private void timeLine_TimeLineClicked( TimeLineElement TimeLineElement )
       {
           if ( TimeLineClicked != null )
           {
               TimeLineClicked.Invoke(TimeLineElement);
           }
       }

       private void timeLine_StartDateChanged()
       {
           if ( Initializing == false && this.VProConnection != null)
           {
               m_bDisplayDateChanged = true;   // remember this so we reset the grid scrollbar
               m_userSelectedDisplayDate = this.TimeLine.DisplayDate;  // remember selected value

               Initializing = true;
               // clear up the selected date field first
               this.TimeLine.ClearItemLists( );

               // then we resest the grid to the newly assigned date
               DoSetTimeLineDates(this.TimeLine.DisplayDate);

               PageStatusTimeLine.gInitializing = false;
               Initialize( this.VProConnection );
           }
       }

       public void Initialize( object connection )
       {
           if ( Initializing )
           {
               return;
           }

           Initializing = true;

           if ( connection == null )
           {
               throw new ArgumentNullException("connection");
           }

           this.VProConnection = connection;

           VProConnection vp = (VProConnection) connection;

           if (vp == null || ! vp.IsConnected || vp.Volumes==null ) 
           {
               ProtectorUtils.OutputDebugInfo("PageStatusTimeLine.Initialize returned because of no connection");
               Initializing = false;                   
               return;
           }

           if (DatedItems!=null)
           {
               DatedItems.Clear();
               DatedItems = null;
           }

           // Clear the timeline while we are processing it
           DoShowUpdatingSchedule(false);

           // Move on to using the volume list to create tracks
           // Set the visibility per current setting
           bool bShowHidden = VProUtils.GetShowHiddenFlag(this.ParentForm.ParentForm, true);

           TimeLineCategory oLastTimeLineCategoryCreated = null;

           if (vp.Volumes != null)
           {
               int lastIndex = 0;
               SortedList<String, Volume> slVolumesMounted = new SortedList<String, Volume>();
               SortedList<String, Volume> slVolumesUnMounted = new SortedList<String, Volume>();
               foreach (Volume curVolume in vp.Volumes)
               {
                   lastIndex++;
                   if (((IVolume)curVolume).Valid && ((IVolume)curVolume).Mounted)
                   {
                       slVolumesMounted.Add(((IVolume)curVolume).MountPoint, curVolume);
                   }
                   else
                   {
                       slVolumesUnMounted.Add(((IVolume)curVolume).DisplayName + lastIndex.ToString(), curVolume);
                   }
               }

               IList<Volume> mountedList = (IList<Volume>)slVolumesMounted.Values;
               IList<Volume> unMountedList = (IList<Volume>)slVolumesUnMounted.Values;
               List<Volume> listOfVolumes = new List<Volume>();

               foreach (Volume curValidVol in mountedList)
               {
                   listOfVolumes.Add(curValidVol);
               }
               foreach (Volume curInvalidVol in unMountedList)
               {
                   listOfVolumes.Add(curInvalidVol);
               }

               foreach (Volume curVol in listOfVolumes)
               {

                   VolumeStatus vs = new VolumeStatus(curVol);
                   int alertStatus = VProUtils.GetAlertStatusForVolume(vp, vs.Volume);

                   oLastTimeLineCategoryCreated =
                       MyAddTimeLineCategory(((IVolume)curVol).ID, // track name
                                             VProUtils.GetVolumeDisplayText(curVol),
                                             alertStatus,
                                             null, // tooltip
                                             null, // use default font
                                             vs);

                   if (oLastTimeLineCategoryCreated != null)
                   {
                       oLastTimeLineCategoryCreated.Visible = ( ((IVolume)vs.Volume).Valid && ((IVolume)vs.Volume).Mounted ) ? true : bShowHidden;
                   }
               }
           }
           
           // do Show File&Folder only if enabled
           this.m_bshowFileFolder = new LicensingAbilities(vp).IsFileAndFolderBackupEnabled;
           if (this.m_bshowFileFolder)
           {
               FileFolderStatus ffStatus = new FileFolderStatus();
               int iStatus = ffStatus.GetStatus(vp);

               oLastTimeLineCategoryCreated =
                 MyAddTimeLineCategory(Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS"), // track name
                                       Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS"),  // track display name  
                                       iStatus,
                                       null, // tooltip
                                       UI.Themes.Enterprise.GetEnterpriseFont(VProConsts.FONT_SIZE_TIMELINE_HEADER, FontStyle.Bold),
                                       ffStatus);
           }

           UpdateTimelineUI( ); // launches backgroundworker
       }

       /// <summary>
       /// Adds a new track to our timeline using the supplied text. 
       /// </summary>
       /// <param name="categoryName">name of the track.</param>
       /// <param name="displayName">text displayed for the track.</param>
       /// <param name="status">alert status used to pick the icon of the track.</param>
       /// <param name="toolTip">Extra text displayed upon hover.</param>
       /// <param name="font">Normally null, but can override the default font.</param>
       /// <param name="tag">status object attached to the track.</param>
       /// <returns>the newly created timeline category.</returns>
       private TimeLineCategory MyAddTimeLineCategory( string categoryName, string displayName, int status, string toolTip, Font font, Object tag )
       {
           int iIconIndex = this.GetImageIndexForDriveStatus(status, tag);
           
           // add a member to our internal category list
           TimeLineRow timeLineRow = new TimeLineRow();
           timeLineRow.ParentCtrl = this;
           timeLineRow.ParentTimeLine = this.timeLine;
           timeLineRow.Connection = this.theConnection;
           timeLineRow.CategoryName = categoryName;
           timeLineRow.CategoryImageIndex = iIconIndex;         
           timeLineRow.CategoryToolTip = toolTip;
           timeLineRow.CategoryFont = font;
           timeLineRow.CategoryTag = tag;
           Categories.Add( timeLineRow );

           // create the category component
           TimeLineCategory cat = this.timeLine.AddTimeLineCategory( categoryName,
                                                                     displayName,
                                                                     iIconIndex,
                                                                     toolTip,
                                                                     font,
                                                                     tag );
           return cat;
       }

        /// <summary>
                /// Figure out what icon should be used for the volume categories 
                /// </summary>
               /// <param name="status">The alert status of the category.</param>
               /// <param name="oVolStat">Volume status, or file and folder status.</param>
       private int GetImageIndexForDriveStatus(int status, object oVolStat)
       {
           int iRetVal;
           
           VolumeStatus oVS = oVolStat as VolumeStatus;
                       
           // transient mount point
           if (oVS != null && oVS.Volume != null && (((IVolume)oVS.Volume).State & 0x40000000) != 0)
           {
               iRetVal = ImageService.GetImageIndex( ImageService.Image16.FolderDownArrow );
           }
           else if (status == 3)
           {
               iRetVal = ImageService.GetImageIndex( ImageService.Image16.FolderUnknown );
           }
           else if (status == 0)
           {
               iRetVal = ImageService.GetImageIndex( ImageService.Image16.FolderGreenCheck );
           }
           else if (status == 2)
           {
               iRetVal = ImageService.GetImageIndex( ImageService.Image16.FolderYellowExclamation );
           }
           else if (status == 1)
           {
               iRetVal = ImageService.GetImageIndex( ImageService.Image16.FolderRedExclamation );
           }
           else if (status == 5)
           {
               iRetVal = ImageService.GetImageIndex( ImageService.Image16.Folder );
           }
           else
           {
               iRetVal = ImageService.GetImageIndex( ImageService.Image16.FolderBlue );
           }

           return iRetVal;
       }
      
       private void DoAddTimeLineItem(TimeLineItem item)
       {
           if (this.InvokeRequired)
           {
               this.Invoke(new MyAddTimeLineItemDelegate(DoAddTimeLineItem), new object[] { item });
               return;
           }

           lock (this.lockObject)
           {
               this.timeLine.AddTimeLineItem(item);
           }
       }

       private void DoOnDatesDisplayedChanged()
       {
           if (this.InvokeRequired)
           {
               this.Invoke(new MyOnDatesDisplayedChangedDelegate(DoOnDatesDisplayedChanged), new object[] { });
               return;
           }

           lock (this.lockObject)
           {
               this.timeLine.OnDatesDisplayedChanged();
           }
       }

       private void DoShowUpdatingSchedule(bool exceptionThrown)
       {
           if (this.InvokeRequired)
           {
               this.Invoke(new MyDoShowUpdatingScheduleDelegate(DoShowUpdatingSchedule), new object[] { exceptionThrown });
               return;
           }

           lock (this.lockObject)
           {
               this.ShowUpdatingSchedule(exceptionThrown);
           }
       }

       private void DoSetScrollBarToSelectedDate()
       {
           if (this.InvokeRequired)
           {
               this.Invoke(new MyDoSetScrollBarToSelectedDateDelegate(DoSetScrollBarToSelectedDate), new object[] { });
               return;
           }

           lock (this.lockObject)
           {
               this.SetScrollBarToSelectedDate();
           }
       }

       private void DoSetTimeLineDates(DateTime displayDate )
       {
           if (this.InvokeRequired)
           {
               this.Invoke(new MyDoSetTimeLineDatesDelegate(DoSetTimeLineDates), new object[] { displayDate });
               return;
           }

           lock (this.lockObject)
           {
               this.SetTimeLineDates( displayDate );
           }
       }

       private void DoOnSelectedIndexChanged(int selectedIndex)
       {
           if (this.InvokeRequired)
           {
               this.Invoke(new MySelectedIndexChangedDelegate(DoOnSelectedIndexChanged), new object[] { selectedIndex });
               return;
           }

           lock (this.lockObject)
           {
               this.timeLine.SelectedIndex = selectedIndex;
           }
       }

       private void DoSetCursor( Cursor cursorType )
       {
           if (this.InvokeRequired)
           {
               this.Invoke(new MyDoSetCursorDelegate(DoSetCursor), new object[] { cursorType });
               return;
           }

           lock (this.lockObject)
           {
               this.SetCursor(cursorType);
           }
       }
  
       // This method is called by a background thread, so it cannot manipulate the UI.
       public void GetJobAndHistoryInformation( )  
       {
           VProConnection vp = (VProConnection)this.theConnection;

           DatedItems = new Hashtable();

           // get the scheduled jobs
           if (vp.Jobs != null)
           {
               DateTime oNow = DateTime.Now;

               // START: adjust the  dates here

               // Make sure we have some valid dates here
               // only do this the first time we're accessing the status
               DateTime oStartDate = oNow;
               DateTime oEndDate;

               if (m_bDisplayDateChanged == false && isDateResetRequired == true)
               {
                   // use today's date
                   oEndDate = DateTime.Today;
                   oStartDate = GetAdjustedStartDate(DateTime.Today);
               }
               else if (m_userSelectedDisplayDate == DateTime.MaxValue )
               {
                   // use today's date
                   oEndDate = DateTime.Today;
                   oStartDate = GetAdjustedStartDate(DateTime.Today);
               }
               else
               {
                   // use spinner control's value
                   oEndDate = m_userSelectedDisplayDate;
                   oStartDate = GetAdjustedStartDate(m_userSelectedDisplayDate);
               }

               // After reset, the next call to this method would no longer go through "isDateResetRequired" block
               isDateResetRequired = false;

               DateTime oCurEndDate = GetAdjustedEndDate(oEndDate);
               DateTime oRangeEndDate = oCurEndDate.AddDays(1);

               // END: adjust the selected dates here 
 
               foreach (ImageJob oImageJob in vp.Jobs)
               {
                   DateTime oStartTime = DateTime.MaxValue;
                   DateTime oIncTime = DateTime.MaxValue;

                   VProScheduler.IPQTask2 oBaseTask = oImageJob.Task as VProScheduler.IPQTask2;
                   VProScheduler.IPQTask2 oIncTask = oImageJob.IncrementalTask as VProScheduler.IPQTask2;

                   if (oNow > oStartDate)
                   {
                       oStartTime = oNow;
                       oIncTime = oNow;
                   }
                   else
                   {
                       oStartTime = oStartDate;
                       oIncTime = oStartDate;
                   }

                   bool bIsFirstBackup = true;
                   bool bIsFirstIncrement = true;

                   int iDayCountState = 1;
                   int iDayCountInc = 1;

                   if (oBaseTask == null || oBaseTask.Enabled == false )
                   {
                       oStartTime = DateTime.MaxValue;
                   }

                   if (oIncTask == null || oIncTask.Enabled == false )
                   {
                       oIncTime = DateTime.MaxValue;
                   }

                   do
                   {
                       try
                       {
                           if (oStartTime != DateTime.MaxValue)
                           {
                               oStartTime = oStartTime.AddSeconds(1);
                               DateTime saveOldDate = oStartTime;
                               do
                               {
                                   oCurEndDate = oBaseTask.get_FutureRunTime(oStartTime);
                                   oStartTime = oCurEndDate.ToLocalTime();
                                   if (saveOldDate.Date == oStartTime.Date && bIsFirstBackup == false)
                                   {
                                       iDayCountState++;
                                   }
                                   else
                                   {
                                       iDayCountState = 1;
                                   }

                                   if (bIsFirstBackup || oBaseTask.RepeatInterval == VProScheduler.eINTERVAL.NONE || saveOldDate.Date != oStartTime.Date || iDayCountState <= SAME_CATEGORY_DAILY_FUTURE_LIMIT)
                                   {
                                       break;
                                   }
                                   else
                                   {
                                       oStartTime = oStartTime.Date.AddDays(1).AddSeconds(1);
                                   }
                               } while (saveOldDate < oStartTime && oStartTime < oRangeEndDate);
                               if (saveOldDate >= oStartTime || oStartTime > oRangeEndDate)
                               {
                                   // if none of the next runtimes are within range us out
                                   oStartTime = DateTime.MaxValue;
                               }
                               bIsFirstBackup = false;
                           }
                       }
                       catch
                       {
                           oStartTime = DateTime.MaxValue;
                       }

                       try
                       {
                           if (oIncTime != DateTime.MaxValue)
                           {
                               oIncTime = oIncTime.AddSeconds(1);
                               DateTime saveOldDate = oIncTime;
                               do
                               {
                                   oCurEndDate = oIncTask.get_FutureRunTime(oIncTime);
                                   oIncTime = oCurEndDate.ToLocalTime();
                                   if (saveOldDate.Date == oIncTime.Date && bIsFirstIncrement == false)
                                   {
                                       iDayCountInc++;
                                   }
                                   else
                                   {
                                       iDayCountInc = 1;
                                   }

                                   if (bIsFirstIncrement || oIncTask.RepeatInterval == VProScheduler.eINTERVAL.NONE || saveOldDate.Date != oIncTime.Date || iDayCountInc <= SAME_CATEGORY_DAILY_FUTURE_LIMIT)
                                   {
                                       break;
                                   }
                                   else
                                   {
                                       oIncTime = oIncTime.Date.AddDays(1).AddSeconds(1);
                                   }
                               } while (saveOldDate < oIncTime && oIncTime < oRangeEndDate);
                               if (saveOldDate >= oIncTime || oIncTime > oRangeEndDate)
                               {
                                   // if none of the next runtimes are within range us out
                                   oIncTime = DateTime.MaxValue;
                               }
                               bIsFirstIncrement = false;
                           }
                       }
                       catch
                       {
                           oIncTime = DateTime.MaxValue;
                       }
             
                       if (oStartTime != DateTime.MaxValue || oIncTime != DateTime.MaxValue)
                       {
                           foreach (string oVolId in (object[])oImageJob.Volumes)
                           {
                               string keyString;

                               if (oImageJob.Type == eIMAGE_TYPE.FILE_BACKUP ||
                                   oImageJob.Type == eIMAGE_TYPE.FILE_SYNC)
                               {
                                   keyString = sScheduled + Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS");
                               }
                               else
                               {
                                   keyString = sScheduled + oVolId;
                               }

                               List<DatedItem> htImages = (List<DatedItem>) DatedItems[keyString];

                               if (oStartTime != DateTime.MaxValue && oStartTime > oNow)
                               {
                                   if (htImages == null)
                                   {
                                       htImages = new List<DatedItem>();
                                       DatedItems.Add(keyString, htImages);
                                   }

                                   // I'm setting the unknown image tate (eIMAGE_STATE) here wo we can change it at runtime
                                   // if needed so we don't have to create additional objects
                                   DatedItem datedItem = new DatedItem( DatedItem.CalendarTypeEnum.Future,
                                                                        vp,
                                                                        oStartTime.ToUniversalTime(),
                                                                        null,
                                                                        oImageJob,
                                                                        oImageJob.Type,
                                                                        eIMAGE_STATE.UNKNOWN,
                                                                        eIMAGE_REASON.IMAGE_SCHEDULED,
                                                                        oImageJob.ID,
                                                                        oVolId,
                                                                        oImageJob.DisplayName,
                                                                        oImageJob.Enabled ? DatedItem.EnabledTypeEnum.Enabled : DatedItem.EnabledTypeEnum.Disabled );

                                   htImages.Add(datedItem);
                               }

                               if (oIncTime != DateTime.MaxValue && oIncTime > oNow)
                               {
                                   if (htImages == null)
                                   {
                                       htImages = new List<DatedItem>();
                                       DatedItems.Add(keyString, htImages);
                                   }

                                   // I'm setting the unknown image tate (eIMAGE_STATE) here wo we can change it at runtime
                                   // if needed so we don't have to create additional objects
                                   DatedItem datedItem = new DatedItem( DatedItem.CalendarTypeEnum.Future,
                                                                        vp,
                                                                        oIncTime.ToUniversalTime(),
                                                                        null,  // image history
                                                                        oImageJob,
                                                                        oImageJob.Type,
                                                                        eIMAGE_STATE.UNKNOWN,
                                                                        eIMAGE_REASON.IMAGE_SCHEDULED,
                                                                        oImageJob.ID,
                                                                        oVolId,
                                                                        oImageJob.DisplayName,
                                                                        oImageJob.Enabled ? DatedItem.EnabledTypeEnum.Enabled : DatedItem.EnabledTypeEnum.Disabled );

                                   htImages.Add(datedItem);
                               }

                               // Only want to do this once
                               if (keyString == sScheduled + Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS"))
                               {
                                   break;
                               }
                           }
                       }
                   } while (oStartTime < oRangeEndDate || oIncTime < oRangeEndDate);
               }
           }

           // get the history
           Volume oSourceVolume = null;
           foreach (Volume oVol in vp.Volumes)
           {
               if (oSourceVolume == null)
               {
                   oSourceVolume = oVol;
               }
               if (oVol.System)
               {
                   oSourceVolume = oVol;
               }

               string keyString = sHistory + oVol.ID;
 
               object[] arrImages = (object[])((IVolume3)oVol).get_ImagesEx( eIMAGE_FILTER.FULL_INC_BASE );

               if (arrImages != null && arrImages.Length != 0)
               {
                   Stack stack = new Stack();  // we're just using the stack to make the element go in reverse order
                   foreach (IImage4 image in arrImages)
                   {
                       stack.Push(image);
                   }

                   DateTime oNow = DateTime.MinValue;
                   DateTime oPrevious = DateTime.MinValue;

                   if (stack.Count > 0)
                   {
                       oPrevious = ((IImage4)stack.Peek()).Timestamp; // remember the date from the first item
                   }

                   int dayCount = 0;
                   List<DatedItem> htImages = (List<DatedItem>) DatedItems[keyString];
                   if (htImages == null)
                   {
                       htImages = new List<DatedItem>();
                       DatedItems.Add(keyString, htImages);
                   }

                   foreach (IImage4 image in stack)
                   {
                       oNow = image.Timestamp;
                       if (oPrevious.Date == oNow.Date)  // compare only the date portion
                       {
                           dayCount++;
                       }
                       else
                       {
                           dayCount = 1;   // reset
                       }

                       if (dayCount <= DAILY_HISTORY_LIMIT)
                       {
                           DatedItem datedItem = new DatedItem( DatedItem.CalendarTypeEnum.History,
                                                                vp,
                                                                image.Timestamp,
                                                                image,
                                                                null,  // no image job
                                                                image.Type,
                                                                image.State,
                                                                image.Reason,
                                                                image.JobID,
                                                                oVol.ID,
                                                                image.DisplayJobName,
                                                                DatedItem.EnabledTypeEnum.None );

                           htImages.Add(datedItem);
                       }

                       oPrevious = image.Timestamp;
                   }
               }
           }

           // query for FF backup history
           if (this.m_bshowFileFolder)
           {
               // get the list of all history file and folder items
               try
               {
                   object[] ffHist = (object[])((VProAuto.IProtectorAuto4)vp.Protector).get_ffbHistoryEx((VProObj.eIMAGE_FILTER)((int)eIMAGE_FILTER.FULL_INC_BASE), true);

                   if (ffHist != null && ffHist.Length != 0)
                   {
                       Stack stack = new Stack();  // we're just using the stack to make the element go in reverse order
                       foreach (FileFolderHistory fileFolderHistory in ffHist)
                       {
                           stack.Push(fileFolderHistory);
                       }

                       DateTime oNow = DateTime.MinValue;
                       DateTime oPrevious = DateTime.MinValue;

                       if (stack.Count > 0)
                       {
                           oPrevious = ((IFileFolderHistory)((FileFolderHistory)stack.Peek())).ModDate; // remember the date from the first item
                       }

                       int dayCount = 0;

                       string keyString = sHistory + Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS");
                       List<DatedItem> htImages = (List<DatedItem>) DatedItems[keyString];
                       if (htImages == null)
                       {
                           htImages = new List<DatedItem>();
                           DatedItems.Add(keyString, htImages);
                       }

                       foreach (FileFolderHistory fileFolderHistory in stack)
                       {
                           oNow = ((IFileFolderHistory)fileFolderHistory).ModDate;
                           if (oPrevious.Date == oNow.Date)  // compare only the date portion
                           {
                               dayCount++;
                           }
                           else
                           {
                               dayCount = 1;   // reset
                           }

                           if (dayCount <= DAILY_HISTORY_LIMIT)
                           {
                               // make a fake IImage4 object so we can reuse some old code
                               IImage4 image4History = CreateImageHistoryFromFFHistory(vp, oSourceVolume.ID, fileFolderHistory);

                               DatedItem datedItem = new DatedItem( DatedItem.CalendarTypeEnum.History,
                                                                    vp,
                                                                    fileFolderHistory.ModDate,
                                                                    image4History,
                                                                    null,  // no image job
                                                                    fileFolderHistory.Type,
                                                                    fileFolderHistory.State,
                                                                    fileFolderHistory.ImageReason,
                                                                    fileFolderHistory.ImageJobID,
                                                                    fileFolderHistory.Source, // FF doesn't have volume IDs
                                                                    fileFolderHistory.DisplayName,
                                                                    DatedItem.EnabledTypeEnum.None );

                               htImages.Add(datedItem);
                           }

                           oPrevious = ((IFileFolderHistory)fileFolderHistory).ModDate;
                       }
                   }
               }
               catch (Exception)
               {
               }
           }
       }

       public void UpdateTimelineUI()
       {
           this.timeLineItems.Clear();
           ResetTimelineThread();
       }

       private void ResetTimelineThread()
       {
           if (backgroundWorkerUpdateTimeline != null)
           {
               backgroundWorkerUpdateTimeline.CancelAsync();
               backgroundWorkerUpdateTimeline = null;
           }

           backgroundWorkerUpdateTimeline = new System.ComponentModel.BackgroundWorker();
           backgroundWorkerUpdateTimeline.WorkerSupportsCancellation = true;
           backgroundWorkerUpdateTimeline.DoWork +=
               new System.ComponentModel.DoWorkEventHandler(backgroundWorkerUpdateTimeline_DoWork);
           backgroundWorkerUpdateTimeline.RunWorkerAsync(this.theConnection);
       }
 
       private void backgroundWorkerUpdateTimeline_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
       {
           try
           {
               VProConnection vp = (VProConnection)this.theConnection;
               if (vp == null || !vp.IsConnected || vp.Volumes == null)
               {
                   ProtectorUtils.OutputDebugInfo("PageStatusTimeLine.backgroundWorkerUpdateTimeline_DoWork returned because of no connection");
                   Initializing = false;                                           
                   return;
               }

               this.DoSetCursor(Cursors.WaitCursor);

               GetJobAndHistoryInformation();

               if (vp.Volumes != null)
               {
                   Volume oSourceVolume = null;
                   TimeLineItem itemHeldBackFromAdd = null;
                   DateTime itemOldDate = DateTime.MinValue;
                   eIMAGE_STATE itemState = eIMAGE_STATE.UNKNOWN;
                   bool bHistoryIconUsed = false;
                   bool bDisabledIconUsed = false;
                   int sameDayCount = 0;
                   String oldDisplayName = null;
                   bool bFutureDividerUsed = false;

                   foreach (Volume oVol in vp.Volumes)
                   {
                       bool bADriveElementFound = false;

                       string historyKeyString = sHistory + ((IVolume)oVol).ID;
                       List<DatedItem> historyList = (List<DatedItem>)DatedItems[historyKeyString];
                       
                       itemHeldBackFromAdd = null;
                       itemOldDate = System.DateTime.MinValue;
                       itemState = eIMAGE_STATE.UNKNOWN;
                       bHistoryIconUsed = false;
                       bDisabledIconUsed = false;
                       sameDayCount = 0;
                       oldDisplayName = null;
                       bFutureDividerUsed = false;
                       if (historyList != null)
                       {
                           historyList.Sort();
                           foreach (DatedItem item in historyList)
                           {
                               DateTime date = item.RunDate.ToLocalTime();

                               if (date.Date != itemOldDate.Date)
                               {
                                   sameDayCount = 1;
                               }
                               else
                               {
                                   sameDayCount++;
                               }

                               itemState = item.State;
                               if (item.CalendarType == DatedItem.CalendarTypeEnum.History && sameDayCount <= DAILY_HISTORY_LIMIT)
                               {
                                   AddAnyTimeLineItem(item, oVol, ref itemHeldBackFromAdd, ref itemOldDate, itemState, ref bHistoryIconUsed, ref bDisabledIconUsed, ref bFutureDividerUsed, oldDisplayName, sameDayCount);
                                   oldDisplayName = item.DisplayName;
                                   bADriveElementFound = true;
                               }
                           }
                       }

                       string futureKeyString = sScheduled + VProUtils.GetVolumeID(oVol);
                       List<DatedItem> futureList = (List<DatedItem>)DatedItems[futureKeyString];

                       if( ((IVolume)oVol).Valid )
                       {
                           if( oSourceVolume == null )
                           {
                               oSourceVolume = oVol;
                           }

                           if( ((IVolume)oVol).System )
                           {
                               oSourceVolume = oVol;
                           }
                       }

                       if (futureList != null)
                       {
                           futureList.Sort();
                           foreach (DatedItem item in futureList)
                           {
                               DateTime date = item.RunDate.ToLocalTime();

                               if (date.Date != itemOldDate.Date)
                               {
                                   sameDayCount = 1;
                               }
                               else
                               {
                                   sameDayCount++;
                               }

                               if (item.CalendarType == DatedItem.CalendarTypeEnum.Future)
                               {
                                   AddAnyTimeLineItem(item, oVol, ref itemHeldBackFromAdd, ref itemOldDate, itemState, ref bHistoryIconUsed, ref bDisabledIconUsed, ref bFutureDividerUsed, oldDisplayName, sameDayCount);
                                   oldDisplayName = item.DisplayName;
                                   bADriveElementFound = true;
                               }
                           }
                       }

                       // all done and do we have a leftover here?
                       if (itemHeldBackFromAdd != null)
                       {
                           timeLineItems.Add(itemHeldBackFromAdd);
                           DoAddTimeLineItem(itemHeldBackFromAdd);
                           bADriveElementFound = true;
                       }

                       // If there're no history and no schedules, we still create an empty column whose whole body is eyecatching
                       if (!bADriveElementFound)
                       {
                           DateTime starttime = System.DateTime.Today.AddHours(1);
                           DateTime endtime = starttime.AddMinutes(1);

                           TimeLineItem identifier = new TimeLineItem();
                           identifier.StartTime = starttime;
                           identifier.EndTime = endtime;
                           VolumeStatus volStatus = new VolumeStatus(oVol);

                           identifier.Color = System.Drawing.Color.White;
                           identifier.TextColor = System.Drawing.Color.Red;
                           identifier.CategoryName = ((IVolume)oVol).ID;
                           identifier.CategoryDisplayName = VProUtils.GetVolumeDisplayText(oVol);
                           identifier.ShowMenu = false;
                           identifier.Tag = volStatus;

                           DoAddTimeLineItem(identifier);
                       }
                   }
   
                   List<DatedItem> historyList2 = (List<DatedItem>)DatedItems[(sHistory + Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS"))];

                   bool bFFElementFound = false;
                   itemHeldBackFromAdd = null;
                   itemOldDate = System.DateTime.MinValue;
                   itemState = eIMAGE_STATE.UNKNOWN;
                   bHistoryIconUsed = false;
                   bDisabledIconUsed = false;
                   sameDayCount = 0;
                   oldDisplayName = null;
                   bFutureDividerUsed = false;
                   if (historyList2 != null)
                   {
                       historyList2.Sort();
                       foreach (DatedItem item in historyList2)
                       {
                           DateTime date = item.RunDate.ToLocalTime();

                           if (date.Date != itemOldDate.Date)
                           {
                               sameDayCount = 1;
                           }
                           else
                           {
                               sameDayCount++;
                           }

                           itemState = item.State;
                           if (item.CalendarType == DatedItem.CalendarTypeEnum.History && sameDayCount <= DAILY_HISTORY_LIMIT)
                           {
                               // don't send over the source volume here because we're concatenating the file and
                               // folder track for all FF jobs.
                               AddAnyTimeLineItem(item, null, ref itemHeldBackFromAdd, ref itemOldDate, itemState, ref bHistoryIconUsed, ref bDisabledIconUsed, ref bFutureDividerUsed, oldDisplayName, sameDayCount);                                oldDisplayName = item.DisplayName;
                               bFFElementFound = true;
                           }
                       }
                   }

                   List<DatedItem> futureList2 = (List<DatedItem>)DatedItems[(sScheduled + Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS"))];

                   if (futureList2 != null)
                   {
                       futureList2.Sort();
                       foreach (DatedItem item in futureList2)
                       {
                           DateTime date = item.RunDate.ToLocalTime();

                           if (date.Date != itemOldDate.Date)
                           {
                               sameDayCount = 1;
                           }
                           else
                           {
                               sameDayCount++;
                           }

                           // future are items are always rendered regardless of item.State
                           if (item.CalendarType == DatedItem.CalendarTypeEnum.Future)
                           {
                               // don't send over the source volume here because we're concatenating the file and
                               // folder track for all FF jobs.
                               AddAnyTimeLineItem(item, null, ref itemHeldBackFromAdd, ref itemOldDate, itemState, ref bHistoryIconUsed, ref bDisabledIconUsed, ref bFutureDividerUsed, oldDisplayName, sameDayCount);
                               oldDisplayName = item.DisplayName;
                               bFFElementFound = true;
                           }
                       }
                   }

                   // all done and do we have a leftover here?
                   if (itemHeldBackFromAdd != null)
                   {
                       timeLineItems.Add(itemHeldBackFromAdd);
                       DoAddTimeLineItem(itemHeldBackFromAdd);
                       bFFElementFound = true;
                   }

                   // If there're no history and no schedules, we still create an empty column whose whole body is eyecatching
                   if (!bFFElementFound && this.m_bshowFileFolder)
                   {
                       DateTime starttime = System.DateTime.Today.AddHours(1);
                       DateTime endtime = starttime.AddMinutes(1);

                       TimeLineItem identifier = new TimeLineItem();
                       identifier.StartTime = starttime;
                       identifier.EndTime = endtime;

                       FileFolderStatus ffStatus = new FileFolderStatus();

                       identifier.Color = System.Drawing.Color.White;
                       identifier.TextColor = System.Drawing.Color.Red;
                       identifier.CategoryName = Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS");
                       identifier.ShowMenu = false;
                       identifier.Tag = ffStatus;

                       DoAddTimeLineItem(identifier);
                   }
               }

               if (bTimeLineNeverDisplayed)
               {
                   // this is only called the first time it is displayed
                   DoSetTimeLineDates(DateTime.Today);
                   DoSetScrollBarToSelectedDate();
               }
               else
               {
                   DoSetTimeLineDates(m_userSelectedDisplayDate);
                   
                   if (m_bDisplayDateChanged)
                   {
                       DoSetScrollBarToSelectedDate();
                   }
               }

               this.DoOnDatesDisplayedChanged();

               if (this.timeLine.alOrderedVisibleCategories.Count > 0)
               {
                   // TimeLine item selection gets reset once we reset the call to timelines 
                   // above, so this is done as kind of a workaround.  Only sets the first value 
                   // if no selection was made, otherwise it resets the selection to what it was.
                   if (this.TimeLine.SelectedIndex == -1)
                   {
                       // set to the first row
                       this.DoOnSelectedIndexChanged(0);
                   }
                   else
                   {
                       // leave it in it's place
                       this.DoOnSelectedIndexChanged(this.TimeLine.SelectedIndex);
                   }
               }

               m_userSelectedDisplayDate = this.TimeLine.DisplayDate;
               m_bDisplayDateChanged = false;  // ok... we're done so reset the flag

               this.bTimeLineNeverDisplayed = false;

               PageStatusTimeLine.gInitializing = false;
           }
           catch (Exception ex)
           {
               PageStatusTimeLine.gInitializing = false;

               this.DoShowUpdatingSchedule(true);
               System.Diagnostics.Trace.WriteLine(ex);
           }

           finally
           {
               this.DoSetCursor(Cursors.Default);
           }
       }

       static private IImage4 CreateImageHistoryFromFFHistory(VProConnection currentConnection, string FFVolumeID, FileFolderHistory ffh)
       {
           IImage4 dummyImage = new ImageClass();
           FolderLocation dummyFolderLocation = new FolderLocation();

           FolderLocation originalJobSimulatedLocation = null;

           try
           {
               ImageJob imageJob = (ImageJob)currentConnection.Protector.get_ImageJob(((IFileFolderHistory)ffh).ImageJobID);
               originalJobSimulatedLocation = (FolderLocation)((IImageJob)imageJob).get_Location(FFVolumeID);
           }
           catch (Exception)
           {
               // even if the job no longer exists, we still want to commit the history record,
               // so just move on, the original location may not exist any more.
           }

           if (originalJobSimulatedLocation != null)
           {
               dummyFolderLocation = originalJobSimulatedLocation;
           }
           else
           {
               // the History does not have ID of the source volume, so just assign the file name with the path of source and assume this is a direct file
               dummyFolderLocation.FileSpec    = ((IFileFolderHistory)ffh).Destination;
               dummyFolderLocation.Name        = ((IFileFolderHistory)ffh).Destination;
               dummyFolderLocation.Path        = ((IFileFolderHistory)ffh).Destination;
               dummyFolderLocation.DisplayName = ((IFileFolderHistory)ffh).Destination;
               dummyFolderLocation.Extension   = "";
           }

           dummyImage.Location = (IImageLocation)dummyFolderLocation;
           dummyImage.Compression = eIMAGE_COMPRESSION.NONE;
           dummyImage.Description = ((IFileFolderHistory)ffh).HistoryFile;
           dummyImage.DisplayJobName = ((IFileFolderHistory)ffh).DisplayName;
           dummyImage.Encryption = eIMAGE_ENCRYPTION.NONE;
           dummyImage.JobID = ((IFileFolderHistory)ffh).ImageJobID;
           dummyImage.Reason = ((IFileFolderHistory)ffh).ImageReason;
           dummyImage.State = ((IFileFolderHistory)ffh).State;
           dummyImage.Timestamp = ((IFileFolderHistory)ffh).ModDate;
           dummyImage.Type = eIMAGE_TYPE.FILE_BACKUP;

           return dummyImage;
       }

       private void AddAnyTimeLineItem(DatedItem item, Volume vol, ref TimeLineItem tmlItem, ref DateTime previousDate, eIMAGE_STATE historyState, ref bool bHistoryIconUsed, ref bool bDisabledIconUsed, ref bool bFutureDividerLineUsed, string previousDisplayName, int sameDayCount)
       {
           try
           {

               DateTime date = item.RunDate;
               date = date.ToLocalTime();
               date = date.Date;
               DateTime starttime = date.AddHours(1);
               DateTime endtime = starttime.AddHours(23);

               //Add a default.
               System.Drawing.Color barColor = System.Drawing.Color.White;
               string typeStr = "";
               string typeStrLong = "";
               string reasonStr = "";
               int imageID = ImageService.GetImageIndex(ImageService.Image16.None);

               if ((tmlItem != null) && (starttime.Date != previousDate.Date))
               {
                   timeLineItems.Add(tmlItem); //we're done with this timeline element.
                   DoAddTimeLineItem(tmlItem);

                   bHistoryIconUsed = false;
               }

               GetTypeAndReason(item, ref barColor, ref typeStr, ref typeStrLong, ref reasonStr);
               imageID = GetImageID(starttime, previousDate, ref bHistoryIconUsed, ref bDisabledIconUsed, historyState, item.ImageType, item.EnabledType, item.CalendarType);

               if (starttime.Date != previousDate.Date)
               {    //single item
                   tmlItem = new TimeLineItem();
                   List<object> tagAry = new List<object>();
                   tmlItem.StartTime = starttime;
                   tmlItem.EndTime = endtime;
                   tmlItem.Text = typeStr;
                   tmlItem.Color = barColor;
                   switch (item.CalendarType)
                   {
                       case PageStatusTimeLine.DatedItem.CalendarTypeEnum.Future:
                           tmlItem.ToolTipText = item.DisplayName != "" ? item.DisplayName : VProUtils.GetVolumeDisplayText(vol);
                           tmlItem.ToolTipText += " - " + item.RunDate.ToLocalTime().ToShortTimeString();

                           VProScheduler.IPQTask2 oTask = (VProScheduler.IPQTask2)item.ImageJob.IncrementalTask;

                           if (oTask == null)
                           {
                               oTask = (VProScheduler.IPQTask2)item.ImageJob.Task;
                           }

                           if(oTask!=null)
                           {
                               String intervalString = oTask.DailyRepeatIntervalDisplayName;
                               if( intervalString.Length>0 )
                               {
                                   tmlItem.ToolTipText += " (" + intervalString + ")";
                               }
                           }

                           if (item.EnabledType == DatedItem.EnabledTypeEnum.Disabled)
                           {
                               tmlItem.ToolTipText += " " + Resources.StringTable.GetString("DISABLED");
                           }

                           bFutureDividerLineUsed = true;
                           break;

                       case PageStatusTimeLine.DatedItem.CalendarTypeEnum.History:
                           tmlItem.ToolTipText = item.DisplayName != "" ? item.DisplayName : VProUtils.GetVolumeDisplayText(vol);
                           tmlItem.ToolTipText += "\n";
                           tmlItem.ToolTipText += "\t" + item.RunDate.ToLocalTime().ToShortTimeString() + " " + reasonStr + " " + typeStrLong;
                           break;

                       default:
                           break;
                   }

                   if (item.ImageType == eIMAGE_TYPE.FILE_BACKUP || item.ImageType == eIMAGE_TYPE.FILE_SYNC)
                   {
                       tmlItem.CategoryName = Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS");
                       tmlItem.CategoryDisplayName = Resources.StringTable.GetString("TIMELINE_FILES_AND_FOLDERS");
                   }
                   else
                   {
                       tmlItem.CategoryName = vol.ID;
                       tmlItem.CategoryDisplayName = VProUtils.GetVolumeDisplayText(vol);
                   }

                   tmlItem.Tag = tagAry;

                   if (item.CalendarType == DatedItem.CalendarTypeEnum.History)
                   {
                       RestorePointItem restorePointItem = new RestorePointItem(item.VProConnection, vol, (VProObj.Image)item.ImageHistory);
                       tagAry.Add(restorePointItem);
                       tmlItem.Type = Resources.StringTable.GetString("TIMELINE_HISTORY");
                   }
                   else if (item.CalendarType == DatedItem.CalendarTypeEnum.Future)
                   {
                       int nItemProtType = GetDriveItemProtectionType(item);
                       ScheduleItem scheduleItem = new ScheduleItem((VProConnection)this.VProConnection, vol, item.ImageJob, nItemProtType);
                       tagAry.Add(scheduleItem);
                       tmlItem.Type = Resources.StringTable.GetString("TIMELINE_SCHEDULED");
                   }
               }
               else  //multiple items
               {
                   tmlItem.Type = Resources.StringTable.GetString("TIMELINE_MULTIPLE");

                   if (item.CalendarType == DatedItem.CalendarTypeEnum.History)
                   {
                       if (sameDayCount <= DAILY_HISTORY_LIMIT)
                       {
                           RestorePointItem restorePointItem = new RestorePointItem(item.VProConnection, vol, (VProObj.Image)item.ImageHistory);

                           // add to the tag list
                           ((List<object>)tmlItem.Tag).Add(restorePointItem);

                           AddToToolTip(item, previousDisplayName, ref bFutureDividerLineUsed, tmlItem, typeStrLong, reasonStr);
                       }
                   }
                   else if (item.CalendarType == DatedItem.CalendarTypeEnum.Future)
                   {
                       // Check for duplicate ImageJobIDs between sched and FF jobs
                       bool bAddScheduleItem = true;
                       foreach (Object scheduleItemTest in ((List<object>)tmlItem.Tag))
                       {
                           ScheduleItem sch = scheduleItemTest as ScheduleItem;
                           if (sch != null && ((IImageJob)((OtherJobItem)sch).ImageJob).ID == item.ImageJobID)
                           {
                               // Move onto the next, we don't need to add the same slot twice, they mean the same thing
                               bAddScheduleItem = false;
                               break;
                           } // end of if
                       } // end of foreach

                       if (bAddScheduleItem)
                       {
                           int nItemProtType = GetDriveItemProtectionType(item);

                           ScheduleItem scheduleItem = new ScheduleItem((VProConnection)this.VProConnection, vol, item.ImageJob, nItemProtType);

                           // add to the tag list
                           ((List<object>)tmlItem.Tag).Add(scheduleItem);

                           AddToToolTip(item, previousDisplayName, ref bFutureDividerLineUsed, tmlItem, typeStrLong, reasonStr);
                       }
                   }
               }

               tmlItem.ImageIndex = imageID;
               previousDate = starttime;   //we use this in the next loop iteration.


           }
           catch (Exception ex)
           {
               System.Diagnostics.Trace.WriteLine(ex);
           }
       }

       private static int GetDriveItemProtectionType(DatedItem item)
       {
           int type;
           switch (item.ImageType)
           {
               case eIMAGE_TYPE.UNKNOWN:
                   type = 0;
                   break;
               case eIMAGE_TYPE.FULL_BACKUP:
                   type = 2;
                   break;
               case eIMAGE_TYPE.FILE_BACKUP:
               case eIMAGE_TYPE.FILE_SYNC:
                   type = 1;
                   break;
               default:
                   type = 4;
                   break;
           }

           return type;
       }

       private static void AddToToolTip(DatedItem item, string previousDisplayName, ref bool bFutureDividerUsed, TimeLineItem tmlItem, string typeStrLong, string reasonStr)
       {
           switch (item.CalendarType)
           {
               case PageStatusTimeLine.DatedItem.CalendarTypeEnum.Future:
                   if (!bFutureDividerUsed)
                   {
                       tmlItem.ToolTipText += "\n" + "--------------------";
                       bFutureDividerUsed = true;
                   }
                   tmlItem.ToolTipText += "\n";
                   tmlItem.ToolTipText += item.DisplayName != "" ? item.DisplayName : VProUtils.GetVolumeDisplayText(item.Volume);
                   tmlItem.ToolTipText += " - " + item.RunDate.ToLocalTime().ToShortTimeString();

                   VProScheduler.IPQTask2 oTask = (VProScheduler.IPQTask2)item.ImageJob.IncrementalTask;

                   if (oTask == null)
                   {
                       oTask = (VProScheduler.IPQTask2)item.ImageJob.Task;
                   }

                   if (oTask != null)
                   {
                       String intervalString = oTask.DailyRepeatIntervalDisplayName;
                       if (intervalString.Length > 0)
                       {
                           tmlItem.ToolTipText += " (" + intervalString + ")";
                       }
                   }

                   if (item.EnabledType == DatedItem.EnabledTypeEnum.Disabled)
                   {
                       tmlItem.ToolTipText += " " + Resources.StringTable.GetString("DISABLED");
                   }

                   break;

               case PageStatusTimeLine.DatedItem.CalendarTypeEnum.History:
                   string displayName = item.DisplayName != "" ? item.DisplayName : VProUtils.GetVolumeDisplayText(item.Volume);
                   if (previousDisplayName != displayName)
                   {
                       tmlItem.ToolTipText += "\n" + displayName;
                   }
                   tmlItem.ToolTipText += "\n" + "\t" + item.RunDate.ToLocalTime().ToShortTimeString() + " " + reasonStr + " " + typeStrLong;
                   break;

               default:
                   break;
           }
       }

       private static void GetTypeAndReason(DatedItem item, ref System.Drawing.Color barColor, ref string typeStr, ref string typeStrLong, ref string reasonStr)
       {
           if (item.CalendarType == PageStatusTimeLine.DatedItem.CalendarTypeEnum.History)
           {
               switch (item.ImageType)
               {
                   case eIMAGE_TYPE.FULL_BACKUP:
                       typeStr = "";
                       typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_FULL");
                       break;
                   case eIMAGE_TYPE.BASIC_BACKUP:
                       typeStr = "";
                       typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_BASE");
                       break;
                   case eIMAGE_TYPE.SMART_BACKUP:
                       typeStr = "";
                       typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_CALCULATED_BASE");
                       break;
                   case eIMAGE_TYPE.INCREMENTAL:
                       typeStr = "";
                       typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_INCREMENTAL");
                       break;
                   case eIMAGE_TYPE.COMPRESSED:
                       typeStr = "";
                       typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_CONSOLIDATED");
                       break;
                   case eIMAGE_TYPE.FILE_BACKUP:
                       typeStr = "";
                       typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_FILE_FOLDER");
                       break;
                   case eIMAGE_TYPE.FILE_SYNC:
                       typeStr = "";
                       typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_FILE_FOLDER");
                       break;
                   default:
                       typeStr = "";
                       typeStrLong = Resources.StringTable.GetString("TIMELINE_JOB_UNKNOWN");
                       break;
               }

               switch (item.Reason)
               {
                   case eIMAGE_REASON.IMAGE_MANUAL:
                       barColor = System.Drawing.Color.Green;
                       reasonStr = Resources.StringTable.GetString("TIMELINE_MANUAL");
                       break;
                   case eIMAGE_REASON.IMAGE_SCHEDULED:
                       barColor = System.Drawing.Color.Blue;
                       reasonStr = Resources.StringTable.GetString("TIMELINE_SCHEDULED");
                       break;
                   case eIMAGE_REASON.IMAGE_TRIGGERED:
                       barColor = System.Drawing.Color.Yellow;
                       reasonStr = Resources.StringTable.GetString("TIMELINE_TRIGGERED");
                       break;
                   default:
                       barColor = System.Drawing.Color.White;
                       reasonStr = "";
                       break;
               }

           }
           else if (item.CalendarType == PageStatusTimeLine.DatedItem.CalendarTypeEnum.Future)
           {
               reasonStr = Resources.StringTable.GetString("TIMELINE_FUTURE_SCHEDULED");
           }
       }

       private int GetImageIDForSingleItem( eIMAGE_STATE state, eIMAGE_TYPE type, ref bool bHistoryIconUsed, ref bool bDisabledIconUsed, DatedItem.EnabledTypeEnum currentItemEnabledType, DatedItem.CalendarTypeEnum currentItemCalendarType)
       {
           int ret = ImageService.GetImageIndex( ImageService.Image16.None );

           if (currentItemCalendarType == PageStatusTimeLine.DatedItem.CalendarTypeEnum.Future)
           {
               if (currentItemEnabledType == DatedItem.EnabledTypeEnum.Enabled)
               {
                   switch (type)
                   {
                       case eIMAGE_TYPE.FULL_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.Green );
                           break;
                       case eIMAGE_TYPE.BASIC_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueToRightGreen );
                           break;
                       case eIMAGE_TYPE.SMART_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueToRightGreen );
                           break;
                       case eIMAGE_TYPE.INCREMENTAL:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueToRightGreen ); 
                           break;
                       case eIMAGE_TYPE.COMPRESSED:
                           ret = ImageService.GetImageIndex( ImageService.Image16.Green );
                           break;
                       case eIMAGE_TYPE.FILE_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.NavyDownArrowFuture );
                           break;
                       case eIMAGE_TYPE.FILE_SYNC:
                           ret = ImageService.GetImageIndex( ImageService.Image16.NavyDownArrowFuture );
                           break;
                   }
               }
               else
               {
                   bDisabledIconUsed = true;
                   switch (type)
                   {
                       case eIMAGE_TYPE.FULL_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueDefaultGreen );
                           break;
                       case eIMAGE_TYPE.BASIC_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueRightBlue );
                           break;
                       case eIMAGE_TYPE.SMART_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueRightBlue );
                           break;
                       case eIMAGE_TYPE.INCREMENTAL:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueRightBlue );
                           break;
                       case eIMAGE_TYPE.COMPRESSED:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueDefaultGreen );
                           break;
                       case eIMAGE_TYPE.FILE_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueDefaultNavy );
                           break;
                       case eIMAGE_TYPE.FILE_SYNC:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueDefaultNavy );
                           break;
                   }
               }
           }
           else
           {
               bHistoryIconUsed = true;

               if (state == eIMAGE_STATE.RECOVERABLE || (state == eIMAGE_STATE.WARNING))
               {
                   switch (type)
                   {
                       case eIMAGE_TYPE.FULL_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.None );
                           break;
                       case eIMAGE_TYPE.BASIC_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.NoneToRightYellow );
                           break;
                       case eIMAGE_TYPE.SMART_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.NoneToRightRedYellow );
                           break;
                       case eIMAGE_TYPE.INCREMENTAL:
                           ret = ImageService.GetImageIndex( ImageService.Image16.NoneToRightRedYellow );
                           break;
                       case eIMAGE_TYPE.COMPRESSED:
                           ret = ImageService.GetImageIndex( ImageService.Image16.NoneToRightRedYellow );
                           break;
                       case eIMAGE_TYPE.FILE_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.NoneYellowDownArrow );
                           break;
                       case eIMAGE_TYPE.FILE_SYNC:
                           ret = ImageService.GetImageIndex( ImageService.Image16.NoneYellowDownArrow );
                           break;
                   }
               }
               else if (state == eIMAGE_STATE.UNREADABLE)
               {
                   switch (type)
                   {
                       case eIMAGE_TYPE.FULL_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.YellowToRightRed );
                           break;
                       case eIMAGE_TYPE.BASIC_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.YellowRedRightBase );
                           break;
                       case eIMAGE_TYPE.SMART_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.YellowRedRight );
                           break;
                       case eIMAGE_TYPE.INCREMENTAL:
                           ret = ImageService.GetImageIndex( ImageService.Image16.YellowRedRight );
                           break;
                       case eIMAGE_TYPE.COMPRESSED:
                           ret = ImageService.GetImageIndex( ImageService.Image16.YellowRedRight );
                           break;
                       case eIMAGE_TYPE.FILE_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.YellowDownArrowError );
                           break;
                       case eIMAGE_TYPE.FILE_SYNC:
                           ret = ImageService.GetImageIndex( ImageService.Image16.YellowDownArrowError );
                           break;
                   }
               }
               else
               {
                   switch (type)
                   {
                       case eIMAGE_TYPE.FULL_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.Blue );
                           break;
                       case eIMAGE_TYPE.BASIC_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueRightLightBlueBase );
                           break;
                       case eIMAGE_TYPE.SMART_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueRightLightBlue );
                           break;
                       case eIMAGE_TYPE.INCREMENTAL:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueRightLightBlue );
                           break;
                       case eIMAGE_TYPE.COMPRESSED:
                           ret = ImageService.GetImageIndex( ImageService.Image16.BlueRightLightBlue );
                           break;
                       case eIMAGE_TYPE.FILE_BACKUP:
                           ret = ImageService.GetImageIndex( ImageService.Image16.NavyDownArrow );
                           break;
                       case eIMAGE_TYPE.FILE_SYNC:
                           ret = ImageService.GetImageIndex( ImageService.Image16.NavyDownArrow );
                           break;
                   }
               }
           }

           return ret;
       }

       private int GetImageID(DateTime startDate, DateTime previousDate, ref bool bHistoryIconUsed, ref bool bDisabledIconUsed, eIMAGE_STATE mostRecentHistoryState, eIMAGE_TYPE currentType, DatedItem.EnabledTypeEnum currentItemEnabledType, DatedItem.CalendarTypeEnum currentItemCalendarType)
       {
           // set this to some unused spot just in case ( case of the scheduled images backup job )
           int ret = ImageService.GetImageIndex( ImageService.Image16.ImageInvisible );

           if (startDate.Date != previousDate.Date)
           {
               return this.GetImageIDForSingleItem(mostRecentHistoryState, currentType, ref bHistoryIconUsed, ref bDisabledIconUsed, currentItemEnabledType, currentItemCalendarType);
           }
           if (currentItemCalendarType == PageStatusTimeLine.DatedItem.CalendarTypeEnum.History)
           {
               ret = GetImageIDForMultipleHistories(mostRecentHistoryState);
               bHistoryIconUsed = true;
           }
           else if (bHistoryIconUsed)
           {
               ret = GetImageIDForMultipleHistories(mostRecentHistoryState);
           }
           else if (bDisabledIconUsed && currentItemEnabledType == DatedItem.EnabledTypeEnum.Disabled)
           {
               ret = ImageService.GetImageIndex( ImageService.Image16.Gray );
           }
           else
           {
               ret = ImageService.GetImageIndex( ImageService.Image16.DarkBlue );
           }

           return ret;
       }

       private int GetImageIDForMultipleHistories ( eIMAGE_STATE currentState )
       {
           int ret = 0;
           switch (currentState)
           {
               case eIMAGE_STATE.RECOVERABLE:
               case eIMAGE_STATE.WARNING:
                   ret = ImageService.GetImageIndex(ImageService.Image16.ImageInvisible );
                   break;
               case eIMAGE_STATE.UNREADABLE:
                   ret = ImageService.GetImageIndex(ImageService.Image16.Red);
                   break;
               case eIMAGE_STATE.INCOMPLETE:
                   ret = ImageService.GetImageIndex(ImageService.Image16.White);
                   break;
               default:
                   break;
           }

           return ret;
       }
 
       private void SetScrollBarToSelectedDate()
       {
           DateTime oDisplayDate = GetSelectedDate();
           TimeSpan timeDifference = oDisplayDate.Date - this.TimeLine.StartDate;
           int availableWidth = this.TimeLine.grid.Width;
           int cellsPerScreen = (availableWidth + availableWidth % this.TimeLine.CellWidth) / (this.TimeLine.CellWidth ) / 2; 
           this.TimeLine.HorzScrollPosition = timeDifference.Days * this.TimeLine.CellWidth - cellsPerScreen * this.TimeLine.CellWidth;
       }

       /// <summary>
       /// m_userSelectedDisplayDate is the date that has been accessed last from spin control or from status timeline UI scroll bar
       /// </summary>
       /// <returns></returns>
       private DateTime GetSelectedDate()
       {
           DateTime oDisplayDate = DateTime.MaxValue;
           if (this.m_userSelectedDisplayDate == DateTime.MaxValue)
           {
               oDisplayDate = DateTime.Today;
           }
           else
           {
               oDisplayDate = this.m_userSelectedDisplayDate;
           }
           return oDisplayDate;
       }

       public DateTime GetAdjustedStartDate(DateTime displayDate)
       {
           return displayDate.AddDays(-7 * this.NumberOfWeeksBeyondSelectedDate);
       }

       /// <summary>
       /// this function is called when one of the following potentially effects start and end dates:
       /// 1) Page is showing for the first time
       /// 2) Displayed Date changed by getting spin value changed
       /// 3) Dates scroll bar changed
       /// </summary>
       public void SetTimeLineDates( DateTime displayDate )
       {
           this.TimeLine.StartDate = GetAdjustedStartDate(displayDate);
           this.TimeLine.DisplayDate = displayDate;

           SetEndDate(); // adjust here
       }

       private void SetEndDate()
       {
           this.TimeLine.EndDate = GetAdjustedEndDate(GetSelectedDate()).AddDays(1);
           this.MaximumSize = new System.Drawing.Size(this.TimeLine.AutoScrollMinWidth, CONTROL_HEIGHT_MAX);

           // this will adjust to grid's width requirement
           this.TimeLine.grid.AutoScrollMinSize = new System.Drawing.Size(this.TimeLine.AutoScrollMinWidth, CONTROL_HEIGHT_MAX);
       }

       private DateTime GetAdjustedEndDate(DateTime selectedDate)
       {
           return selectedDate.AddDays(7 * this.NumberOfWeeksBeyondSelectedDate);
       }

       public void ShowUpdatingSchedule(bool exceptionThrown)
       {
           this.TimeLine.ClearItemLists( );
       }

       public void SetCursor ( Cursor cursorType )
       {
           this.Cursor = cursorType;
       }

       #region Windows Forms Designer generated code

       /// <summary>
       /// Required designer variable.
       /// </summary>
       private System.ComponentModel.IContainer components = null;

       /// <summary>
       /// Clean up any resources being used.
       /// </summary>
       protected override void Dispose(bool disposing)
       {
           if (disposing && (components != null))
           {
               components.Dispose();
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
           this.timeLine = new VPro.GaldaLia.TimeLine();
           this.SuspendLayout();
           // 
           // timeLine
           // 
           this.timeLine.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
           this.timeLine.CellHeight = 25;
           this.timeLine.CellWidth = 42;
           this.timeLine.CurrentDateColor = System.Drawing.Color.LightYellow;
           this.timeLine.DisplayDateColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(207)))), ((int)(((byte)(248)))));
           this.timeLine.DayBackColor = System.Drawing.Color.White;
           this.timeLine.DayHeaderTextColor = System.Drawing.Color.Black;
           this.timeLine.GridBackColor = System.Drawing.Color.White;
           this.timeLine.GridHighlightWeekends = true;
           this.timeLine.GridLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(140)))), ((int)(((byte)(203)))));
           this.timeLine.GridSelRowColor = System.Drawing.Color.FromArgb(((int)(((byte)(186)))), ((int)(((byte)(207)))), ((int)(((byte)(248)))));
           this.timeLine.GridWeekendHighlightColor = System.Drawing.Color.FromArgb(((int)(((byte)(236)))), ((int)(((byte)(242)))), ((int)(((byte)(253)))));
           this.timeLine.HeaderGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
           this.timeLine.HeaderGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(134)))), ((int)(((byte)(214)))));
           this.timeLine.HeaderSubGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(193)))), ((int)(((byte)(246)))));
           this.timeLine.HeaderSubGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(240)))), ((int)(((byte)(253)))));
           this.timeLine.HeaderSubText = "Drives";
           this.timeLine.HeaderSubTextColor = System.Drawing.Color.Black;
           this.timeLine.HeaderText = "Backups";
           this.timeLine.HeaderTextColor = System.Drawing.Color.White;
           this.timeLine.HeaderTextMargin = 3;
           this.timeLine.HorzScrollPosition = 0;
           this.timeLine.Location = new System.Drawing.Point(0, 0);
           this.timeLine.MonthHeaderGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
           this.timeLine.MonthHeaderGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(90)))), ((int)(((byte)(134)))), ((int)(((byte)(214)))));
           this.timeLine.MonthHeaderTextColor = System.Drawing.Color.White;
           this.timeLine.Name = "timeLine";
           this.timeLine.RowHeaderExtraColor = System.Drawing.Color.FromArgb(((int)(((byte)(172)))), ((int)(((byte)(199)))), ((int)(((byte)(247)))));
           this.timeLine.RowHeaderGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(193)))), ((int)(((byte)(246)))));
           this.timeLine.RowHeaderGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(240)))), ((int)(((byte)(253)))));
           this.timeLine.RowHeaderMinWidth = 100;
           this.timeLine.RowHeaderSelGradientEnd = System.Drawing.Color.FromArgb(((int)(((byte)(8)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
           this.timeLine.RowHeaderSelGradientStart = System.Drawing.Color.FromArgb(((int)(((byte)(163)))), ((int)(((byte)(193)))), ((int)(((byte)(246)))));
           this.timeLine.RowHeaderSelTextColor = System.Drawing.Color.White;
           this.timeLine.RowHeaderTextColor = System.Drawing.Color.Black;
           this.timeLine.RowHeaderVisible = true;
           this.timeLine.SelectedIndex = -1;
           this.timeLine.SelectRows = true;
           this.timeLine.Size = new System.Drawing.Size(601, 157);
           this.timeLine.TabIndex = 0;
           this.timeLine.TicksDividerColor = System.Drawing.Color.FromArgb(((int)(((byte)(106)))), ((int)(((byte)(140)))), ((int)(((byte)(203)))));
           // 
           // PageStatusTimeLine
           // 
           this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
           this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
           this.Controls.Add(this.timeLine);
           this.Name = "PageStatusTimeLine";
           this.Size = new System.Drawing.Size(601, 157);
           this.ResumeLayout(false);

       }
       #endregion

       // Perpetrator to code editor.  Do not edit past this line.
       // End of generated stuff.
   } // End of PageStatusTimeLine
} // End of namespace VPro.GaldaLia
