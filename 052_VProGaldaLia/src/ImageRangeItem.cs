using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Security;
using System.Windows.Forms;
using System.Collections;

using VPro;
using NetFwTypeLib;
using VPro.GaldaLia.Resources;
using EventMonitors;
using UI.Common;
using System.Globalization;

namespace VPro.GaldaLia
{
	/// <summary>
	/// Represents a single item in the list of restore history items.
	/// A single ' item ' may represent several physical images, e.g. base and incrementals.
	/// Each item is associated with a single volume, but may consist of several collections of images from that particular volume.
	/// Each collection of images is described in ImageSet class.
	/// </summary>
	public class ImageRangeItem
	{
		/// <summary>
		/// Each entry is an ImageSet for this item's volume; the constructor always adds one, so
		/// index 0 exists for every instance built here.
		/// </summary>
		private ArrayList m_alImageSets = new ArrayList();
		private bool m_bIncrementals;
		private VProConnection m_Connection;

		private VProObj.Image img;
		
		public ImageRangeItem(VProConnection conn, VProObj.Volume vol, VProObj.Image img)
		{
			m_Connection = conn;
			this.img = img;
			ImageSet imageSet = new ImageSet(m_Connection, vol, img);
			m_alImageSets.Add(imageSet);
			// Only a base image can have incrementals chained to it, so the flag starts true for a
			// base even before any incremental is added.
			if (img.Type == VProObj.eIMAGE_TYPE.IMAGETYPE_BASE)
				m_bIncrementals = true;
		}

		public VProObj.Image Image
		{
			get
			{ 
				return img; 
			}
		}

		/// <summary>
		/// Returns list of ImageSets
		/// </summary>
		public ArrayList alImageSet
		{ 
			get
			{ 
				return m_alImageSets; 
			}
		}

		/// <summary>
		/// True if this image collection has incrementals
		/// </summary>
		public bool bIncrementals
		{ 
			get
			{ 
				return m_bIncrementals; 
			}
		}

		/// <summary>
		/// Returns the date and time of the earliest image in this image collection
		/// </summary>
		public DateTime RangeBegin
		{
			get
			{
				// Starts at MaxValue so any set's date replaces it; with no sets the property
				// would return MaxValue.
				DateTime rb = DateTime.MaxValue;
				try
				{
					foreach (ImageSet imageSet in m_alImageSets)
					{
						// image collections are composed of sets of images having same base image. So, all images in imageSet
						// are from same volume and all are created with backup job.
						// Each imageSet may have several images should belong to different image sets.
						// However because we add all of them into one image range item - we treat them as image set.
						if (imageSet.RangeBegin < rb)
							rb = imageSet.RangeBegin;
					}
				}
				catch (Exception ex)
				{
					Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(IntPtr.Zero,
						StringTable.GetString("TITLE_ERROR"),
						resultVolumeHistory,
						ex.Message,
						VProUtils.MessageFlags.Error);
				}
				return rb;
			}
		}

		/// <summary>
		/// Returns the date and time of the latest image in this image collection
		/// </summary>
		public DateTime RangeEnd
		{
			get
			{
				// Starts at MinValue so any set's date replaces it; with no sets the property
				// would return MinValue.
				DateTime re = DateTime.MinValue;
				try
				{
					foreach (ImageSet imageSet in m_alImageSets)
					{
						if (imageSet.RangeEnd > re)
							re = imageSet.RangeEnd;
					}
				}
				catch (Exception ex)
				{
					Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(IntPtr.Zero,
												StringTable.GetString("TITLE_ERROR"),
												resultVolumeHistory,
												ex.Message,
												VProUtils.MessageFlags.Error);
				}
				return re;
			}
		}

		public string Contents
		{
			get
			{
				string contents = "";
				try
				{
					int iCount = 0;
					int iSize = m_alImageSets.Count;
					foreach (ImageSet imageSet in m_alImageSets)
					{
						contents += imageSet.Contents;
						// Separator goes between entries only, so three sets give "a; b; c" with
						// no trailing "; ".
						if ((iCount + 1) < iSize)
						{
							contents += "; ";
						}
						iCount += 1;
					}
				}
				catch (Exception ex)
				{
					Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(IntPtr.Zero,
						StringTable.GetString("TITLE_ERROR"),
						resultVolumeHistory,
						ex.Message,
						VProUtils.MessageFlags.Error);
				}
				return contents;
			}
		}

		public string Status
		{
			get
			{
				string status = "";
				try
				{
					int iCount = 0;
					int iSize = m_alImageSets.Count;
					foreach (ImageSet imageSetItem in m_alImageSets)
					{
						// Only the base image's state of each set is shown; incremental states do
						// not affect this column.
						status += VProUtils.GetImageStateString(imageSetItem.BaseImage.State);
						if ((iCount + 1) < iSize)
						{
							status += "; ";
						}
						iCount += 1;
					}
				}
				catch (Exception ex)
				{
					Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(IntPtr.Zero,
						StringTable.GetString("TITLE_ERROR"),
						resultVolumeHistory,
						ex.Message,
						VProUtils.MessageFlags.Error);
				}
				return status;
			}
		}

		/// <summary>
		/// Returns a state of the first image in the image collection
		/// </summary>
		public VProObj.eIMAGE_STATE State
		{
			get
			{
				// Reads the image passed to the constructor, not the base of any set added later.
				return img.State;
			}
		}

		public int iRestorePoints
		{
			get
			{
				// Counts one point per set plus one per non-null incremental, so a base with three
				// incrementals gives 4.
				int restorePoints = 0;
				try
				{
					foreach (ImageSet imageSet in m_alImageSets)
					{
						++restorePoints;
						if (imageSet.alIncrementals != null && imageSet.alIncrementals.Count > 0)
						{
							foreach (VProObj.Image img in imageSet.alIncrementals)
							{
								if (img != null)
								{
									++restorePoints;
								}
							}
						}
						else
						{
							// A set with no incrementals adds only its base point; counting goes
							// on with the sets after it.
							continue;
						}
					}
				}
				catch (Exception ex)
				{
					Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(IntPtr.Zero,
												StringTable.GetString("TITLE_ERROR"),
												resultVolumeHistory,
												ex.Message,
												VProUtils.MessageFlags.Error);
				}
				return restorePoints;
			}
		}

		public string RestorePoints
		{
			get
			{
				string restorepoints = "";
				try
				{
					// Without incrementals the text is always the single-point string, whatever
					// the set count.
					if (m_bIncrementals)
					{
						int restorePointsCount = iRestorePoints;
						if (restorePointsCount == 1)
							restorepoints = StringTable.GetString("UIM_MSG_ONE_RESTORE_POINT");
						else
							restorepoints = StringTable.Format("UIM_MSG_RESTORE_POINTS", restorePointsCount);
					}
					else
						restorepoints = StringTable.GetString("UIM_MSG_ONE_RESTORE_POINT");
				}
				catch (Exception ex)
				{
					Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(IntPtr.Zero,
						StringTable.GetString("TITLE_ERROR"),
						resultVolumeHistory,
						ex.Message,
						VProUtils.MessageFlags.Error);
				}
				return restorepoints;
			}
		}

		/// <summary>
		/// Returns 'range' string representing span of time between RangeBegin and RangeEnd
		/// </summary>
		public string Range
		{
			get
			{
				string range = "";
				try
				{
					System.Globalization.DateTimeFormatInfo dtfi = VProUtils.GetFixedDateTimeFormatInfo();
					DateTime dtBegin = RangeBegin;
					// A single date is shown when begin and end match, for example one image;
					// otherwise the text is "begin to end" in short date form.
					if (RangeEnd != dtBegin)
					{
						range = StringTable.Format("LABEL_CREATEIMAGE_FINISH_TO", RangeBegin.ToString("d", dtfi), RangeEnd.ToString("d", dtfi));
					}
					else
					{
						range = new DateTimeString(dtBegin).DateString;
					}
				}
				catch (Exception ex)
				{
					Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(IntPtr.Zero,
												StringTable.GetString("TITLE_ERROR"),
												resultVolumeHistory,
												ex.Message,
												VProUtils.MessageFlags.Error);
				}
				return range;
			}
		}

		
		/// <summary>
		/// Returns a ; delimited string of all currently mounted drives based on this image
		/// </summary>
		public string MountedDrives
		{
			get
			{
				string sDrives = "";
				try
				{
					ArrayList drivesList = new ArrayList();

					//Collect the drives
					foreach (ImageSet imageSet in m_alImageSets)
					{
						// Drives from all sets are gathered first so the separator logic below
						// sees the full count.
						if (imageSet.MountedDrives.Count > 0)
						{
							foreach (MountedDrive drive in imageSet.MountedDrives)
							{
								drivesList.Add(drive.sDrive);
							}
						}
					}

					//iterate the drivesList
					int iCount = 0;
					int iSize = drivesList.Count;
					foreach (string mntDrive in drivesList)
					{
						sDrives += mntDrive;
						if ((iCount + 1) < iSize)
						{
							sDrives += "; ";
						}
						iCount += 1;
					}
				}
				catch (Exception ex)
				{
					Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(IntPtr.Zero,
												StringTable.GetString("TITLE_ERROR"),
												resultVolumeHistory,
												ex.Message,
												VProUtils.MessageFlags.Error);
				}
				return sDrives;
			}
		}

		/// <summary>
		/// Returns the location of the base/first image of the image set
		/// </summary>
		public string Location
		{
			get
			{
				string location = "";
				try
				{
					// Assumes the first set's base location is a FolderLocation; any other
					// location type throws the cast into the error dialog.
					VProObj.IImageLocation imgLoc = (m_alImageSets[0] as ImageSet).BaseImage.Location;
					
					if (imgLoc != null)
						location = ((VProObj.FolderLocation)imgLoc).Path;
				}
				catch (Exception ex)
				{
					Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(IntPtr.Zero,
												StringTable.GetString("TITLE_ERROR"),
												resultVolumeHistory,
												ex.Message,
												VProUtils.MessageFlags.Error);
				}
				return location;
			}
		}

		public string DisplayLocation
		{
			get
			{
				string sLocation = "";
				try
				{
					VProObj.IImageLocation imgLoc = (m_alImageSets[0] as ImageSet).BaseImage.Location;

					if (imgLoc != null)
						sLocation = VProUtils.GetLocationDisplayRootText(m_Connection, imgLoc);
				}
				catch (Exception ex)
				{
					Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(IntPtr.Zero,
												StringTable.GetString("TITLE_ERROR"),
												resultVolumeHistory,
												ex.Message,
												VProUtils.MessageFlags.Error);
				}
				return sLocation;
			}
		}

		/// <summary>
		/// Returns the size of the image collection
		/// </summary>
		public string Size
		{
			get
			{
				ulong size = 0;
				try
				{
					// uSize swallows its own errors, so this catch is reached only if the getter
					// itself throws.
					size = uSize;
				}
				catch (Exception ex)
				{
					Result resultVolumeHistory = new Result("ERR_VOLUME_HISTORY");
					VProUtils.ShowErrorMessage(IntPtr.Zero,
												StringTable.GetString("TITLE_ERROR"),
												resultVolumeHistory,
												ex.Message,
												VProUtils.MessageFlags.Error);
				}
				return UIMainUtils.GetSizeString(size);
			}
		}

		/// <summary>
		/// Returns the size of all images in the image collection as a ulong value
		/// </summary>
		public ulong uSize
		{
			get
			{
				ulong size = 0;
				try
				{
					// A failure partway through returns the sum of the sets added up to that
					// point.
					foreach (ImageSet imageSet in m_alImageSets)
						size += imageSet.Size;
				}
				catch
				{
				}
				return size;
			}
		}

		public ArrayList Volumes
		{
			get
			{
				ArrayList volumes = new ArrayList();

				foreach (ImageSet imageSet in m_alImageSets)
				{
					volumes.Add(imageSet.Volume);
				}
				return volumes;
			}
		}

		public string JobName
		{
			get
			{
				string jobName = "";
				try
				{
					// iRestorePoints is at least 1 whenever a set exists, so this only guards
					// against an empty list.
					if (iRestorePoints > 0)
					{
						VProObj.Image img = (alImageSet[0] as ImageSet).BaseImage;

						if (img != null)
						{
							jobName = UIMainUtils.GetCachedJobName(m_Connection.Protector, img.JobID);
						}
					}
				}
				catch { }

				return jobName;
			}
		}

		public string FileName
		{
			get
			{
				string fileName = "";
				try
				{
					if (iRestorePoints > 0)
					{
						VProObj.Image img = (alImageSet[0] as ImageSet).BaseImage;

						if (img != null)
							fileName = new System.IO.FileInfo(img.Filename).Name;
					}
				}
				catch { }

				return fileName;
			}
		}

		/// <summary>
		/// Adds an incremental image to this image collection
		/// </summary>
		/// <param name="vol">Volume object to which current image range item refers</param>
		/// <param name="baseImg">Base image in the image set, all images in the image set should always refer to the same base image</param>
		/// <param name="incrImg">Incremental image</param>
		/// <returns>new created image set, we have to add it to the item associated with the same volume.</returns>
		public ImageSet addIncremental(VProObj.Volume vol, VProObj.Image baseImg, VProObj.Image incrImg)
		{
			// Setting the flag here lets the consolidate, export and restore-point paths treat
			// this item as a chain.
			m_bIncrementals = true;
			// check if image set with specified base image already exists
			ImageSet matchingIS = getMatchingBase(baseImg);
			// A new set made here is not added to m_alImageSets; the caller gets it back and must
			// attach it to the matching volume item.
			if(matchingIS == null)
			{
				matchingIS = new ImageSet(m_Connection, vol, baseImg);
			}

			matchingIS.addIncremental(incrImg);
			return matchingIS;
		}

		/// <summary>
		/// A helper function that looks for image set in the image range, which is created by provided base image
		/// </summary>
		/// <param name="img">
		/// Base image
		/// </param>
		/// <returns>
		///  Returns image set if found.
		/// Null is image set is not found.
		/// </returns>
		private	ImageSet getMatchingBase(VProObj.Image img)
		{
			if(img == null)
				return null;

			foreach(ImageSet m_item in m_alImageSets)
			{
                // Compares by reference, so an equal image from a separate query is not found and
                // a second set is created.
                if (m_item.BaseImage == img)
					return m_item;
			}
			return null;
		}

		/// <summary>
		/// Adds image to the image collection (img is not incremental image)
		/// </summary>
		/// <returns> One of ImageSet is appended to the item. Returns ImageSet that is not null. </returns>
		public ImageSet addImageSet(VProObj.Volume vol, VProObj.Image img)
		{
			if(img == null)
				return null;
			// Returns the existing set when the same base image object is already present, so
			// repeated adds do not duplicate sets.
			ImageSet is2add = getMatchingBase(img);
			if(is2add == null)
			{
				is2add = new ImageSet(m_Connection, vol, img);
				m_alImageSets.Add(is2add);
			}
			return is2add;
		}

		/// <summary>
		/// Deletes all files associated with this image collection
		/// </summary>
		public void Delete()
		{
			foreach (ImageSet volSet in m_alImageSets)
			{
				// Base sets are removed with their chain; any other set is removed as a single
				// image.
				if (volSet.BaseImage.Type == VProObj.eIMAGE_TYPE.IMAGETYPE_BASE)
					((VProAuto.IProtectorAuto11)m_Connection.Protector).RemoveImageSetEx(volSet.Volume.ID, volSet.BaseImage.ID, true);
				else
					((VProAuto.IProtectorAuto11)m_Connection.Protector).RemoveImageEx(volSet.Volume.ID, volSet.BaseImage.ID, true);
			}
		}

		/// <summary>
		/// Performs the operation of consolidating incremental backup images. This consists of combining
		/// multiple incremental images and the old base image into a new information-only base image.
		/// </summary>
		/// <returns>true if all incremental images were consolidated without user cancel, false if manual consolidate is required (i.e. user cancellation)</returns>
		public bool Consolidate(VProAuto.IProtectorAuto sProtector, Form parentWindow)
		{
			bool isCancelled = false;
			SecureString password = new SecureString();
			if(m_bIncrementals)
			{
				// prompt the user (if only 2 images then they cant select which to consolidate)
				string caption = StringTable.GetString("UIM_MSG_CONFIRM_DELETE_TIMES");
				if (DialogResult.Yes != UI.Forms.AlertDialog.Show(caption, null, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					return false;
				}

				// we can have 1 or more incremental images
				foreach (ImageSet imgSet in m_alImageSets)
				{
					ArrayList al = new ArrayList();
					// A set needs at least two incrementals, because the oldest and newest of them
					// bound the merge.
					if (imgSet.alIncrementals != null && imgSet.alIncrementals.Count > 1)
					{
						// find oldest and most recent dates
						DateTime dtOld = DateTime.MaxValue;
						DateTime dtNew = DateTime.MinValue;
						VProObj.Image imgOld = null;
						VProObj.Image imgNew = null;
						foreach (VProObj.Image img3 in imgSet.alIncrementals)
						{
							if (img3.Timestamp < dtOld)
							{
								dtOld = img3.Timestamp;
								imgOld = img3;
							}
							if (img3.Timestamp > dtNew)
							{
								dtNew = img3.Timestamp;
								imgNew = img3;
							}
						}

						// Ties on time give no pair, so a set whose incrementals share one
						// timestamp is skipped.
						if (imgOld != imgNew && dtOld != dtNew)
						{
							if (imgOld != null)
								al.Add(imgOld);
							if (imgNew != null)
								al.Add(imgNew);
						}
					}
					if (al.Count > 1)
					{
						// The same password object is shared across sets so a prompt answered for
						// one set can be reused by the others.
						UIMainUtils.ConsolidateIncrementals(sProtector, parentWindow, al, imgSet.Volume, password, ref isCancelled);
						if (isCancelled)
						{
							return false;
							// user cancelled, but have not deleted any image sets, thus its save to assume that "manual consolidate" should be presented to user.
						}
					}
				}
			}
			return true;
		}

		/// <summary>
		/// Performs the operation of consolidating incremental backup images. This consists of combining
		/// multiple incremental images and the old base image into a new information-only base image.
		/// </summary>
		/// <returns>true if all incremental images were consolidated (or user cancellation did not happen), false if user cancelled manual consolidation</returns>
		public bool ManualConsolidate(VProAuto.IProtectorAuto sProtector, Form parentWindow)
		{
			bool isCancelled = false;
			SecureString password = new SecureString();
			if (m_bIncrementals)
			{
				// The dialog lists only the first set's points; the chosen dates are then matched
				// against every set.
				ImageSet imgSet = m_alImageSets[0] as ImageSet;
				if (imgSet == null)
					return false;
				DlgManualConsolidate dlgManCon = new DlgManualConsolidate(imgSet);
				dlgManCon.ShowInTaskbar = false;
				if (DialogResult.Cancel == dlgManCon.ShowDialog(parentWindow))
				{
					return false;
				}

				string caption2 = dlgManCon.Text;
				string caption = StringTable.GetString("UIM_MSG_CONFIRM_DELETE_TIMES");
				if (DialogResult.Yes != UI.Forms.AlertDialog.Show(caption, caption2, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
				{
					return false;
				}

				DateTime StartDate = dlgManCon.DateStart;
				DateTime EndDate = dlgManCon.DateEnd;
				// we can have 1 or more incremental images
				foreach (ImageSet imgSet2 in m_alImageSets)
				{
					ArrayList al = new ArrayList();
					if (imgSet2.alIncrementals != null && imgSet2.alIncrementals.Count > 1)
					{
						VProObj.Image imgOld = null;
						VProObj.Image imgNew = null;
						foreach (VProObj.Image img in imgSet2.alIncrementals)
						{
							DateTime dt = img.Timestamp;
							// Timestamps are stored in UTC and compared in local time, because the
							// dialog returns local times that must match exactly.
							if (dt.ToLocalTime() == StartDate)
							{
								imgOld = img;
							}
							dt = img.Timestamp;
							if (dt.ToLocalTime() == EndDate)
							{
								imgNew = img;
							}
						}

						// Both ends must match an image and be distinct; otherwise this set is
						// left unchanged.
						if (imgOld != null && imgNew != null && (imgOld != imgNew))
						{
							al.Add(imgOld);
							al.Add(imgNew);
						}
					}
					if (al.Count > 1)
					{
						UIMainUtils.ConsolidateIncrementals(sProtector, parentWindow, al, imgSet2.Volume, password, ref isCancelled);
						if (isCancelled)
						{
							return false;
							// user cancelled, but have not deleted any image sets, thus its save to assume that "manual consolidate" should be presented to user.
						}
					}
				}
			}
			return true;
		}

		public bool CanConsolidate()
		{
			if (m_bIncrementals)
			{
				VProObj.IImageLocation imgLoc = (m_alImageSets[0] as ImageSet).BaseImage.Location;
				// Images at this location type are never offered for consolidation.
				if (imgLoc != null && imgLoc is VProObj.IOstLocation)
				{
					return false;
				}
				// More than two points are needed, so a base plus one incremental (2 points)
				// cannot be consolidated.
				if (iRestorePoints > 2)
				{
					return true;
				}
			}
			return false;
		}

        /// <summary>
        /// This method umounts all VHD's associated with this image range item
        /// </summary>
        public void UnMount()
        {
            foreach (Object imgset in m_alImageSets)
            {
                ArrayList mounteddrivesList = (imgset as ImageSet).MountedDrives;

                //iterate the drivesList
                foreach (MountedDrive drive in mounteddrivesList)
                {
                    Mount.UnMountImage(drive.Image, drive.sDrive);
                }
                // Clearing the set's own list keeps MountedDrives empty afterwards without
                // re-reading state.
                mounteddrivesList.Clear();
            }
        }

        public void Export(VProConnection conn, Form parentWindow)
        {
            ArrayList imgfiles_watch = new ArrayList();
            DateTime SelectedTime = DateTime.Now;
            object[] imgSetArray = m_alImageSets.ToArray();
            ArrayList exportImages = new ArrayList();
            // The point picker is shown only when the first set has incrementals; otherwise every
            // set's base image is exported.
            if (m_bIncrementals && ((ImageSet)imgSetArray[0]).alIncrementals != null && ((ImageSet)imgSetArray[0]).alIncrementals.Count > 0)
            {
                DlgExportWhichPointInRange dlgExportWhichPointInRange = new DlgExportWhichPointInRange((ImageSet)imgSetArray[0], Range);
                dlgExportWhichPointInRange.ShowInTaskbar = false;
                if (DialogResult.Cancel == dlgExportWhichPointInRange.ShowDialog(parentWindow))
                    return;
                SelectedTime = dlgExportWhichPointInRange.SelectedTime;
                foreach (ImageSet imgSet in m_alImageSets)
                {
                    // An image is kept only when its local time exactly equals the picked time, so
                    // one point can match images across several sets.
                    if (imgSet.BaseImage.Timestamp.ToLocalTime() == SelectedTime)
                        exportImages.Add(imgSet.BaseImage);
                    foreach (VProObj.Image incremental in imgSet.alIncrementals)
                    {
                        if (incremental.Timestamp.ToLocalTime() == SelectedTime)
                            exportImages.Add(incremental);
                    }
                }
            }
            else
            {
                foreach (ImageSet imgSet in m_alImageSets)
                {
                    SelectedTime = imgSet.BaseImage.Timestamp.ToLocalTime();
                    exportImages.Add(imgSet.BaseImage);
                }
            }
            ArrayList imgs = new ArrayList();
            string imageFolder = null;
            foreach (VProObj.Image img in exportImages)
            {
                imageFolder = img.DisplayFilename;
                if (imageFolder != null && imageFolder.Length > 0)
                    imgs.Add(imageFolder);
            }
            // Only the first image with a non-empty display name is passed to the wizard; if none
            // has one, this index throws.
            string path = (string)imgs[0];
            var wizard = new WizardArchive(conn, path);
            wizard.ShowDialog(parentWindow);
        }
    }
}
