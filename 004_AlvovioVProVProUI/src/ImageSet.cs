/*
 * Groups one volume's base or full image with its incremental images. It tracks the local time
 * span they cover and their combined size. The constructor starts the range at the base image's
 * time. addIncremental appends images and moves the end of the range forward. Size adds up the
 * parts and keeps the first nonzero total.
 */
using System;
using System.Collections;
using System.Windows.Forms;

using Alvovio.Resources;
using VProObj;
using VProAuto;

namespace Alvovio.VPro.VProUI
{
    public class ImageSet
    {
        /// <summary>
        /// Both ends of the range start at the base image's local time, so a set with no
        /// incrementals has a zero-length range.
        /// </summary>
        public ImageSet( VProConnection conn, VProObj.Volume vol, VProObj.Image baseOrFullImg )
        {
            m_Connection = conn;
            m_Volume     = vol;
            m_BaseImage  = baseOrFullImg;
            m_RangeBegin = m_BaseImage.Timestamp.ToLocalTime();
            m_RangeEnd   = m_RangeBegin;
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

        public string Contents
        {
            get
            {
                return VProUtils.GetVolumeDisplayText(m_Volume);
            }
        }

        public ArrayList MountedDrives
        {
            get { return m_alMountedDrive; }
            set { m_alMountedDrive = value; }
        }

        /// <summary>
        /// The total adds the base size, when the base implements IImage4, to each incremental's
        /// size. An incremental that reports 0 is sized by asking the protector for its image file
        /// size. Once a nonzero total is stored it is returned as is, so incrementals added
        /// afterward are not counted. A zero total is worked out again on each read.
        /// </summary>
        public UInt64 Size
        {
            get
            {
                if (m_Size != 0)
                    return m_Size;

                if (m_BaseImage is VProObj.IImage4)
                    m_Size = ((VProObj.IImage4)m_BaseImage).Size;

                if (m_alIncrementals != null && m_alIncrementals.Count > 0)
                    foreach (VProObj.IImage4 img in m_alIncrementals)
                    {
                        UInt64 size = img.Size;
                        if (size == 0)
                            size = ((VProAuto.IProtectorAuto2)m_Connection.Protector).ImageFileSize(
                                m_Volume.ID, img.ID);
                        m_Size += size;
                    }

                return m_Size;
            }
        }

        /// <summary>
        /// Duplicates, as judged by ArrayList.Contains, are ignored. The range only grows forward:
        /// with a base at 10:00, an incremental at 12:00 moves RangeEnd to 12:00, while one at
        /// 09:00 changes nothing.
        /// </summary>
        public void addIncremental(VProObj.Image img)
        {
            if (m_alIncrementals.Contains(img))
                return;

            m_alIncrementals.Add(img);

            DateTime tmpDT = img.Timestamp.ToLocalTime();
            if (tmpDT > m_RangeEnd) m_RangeEnd = tmpDT;
        }

        private VProConnection m_Connection = null;
        private Volume m_Volume = null;
        private VProObj.Image m_BaseImage = null;

        private ArrayList m_alIncrementals = new System.Collections.ArrayList();
        private ArrayList m_alMountedDrive = new System.Collections.ArrayList();

        private DateTime m_RangeBegin;
        private DateTime m_RangeEnd;

        private UInt64 m_Size = 0;
    }
}
