/*
 * Models one backup location for a form and its property pages, built from a connection, an image
 * location, an optional volume and a default flag. The constructor settles the displayed drive
 * name and reads free and total disk space at once. InitImageRangeItems must run before the image
 * range list, the backup size totals or the image-based part of IsDriveCD mean anything. It walks
 * every volume and image on the connection, keeps images that IsInBackupLocation accepts, and
 * groups them into ImageRangeItem entries through GetMatchingBaseTime. Incrementals and matching
 * mounted drives are attached to those entries, then sizes are summed. The quota properties read
 * only the first job in alImageJobs, and they swallow any exception, returning false or 0.
 */
using System;
using System.IO;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using dotNetBase.Log;
using UIImages = VPro.GaldaLia.ImageService;
using UIImage16 = VPro.GaldaLia.ImageService.Image16;
using VPro.Resources;
using VProObj;
using VProAuto;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Represents a Backup Location item to be used in the BackupLocationForm and properties
	/// </summary>
	public class BackupLocationItem
	{
		/// <summary>
		/// May be null: the constructor then leaves m_Protector unset, InitImageRangeItems returns
		/// an empty list, and IsDriveCD skips the local drive check.
		/// </summary>
		private VProConnection m_Connection;
		private IProtectorAuto m_Protector;
		private IImageLocation m_imageLocation;
		// Displayed name of the drive
		private string m_sDrive;
        private Volume m_Volume;
		private bool m_bDefault;
		// List of ImageJob Objects
		private ArrayList m_alImageJobs = new ArrayList();
		// List of ImageRangeItem 
		private ArrayList m_alImageRangeItems;
		/// <summary>
		/// These three MB totals stay 0 until InitImageRangeItems fills them, and each call
		/// recomputes them.
		/// </summary>
		private ulong m_uSizeOfBackups; // Size in MB
		private ulong m_uSizeOfImageBackups; // Size in MB
		private ulong m_uSizeOfFileFolderBackups; // Size in MB
		/// <summary>
		/// Total and free space are filled once by the constructor through GetDiskSpace and are
		/// never refreshed.
		/// </summary>
		private ulong m_uSizeTotal;			// Size in bytes
		private ulong m_uSizeFreeSpace;			// Size in bytes

		public BackupLocationItem( VProConnection vProConn, IImageLocation imageLocation, Volume vol, bool bDefault)
		{
			m_Connection = vProConn;
			if ( vProConn != null )
				m_Protector = m_Connection.Protector;
			m_imageLocation = imageLocation;
            // A given volume supplies its mount point as the drive name; without one the drive is
            // derived from the image location.
            if (vol != null)
                m_sDrive = vol.MountPoint;
            else
                m_sDrive = UIMainUtils.GetBackupDrive(m_Connection, imageLocation);
            m_Volume = vol;
			m_bDefault = bDefault;
			VProUtils.GetDiskSpace( m_Connection, m_imageLocation, out m_uSizeFreeSpace, out m_uSizeTotal );
		}

        public Volume Volume
        {
            get { return m_Volume; }
        }

		// return the displayed name of the drive
		public string sDrive
		{
			get { return m_sDrive; }
		}

		public IImageLocation Location
		{
			get { return m_imageLocation; }
		}

		//returns true if drive is a CD drive
		public bool IsDriveCD
		{
			get
			{
				bool isCD = false;
				// Once image ranges exist, the first one decides: its image's location type
				// answers directly, true or false, and the drive check below is not reached.
				if ( m_alImageRangeItems != null && m_alImageRangeItems.Count > 0 )
				{
					ImageRangeItem img = m_alImageRangeItems[0] as ImageRangeItem;
					if ( img != null )
						return (img.Image.Location is OpticalLocation);
				}

				if ( m_Connection != null && m_Connection.IsLocalComputer )
					isCD = ProtectorUtils.IsDriveCD( m_Connection, m_sDrive );

				return isCD;
			}
		}

		// shows if this is the default backup location, that can't be deleted
		public bool Default
		{
			get { return m_bDefault; }
		}

		// return the list of ImageJobs
		public ArrayList alImageJobs
		{
			get { return m_alImageJobs; }
			set { m_alImageJobs = value; }
		}

		public ArrayList alImageRangeItems
		{
			get { return m_alImageRangeItems; }
		}

		// return the size of the drive in bytes
		public ulong uSizeOfDrive
		{
			get { return m_uSizeTotal; }
		}

		// return the size of free space in bytes
		public ulong uSizeOfFreeSpace
		{
			get { return m_uSizeFreeSpace; }
		}

		// return the size of all backups on this hard drive in MB
		public ulong uSizeOfBackups
		{
			get { return m_uSizeOfBackups; }
		}


		// return the size of all image backups on this hard drive in MB
		public ulong uSizeOfImageBackups
		{
			get { return m_uSizeOfImageBackups; }
		}


		// return the size of all File Backup backups on this hard drive in MB
		public ulong uSizeOfFileFolderBackups
		{
			get { return m_uSizeOfFileFolderBackups; }
		}

		public bool bSupportsSizeQuota
		{
			get
			{
				bool supportsSizeQuota = false;
				try
				{
					// Only the first job and the location of its first volume are consulted. An
					// empty volume array or a failed cast throws, and the catch turns that into
					// false.
					if (m_alImageJobs != null && m_alImageJobs.Count != 0)
					{
						IImageJob2 job2 = m_alImageJobs[0] as IImageJob2;
						if (job2 != null)
						{
							object[] jobVolumes = (object[])job2.Volumes;
							if (jobVolumes != null && job2.get_Location((string)jobVolumes[0]).SupportsSizeQuota)
							{
								supportsSizeQuota = true;
							}
						}
					}
				}
				catch (Exception)
				{

				}

				return supportsSizeQuota;
			}
		}

		public ulong uSizeQuotaMB
		{
			get
			{
				// Returns 0 when there are no jobs, the first job is not an IImageJob2, or reading
				// the value throws.
				ulong uSizeQuotaMB = 0;
				try
				{
					if( m_alImageJobs != null && m_alImageJobs.Count != 0 ) 
						{
							IImageJob2 job2 = m_alImageJobs[0] as IImageJob2;
							if( job2 != null )
							{
								uSizeQuotaMB = job2.SizeQuotaMB;
							}
						}
				}
				catch(Exception)
				{

				}

				return uSizeQuotaMB;
			}
		}

		public bool bOverSizeQuotaAutoCleanup
		{
			get
			{
				// Same first-job rule as the other quota properties: false on no job, wrong type
				// or exception.
				bool bAutoCleanup = false;

				try
				{
					if( m_alImageJobs != null && m_alImageJobs.Count != 0 )
					{
						IImageJob2 job2 = m_alImageJobs[0] as IImageJob2;
						if( job2 != null )
						{
							bAutoCleanup = job2.OverSizeQuotaAutoCleanup;
						}
					}
				}
				catch(Exception)
				{

				}

				return bAutoCleanup;
			}
		}

		public bool bNotifyOverSizeQuota
		{
			get
			{
				// Same first-job rule: false on no job, wrong type or exception.
				bool bNotifyOverSizeQuota = false;

				try
				{
					if( m_alImageJobs != null && m_alImageJobs.Count != 0 )
					{
						IImageJob2 job2 = m_alImageJobs[0] as IImageJob2;
						if( job2 != null )
						{
							bNotifyOverSizeQuota = job2.NotifyOverSizeQuota;
						}
					}
				}
				catch(Exception)
				{

				}

				return bNotifyOverSizeQuota;
			}
		}

		public override string ToString()
		{
            // Display precedence: a folder-type location with a volume shows the volume's display
            // name, any other volume shows the formatted volume text, and otherwise the drive name
            // is shown.
            if (m_imageLocation is IFolderLocation4 && m_Volume != null)
            {
                return m_Volume.DisplayName;
            }
            else if (m_Volume != null)
            {
                return VProUtils.GetVolumeDisplayText(m_Volume);
            }
            else
                return m_sDrive;
		}

		public ArrayList InitImageRangeItems()
		{
			DateTime startTime = ProtectorUtils.OutputDebugInfo(string.Format("BackupLocationItem InitImageRangeItems Start: {0}", this.sDrive));
			
			// The list is replaced on every call, so references handed out earlier keep the old
			// contents.
			m_alImageRangeItems = new ArrayList();
			if( m_Connection == null )
			{
				return m_alImageRangeItems;
			}

			ArrayList alMountedDrives = null;
			// Mounted drives are fetched once per call and then matched against each image's file
			// name.
			if ( Mount.GetNumberOfMountPoints() > 0 )
				alMountedDrives = Mount.GetMountedDrives();

			// Get Image List on this backup location
			m_uSizeOfBackups = 0;
			m_uSizeOfImageBackups = 0;
			m_uSizeOfFileFolderBackups = 0;

			// go through our list of volumes
			bool bFoundBackup = false;
            object[] vols = (object[])m_Connection.Volumes;
			if( vols != null )
			{
				foreach( Volume vol in vols )
				{
					// don't do anything with this volume if we have already found a backup
					// on this drive
					if( bFoundBackup == false && (m_sDrive!=null) && (m_sDrive.Length > 0) )  
					{
                        if (vol.DisplayName.IndexOf(m_sDrive) != -1)
							bFoundBackup = true;
					}

					// now go ahead and list the images
                    object[] images = vol.Images as object[];
					if(images!=null)
					{
						ImageRangeItem ri = null;
                        ImageSet imgs = null;

						foreach( VProObj.Image img in images )
						{
                            // An incomplete image that has offsite copies is left out of the
                            // ranges.
                            if (img.State == VProObj.eIMAGE_STATE.IMAGE_INCOMPLETE && VProUtils.HasOffsiteCopies(img))
                                continue;

							if( IsInBackupLocation( img.Location ) )
                            {
                                ArrayList alMounted = new ArrayList();
                                if (alMountedDrives != null && alMountedDrives.Count > 0)
                                {
                                    string filename = img.Filename;
                                    int i = filename.IndexOf("file:///");
                                    if (i != -1)
                                    {
                                        filename = filename.Substring(i + 8);
                                    }
                                    foreach (MountedDrive mounted in alMountedDrives)
                                    {
                                        if (mounted.sFileName == filename)
                                        {
                                            mounted.Image = img;
                                            alMounted.Add(mounted);
                                        }
                                    }
                                }
                                // Only these three types can start or join a range; incrementals
                                // reach a range only through the base image's set below.
                                if( (img.Type == VProObj.eIMAGE_TYPE.IMAGE_NORMAL)		     ||
                                    (img.Type == VProObj.eIMAGE_TYPE.IMAGE_POST_INCREMENTAL) ||
                                    (img.Type == VProObj.eIMAGE_TYPE.IMAGE_SYS_RUNNING))
                                {
                                    // An image joins an existing range when it has the same job
                                    // instance or timestamp; otherwise it starts a new range, and
                                    // that range's first image set receives any mounted drives.
                                    ri = GetMatchingBaseTime(img);

                                    if (ri == null)
                                    {
                                        ri = new ImageRangeItem(m_Connection, vol, img);
                                        m_alImageRangeItems.Add(ri);
                                        if (ri.alImageSet != null && ri.alImageSet.Count > 0)
                                        {
                                            imgs = ri.alImageSet[0] as ImageSet;
                                        }
                                    }
									else
                                    {
										imgs = ri.addImageSet(vol, img);
                                    }
								
									// add incrementals for normal backups
									if( img.Type == VProObj.eIMAGE_TYPE.IMAGE_NORMAL )
									{
										if( ri != null )
										{
											// Incrementals are looked up by the normal image's ID,
											// and incomplete ones with offsite copies are skipped
											// like base images.
											object[] incs = vol.get_ImageSet(img.ID) as object[];

											if( incs!= null )
											{
												foreach( VProObj.Image inc in incs )
												{
													if( (inc.Type == VProObj.eIMAGE_TYPE.IMAGE_INCREMENTAL) ||
														(inc.Type == VProObj.eIMAGE_TYPE.IMAGE_SYS_RUNNING_INCREMENTAL) )
													{
                                                        if (inc.State == VProObj.eIMAGE_STATE.IMAGE_INCOMPLETE && VProUtils.HasOffsiteCopies(inc))
                                                            continue;

														ri.addIncremental(vol, img, inc);
                                                    }
												}
											}
										}
                                    }
                                }

                                // Mounted drives go to the image set last assigned in this
                                // volume's image loop, and only when one has been assigned.
                                if (alMounted.Count != 0 && imgs != null)
                                {
                                    imgs.MountedDrives.AddRange(alMounted);
                                }
							}
						}
					}
				}
			}

			// Only ranges whose State is IMAGE_STATE_NONE count toward the image total.
			m_uSizeOfImageBackups = 0;
			foreach( ImageRangeItem ri in m_alImageRangeItems )
			{
				if( ri.State == VProObj.eIMAGE_STATE.IMAGE_STATE_NONE )
				{
					m_uSizeOfImageBackups += ri.uSize;
				}
			}

			// Get File/Folder backups on this backup location
			if( (m_sDrive!=null) && (m_sDrive.Length > 0) )
			{
				// File and folder backup size is looked up by drive name, so a location without a
				// drive name contributes 0.
				m_uSizeOfFileFolderBackups = UIMainUtils.GetFileBackupSize(m_Connection, m_sDrive);
			}

			// The overall total is the sum of the two parts, in MB.
			m_uSizeOfBackups = m_uSizeOfImageBackups + m_uSizeOfFileFolderBackups;
			ProtectorUtils.OutputDebugInfo("BackupLocationItem InitImageRangeItems end", startTime);

			return m_alImageRangeItems;
		}

		/// <summary>
		/// Decides whether an image location belongs here. For an external volume the two locations
		/// are compared directly. Otherwise the image's drive must start with this item's drive
		/// name, ignoring case, so a drive "D:\" accepts "D:\Backups". An empty or null drive on
		/// either side gives false.
		/// </summary>
		public bool IsInBackupLocation( IImageLocation imageLocation )
		{
			if ( imageLocation == null )
				return false;

            if (m_Volume is ExternalVolume)
            {
                return UIMainUtils.IsEqual(m_Connection, m_imageLocation, imageLocation);
            }
            else
            {
                string sDrive = UIMainUtils.GetBackupDrive( m_Connection, imageLocation );

                if ( sDrive == null || sDrive.Length == 0 )      
                    return false;   
                if ( !string.IsNullOrEmpty( m_sDrive ) && sDrive.StartsWith( m_sDrive, StringComparison.CurrentCultureIgnoreCase ) )
                    return true;   
            }
            
            
            return false;
		}

        /// <summary>
        /// Finds the existing range for an image, or null. For each range in order, when the
        /// range's image has a job instance ID, only the ID decides; otherwise equal timestamps
        /// match. The first match wins.
        /// </summary>
        private ImageRangeItem GetMatchingBaseTime(VProObj.Image img)
        {
            if (img == null)
            {
                return null;
            }
            IImage6 newImage = img as IImage6;
            IImage6 existingImage = null;
            // Check through our list of Image Range Items to see if this
            // Image is already represented there.
            foreach (ImageRangeItem itemIRC in m_alImageRangeItems)
            {
                existingImage = itemIRC.Image as IImage6;
                if (existingImage != null)
                {
                    //Compare by Job Instance ID if that has been set
                    if (!string.IsNullOrEmpty(existingImage.JobInstanceId))
                    {
                        if (existingImage.JobInstanceId != newImage.JobInstanceId)
                            continue;
                        return itemIRC;
                    }
                    else
                    {
                        //Compare by Timestamp
                        if (existingImage.Timestamp == newImage.Timestamp)
                        {
                            return itemIRC;
                        }
                    }
                }
            }
            return null;
        }
	} // public class BackupLocationItem
}
