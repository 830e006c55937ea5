using System;
using System.Collections;
using System.Linq;
using System.Windows.Forms;
using VProObj;

namespace VPro.GaldaLia
{
	/// <summary>
	/// List row for one backup job of a volume (or the file and folder job): its name, contents,
	/// destination, last and next run and off-site state.
	/// </summary>
	public class OtherJobItem : ListViewItem
	{
		/// <summary>
		/// These indexes follow the order in which ShowProperties fills the row, with Text as
		/// column 0. The comparer sorts by these numbers, so change both together.
		/// </summary>
		public const int COLUMN_NAME = 0;
		public const int COLUMN_CONTENTS = 1;
		public const int COLUMN_LOCATION = 2;
		public const int COLUMN_LAST_RUN = 3;
		public const int COLUMN_NEXT_RUN = 4;
		public const int COLUMN_OFFSITE = 5;

		protected VProConnection m_Connection;
		protected Volume m_Volume;
		protected ImageJob m_ImageJob;
		protected int m_iProtectionType;

		public OtherJobItem() { }

		public OtherJobItem(VProConnection conn, Volume vol, ImageJob job, int iProtectionType)
		{
			m_Connection = conn;
			m_Volume = vol;
			m_ImageJob = job;
			m_iProtectionType = iProtectionType;
		}

		public VProConnection Connection { get { return m_Connection; } }
		public Volume Volume { get { return m_Volume; } }
		public ImageJob ImageJob { get { return m_ImageJob; } set { m_ImageJob = value; } }
		public int iProtectionType { get { return m_iProtectionType; } }

		public bool bEnabled
		{
			// A job that does not expose IImageJob2 counts as enabled. So does a null job, because
			// the cast then yields null.
			get { IImageJob2 j = m_ImageJob as IImageJob2; return j == null || j.Enabled; }
		}

		public bool bJobValid
		{
			// A job with no volumes is not valid, even though it exists.
			get { return m_ImageJob != null && m_ImageJob.Volumes != null && m_ImageJob.Volumes.Length > 0; }
		}

		/// <summary>
		/// This hides ListViewItem.Name. A caller holding the row as a ListViewItem gets the base
		/// Name, not the job's display name.
		/// </summary>
		public new string Name
		{
			get { return m_ImageJob == null ? Resources.StringTable.GetString("UIM_NOT_APPLICABLE") : m_ImageJob.DisplayName; }
		}

		public string Type
		{
			get
			{
				if (m_ImageJob == null) return "";
				return VProUtils.GetImageTypeString(m_ImageJob.Type, eIMAGE_REASON.IMAGE_SCHEDULED);
			}
		}

		/// <summary>The volumes the job backs up, or "files and folders".</summary>
		public string Contents
		{
			get
			{
				if (m_ImageJob == null || m_ImageJob.Volumes == null) return "";
				// Volume ids are compared as strings. The file-and-folder id shows a fixed label
				// and every other id shows its volume text. The entries are joined with ", ".
				return string.Join(", ", m_ImageJob.Volumes.Select(v => Convert.ToString(v) == VProUtils.VOL_ID_FILE_FOLDER
					? Resources.StringTable.GetString("LABEL_FILES_AND_FOLDERS")
					: VProUtils.GetVolumeDisplayText(m_Connection, v)).ToArray());
			}
		}

		public string Location
		{
			get
			{
				if (m_ImageJob == null || m_ImageJob.Volumes == null || m_ImageJob.Volumes.Length == 0) return "";
				// Only the first volume's location is shown. The job is taken to write all of its
				// volumes to one place.
				return VProUtils.GetLocationDisplayPath(m_ImageJob.get_Location(m_ImageJob.Volumes[0]));
			}
		}

		public string DisplayLocation { get { return Location; } }

		public string LastRun
		{
			get
			{
				IImageJob2 j = m_ImageJob as IImageJob2;
				// Both DateTime.MinValue and the tick count that ConvertOtherJobItem calls date 0
				// mean the job has never run.
				if (j == null || j.LastBackup == DateTime.MinValue || j.LastBackup.Ticks == ConvertOtherJobItem.TICKS_EQUIVALENT_TO_DATE_0)
					return Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
				return j.LastBackup.ToLocalTime().ToString("g", VProUtils.GetFixedDateTimeFormatInfo());
			}
		}

		public string LastBackup { get { return LastRun; } }

		public string NextRun
		{
			get
			{
				VProScheduler.Task task = m_ImageJob == null ? null : m_ImageJob.Task as VProScheduler.Task;
				// No scheduler task, a disabled job or an invalid next run time all show "not
				// applicable". No time is computed in those cases.
				if (task == null || !bEnabled || !ProtectorUtils.IsNextRunTimeValid(task))
					return Resources.StringTable.GetString("UIM_NOT_APPLICABLE");
				return ProtectorUtils.GetNextRunTimeString(m_ImageJob, task);
			}
		}

		public string OffsiteStatus
		{
			get
			{
				if (!VProUtils.IsOffsiteConfigured(m_ImageJob)) return Resources.StringTable.GetString("LABEL_OFFSITE_NOT_CONFIGURED");
				return VProUtils.GetOffsiteSummaryText(m_ImageJob);
			}
		}

		public void ShowProperties()
		{
			// The row is rebuilt from scratch, so calling this again does not pile up sub-items.
			// The Adds must keep the COLUMN_ order.
			SubItems.Clear();
			Text = Name;
			SubItems.Add(Contents);
			SubItems.Add(DisplayLocation);
			SubItems.Add(LastRun);
			SubItems.Add(NextRun);
			SubItems.Add(OffsiteStatus);
			ShowIcons();
		}

		/// <summary>The job's glyph: kind (image, incremental, files) and whether it is enabled.</summary>
		public void ShowIcons()
		{
			// The file-and-folder glyph wins over the type. Otherwise eIMAGE_TYPE_BASE picks the
			// incremental glyph. Each kind has an enabled and a disabled variant.
			bool files = m_ImageJob != null && m_ImageJob.Volumes != null && m_ImageJob.Volumes.Any(v => Convert.ToString(v) == VProUtils.VOL_ID_FILE_FOLDER);
			bool inc = m_ImageJob != null && m_ImageJob.Type == eIMAGE_TYPE.eIMAGE_TYPE_BASE;
			ImageService.Image16 img = files
				? (bEnabled ? ImageService.Image16.IMAGETYPE_FOLDER_BACKUP : ImageService.Image16.IMAGETYPE_FOLDER_BACKUP_DISABLED)
				: inc ? (bEnabled ? ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP : ImageService.Image16.IMAGETYPE_IMAGE_INCREMENTAL_BACKUP_DISABLED)
				: (bEnabled ? ImageService.Image16.IMAGETYPE_IMAGE_BACKUP : ImageService.Image16.IMAGETYPE_IMAGE_BACKUP_DISABLED);
			ImageIndex = ImageService.GetImageIndex(img);
		}
	}

	/// <summary>Sorts job rows by the text of a column.</summary>
	public class OtherJobItemComparer : IComparer
	{
		public int Column;
		public bool Ascending;

		public OtherJobItemComparer(int column, bool ascending)
		{
			Column = column;
			Ascending = ascending;
		}

		public int Compare(object x, object y)
		{
			ListViewItem a = x as ListViewItem, b = y as ListViewItem;
			// A null or non-item sorts before a real row, and two of them are equal.
			if (a == null || b == null) return a == null ? (b == null ? 0 : -1) : 1;
			// A row with too few sub-items compares as empty text in that column.
			string sa = Column < a.SubItems.Count ? a.SubItems[Column].Text : "";
			string sb = Column < b.SubItems.Count ? b.SubItems[Column].Text : "";
			// This is a text comparison, current culture and case-insensitive. Sizes and dates
			// therefore sort by their displayed text, not by value.
			int r = string.Compare(sa, sb, StringComparison.CurrentCultureIgnoreCase);
			return Ascending ? r : -r;
		}
	}

	/// <summary>A row of a volume list; its Volume is what the pages read.</summary>
	public class VolumeItem : ListViewItem
	{
		/// <summary>The columns of the volume page (WizPageVolume); the mount point path is a sort key only.</summary>
		public enum ColumnIndex { NAME_COL = 0, SIZE_COL = 1, USED_SPACE_COL = 2, LAST_IMAGE_COL = 3, MOUNT_POINT_PATH_COL = 4 }

		private readonly VProConnection m_Connection;

		public VolumeItem(VProConnection conn, Volume volume)
		{
			m_Connection = conn;
			Volume = volume;
			// The name is set before the null check. A null volume gives a row with only its name.
			Text = VProUtils.GetVolumeDisplayText(volume);
			if (volume == null) return;
			SubItems.Add(UIMainUtils.GetSizeString(volume.Size));
			// Used space is Size minus FreeSpace.
			SubItems.Add(UIMainUtils.GetSizeString(volume.Size - volume.FreeSpace));
			SubItems.Add(volume.LastImage == null ? Resources.StringTable.GetString("UIM_NOT_APPLICABLE") : volume.LastImage.Timestamp.ToLocalTime().ToString("g"));
			// The mount point fills column 4, MOUNT_POINT_PATH_COL.
			SubItems.Add(volume.MountPoint ?? "");
		}

		public Volume Volume { get; set; }

		/// <summary>Shows the columns of the volume: name, then what the tag tells (e.g. its relation to the selection).</summary>
		public void ShowTagProperties(System.Collections.Generic.List<string> tags)
		{
			// This replaces the ColumnIndex layout with name, tags, file system and size. After
			// this call, ColumnIndex no longer matches the row.
			SubItems.Clear();
			Text = VProUtils.GetVolumeDisplayText(Volume);
			// A null tag list shows as empty text.
			SubItems.Add(tags == null ? "" : string.Join(", ", tags.ToArray()));
			if (Volume != null)
			{
				SubItems.Add(Volume.FileSystem ?? "");
				SubItems.Add(UIMainUtils.GetSizeString(Volume.Size));
			}
		}
	}

	public class VolumeItemComparer : OtherJobItemComparer
	{
		public VolumeItemComparer(int column, bool ascending) : base(column, ascending) { }
	}

	/// <summary>A checkable row for one backup job.</summary>
	public class ImageJobCheckedItem : ListViewItem
	{
		private readonly VProConnection m_Connection;

		public ImageJobCheckedItem(ImageJob job, VProConnection conn)
		{
			m_Connection = conn;
			ImageJob = job;
			ShowProperties();
		}

		public ImageJob ImageJob { get; private set; }

		public void ShowProperties()
		{
			SubItems.Clear();
			Text = ImageJob == null ? "" : ImageJob.DisplayName;
			// This row exists only to reuse the Contents and Location text. Neither of them reads
			// the volume or the protection type.
			OtherJobItem row = new OtherJobItem(m_Connection, null, ImageJob, 0);
			SubItems.Add(row.Contents);
			SubItems.Add(row.Location);
		}
	}

	/// <summary>A restore or copy destination (disk space) row: drive, disk, file system, size, type, sector size.</summary>
	public class DestinationItem : ListViewItem
	{
		public DestinationItem(Destination destination)
		{
			Destination = destination;
			IDestinationVolume volume = destination as IDestinationVolume;
			// The destination must not be null, since it is read at once.
			Text = destination.DisplayName;
			// Without a disk string, the disk number's text is shown.
			SubItems.Add(destination.DiskString ?? destination.Disk.ToString());
			// The file system column stays empty for a destination that is not a volume.
			SubItems.Add(volume == null ? "" : volume.FileSystem);
			SubItems.Add(UIMainUtils.GetSizeString(destination.Size));
			SubItems.Add(Resources.StringTable.GetString(destination.Logical ? "DESTINATION_TYPE_LOGICAL" : "DESTINATION_TYPE_PRIMARY"));
			SubItems.Add(destination.LogicalSectorSize.ToString());
		}

		public Destination Destination { get; private set; }
	}

	/// <summary>One file and folder backup of the history list.</summary>
	public class FFBItem : ListViewItem
	{
		public FFBItem(VProConnection conn, FileFolderHistory history)
		{
			Connection = conn;
			History = history;
			alFileFolderList = new ArrayList();
		}

		public VProConnection Connection { get; private set; }
		public FileFolderHistory History { get; private set; }
		public ArrayList alFileFolderList { get; private set; }
		/// <summary>
		/// With no history, the timestamp is DateTime.MinValue.
		/// </summary>
		public DateTime Timestamp { get { return History == null ? DateTime.MinValue : History.ModDate; } }

		/// <summary>The size of the backup's history file (the record of what was copied).</summary>
		public ulong uSize
		{
			// The size is 0 when there is no history or the history file no longer exists.
			get { return History == null || !System.IO.File.Exists(History.HistoryFile) ? 0 : (ulong)new System.IO.FileInfo(History.HistoryFile).Length; }
		}

		public IImageLocation Location
		{
			get
			{
				if (History == null) return null;
				// Each read builds a new location object from the history's destination path.
				FolderLocationClass loc = new FolderLocationClass();
				loc.Path = History.Destination;
				return loc;
			}
		}

		public string Filename { get { return History == null ? "" : History.HistoryFile; } }

		public void ShowProperties()
		{
			SubItems.Clear();
			Text = Timestamp.ToLocalTime().ToString("g", VProUtils.GetFixedDateTimeFormatInfo());
			SubItems.Add(UIMainUtils.GetSizeString(uSize));
			SubItems.Add(VProUtils.GetLocationDisplayPath(Location));
		}
	}

	/// <summary>One record of the engine's event log.</summary>
	public class EventItem : ListViewItem
	{
		/// <summary>The record as the event page reads it (record numbers are unsigned there).</summary>
		public class Record
		{
			internal Record(IEventLogRecord r) { Source = r; }
			public IEventLogRecord Source { get; private set; }
			public uint RecordNumber { get { return (uint)Source.RecordNumber; } }
		}

		public EventItem(IEventLogRecord record)
		{
			Event = new Record(record);
			Text = EntryTypeText;
			SubItems.Add(TimeGenerated.ToString());
		}

		public Record Event { get; private set; }
		public DateTime TimeGenerated { get { return Event.Source.TimeGenerated.ToLocalTime(); } }
		public string Message { get { return Event.Source.Message; } }
		/// <summary>
		/// This is always the product name and is never read from the record.
		/// </summary>
		public string Source { get { return UIMainUtils.GetProductName(); } }

		public eEVENTLOG_TYPE EntryType { get { return Event.Source.EventType; } }

		private string EntryTypeText
		{
			get
			{
				switch (EntryType)
				{
					case eEVENTLOG_TYPE.EVENTLOG_TYPE_ERROR: return Resources.StringTable.GetString("TITLE_ERROR");
					case eEVENTLOG_TYPE.EVENTLOG_TYPE_WARNING: return Resources.StringTable.GetString("TITLE_WARNING");
					// Any type other than error or warning, including an unknown one, shows as
					// information.
					default: return Resources.StringTable.GetString("TITLE_INFORMATION");
				}
			}
		}
	}

	public class EventItemComparer : IComparer
	{
		private readonly int m_Column;
		private readonly bool m_Ascending;

		public EventItemComparer(int column, bool ascending)
		{
			m_Column = column;
			m_Ascending = ascending;
		}

		public int Compare(object x, object y)
		{
			EventItem a = x as EventItem, b = y as EventItem;
			// Rows that are not EventItems compare as equal.
			if (a == null || b == null) return 0;
			// The date column (1) sorts in record order, which is the order of the times.
			int r = m_Column == 1 ? a.Event.RecordNumber.CompareTo(b.Event.RecordNumber)
				: string.Compare(a.SubItems[m_Column].Text, b.SubItems[m_Column].Text, StringComparison.CurrentCultureIgnoreCase);
			// Descending order simply negates the result.
			return m_Ascending ? r : -r;
		}
	}

	/// <summary>The list item a mouse position hit (its index, -1 for none).</summary>
	public class ItemHitTestEventArgs : EventArgs
	{
		public ItemHitTestEventArgs(int item, int subItem)
		{
			Item = item;
			SubItem = subItem;
		}

		public int Item { get; private set; }
		public int SubItem { get; private set; }
	}

	public class ValidateFailedEventArgs : EventArgs
	{
		public ValidateFailedEventArgs() { }
		public ValidateFailedEventArgs(string message) { Message = message; }
		public string Message { get; private set; }
	}

	public class IUnknownObtainedEventArgs : EventArgs
	{
		public IUnknownObtainedEventArgs() { }
		public IUnknownObtainedEventArgs(object unknown) { IUnknown = unknown; }
		public object IUnknown { get; private set; }
	}

	public class FolderSelChangedEventArgs : EventArgs
	{
		public FolderSelChangedEventArgs() { }
		public FolderSelChangedEventArgs(IntPtr pidl) { Pidl = pidl; }
		public IntPtr Pidl { get; private set; }
	}

	public class MultipleInstancesException : Exception
	{
		public MultipleInstancesException() { }
		public MultipleInstancesException(string message) : base(message) { }
	}
}
