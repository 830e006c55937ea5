/*
 * Groups a volume's base or full image with the incremental images added to it, tracking the time
 * span they cover and their total size. The constructor uses the base timestamp for both ends of
 * the range, and addIncremental extends the end. Size is computed on first use and then kept; for
 * any incremental whose own size reads zero, it asks the protector on the connection.
 */
using System;
using System.Collections;

namespace VPro.GaldaLia
{
    public class ImageSet
    {
        private VProConnection m_Connection;
        private VProObj.Volume m_Volume;
        private VProObj.Image m_BaseImage;
        private DateTime m_RangeBegin;
        private DateTime m_RangeEnd;
        private ArrayList m_alIncrementals = new ArrayList();
        private ArrayList m_alMountedDrive = new ArrayList();
        private ulong m_Size = 0;

        /// <summary>
        /// baseOrFullImg must not be null, since its Timestamp is read here. The range is kept in
        /// local time.
        /// </summary>
        public ImageSet(VProConnection conn, VProObj.Volume vol, VProObj.Image baseOrFullImg)
        {
            m_Connection = conn;
            m_Volume = vol;
            m_BaseImage = baseOrFullImg;
            m_RangeBegin = m_BaseImage.Timestamp.ToLocalTime();
            m_RangeEnd = m_RangeBegin;
        }

        public VProObj.Volume Volume
        {
            get { return m_Volume; }
        }

        public VProObj.Image BaseImage
        {
            get { return m_BaseImage; }
        }

        public DateTime RangeBegin
        {
            get { return m_RangeBegin; }
        }

        public DateTime RangeEnd
        {
            get { return m_RangeEnd; }
        }

        public ArrayList alIncrementals
        {
            get { return m_alIncrementals; }
        }

        public void addIncremental(VProObj.Image img)
        {
            // Adding the same image again changes neither the list nor the range.
            if (m_alIncrementals.Contains(img))
            {
                return;
            }
            m_alIncrementals.Add(img);
            DateTime d = img.Timestamp.ToLocalTime();
            // The end only moves forward, and RangeBegin never moves after construction. With a
            // base at 10:00 and incrementals at 12:00 then 11:00, the range ends at 12:00.
            if (d > m_RangeEnd)
            {
                m_RangeEnd = d;
            }
        }

        public string Contents
        {
            get { return VProUtils.GetVolumeDisplayText(m_Volume); }
        }

        public ArrayList MountedDrives
        {
            get
            {
                return m_alMountedDrive;
            }
            set
            {
                m_alMountedDrive = value;
            }
        }


        public ulong Size
        {
            get
            {
                // Zero also means "not yet computed", so a total of 0 is recomputed on each call.
                // Once the total is non-zero, incrementals added later are not counted.
                if (m_Size != 0)
                {
                    return m_Size;
                }
                // A base image that is not an IImage4 adds nothing to the total.
                if (m_BaseImage is VProObj.IImage4)
                {
                    VProObj.IImage4 img4 = m_BaseImage as VProObj.IImage4;
                    m_Size = img4.Size;
                }
                if (m_alIncrementals != null && m_alIncrementals.Count > 0)
                {
                    foreach (VProObj.IImage4 img4 in m_alIncrementals)
                    {
                        if (img4.Size == 0)
                        {
                            // For example, with a base of 500 and incrementals of 100 and 0, where
                            // the protector reports 40 bytes for the second, the total is 640.
                            m_Size += Convert.ToUInt64(((VProAuto.IProtectorAuto2)m_Connection.Protector).ImageFileSize(m_Volume.ID, img4.ID));
                            continue;
                        }
                        m_Size += img4.Size;
                    }
                }
                return m_Size;
            }
        }
    }
}
