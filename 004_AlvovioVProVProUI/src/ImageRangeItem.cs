/*
 * Groups one or more image sets of a volume into a single item and derives display values from
 * them: date range, contents, status, restore-point count, location, size, job name and file name.
 * Each value is built by walking the held ImageSet list. The constructor seeds that list with one
 * set. addImageSet and addIncremental then merge further images in, using getMatchingBase so a
 * base image already present is reused rather than added twice. Many getters catch any exception,
 * show an ERR_VOLUME_HISTORY error box and return whatever they had built so far. Delete,
 * Consolidate, ManualConsolidate, UnMount and Export act on the held sets through the connection's
 * protector, dialogs and UIMainUtils helpers.
 */
using System;
using System.IO;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;
using Alvovio.UI.Controls;
using Alvovio.Resources;
using VProObj;
using VProSvc;
using VProAuto;
using Alvovio.UI.Forms;

namespace Alvovio.VPro.VProUI
{
    /// <summary>
    /// Summary description for ImageRangeItem.
    /// </summary>
    public class ImageRangeItem
    {
        /// <summary>
        /// Ordered list of ImageSet objects; index 0 is the set created by the constructor.
        /// Location, DisplayLocation, JobName, FileName, CanConsolidate, ManualConsolidate and
        /// Export all read from that first entry.
        /// </summary>
        private ArrayList m_alImageSets = new ArrayList();
        /// <summary>
        /// Set when the seed image is a base image or when addIncremental is called. It gates
        /// RestorePoints, Consolidate, ManualConsolidate, CanConsolidate and the range-selection
        /// branch of Export.
        /// </summary>
        private bool m_bIncrementals = false;
        private VProConnection m_Connection;
        /// <summary>
        /// The image passed to the constructor; the Image and State properties report this one
        /// image, not an aggregate over the sets.
        /// </summary>
        private Image img;

        public ImageRangeItem(VProConnection conn, Volume vol, Image img)
        {
            m_Connection = conn;
            this.img = img;
            // The seed image becomes the base of the first set, so the list is never empty after
            // construction unless a caller clears the exposed ArrayList.
            ImageSet imageSet = new ImageSet(m_Connection, vol, img);
            m_alImageSets.Add(imageSet);
            // Only a base image can carry incrementals, so its type decides whether
            // incremental-dependent features start enabled.
            if (img.Type == eIMAGE_TYPE.IMAGE_BASE)
            {
                m_bIncrementals = true;
            }
        }

        public Image Image
        {
            get
            {
                return img;
            }
        }

        /// <summary>
        /// Returns the live list rather than a copy, so callers that add or remove entries change
        /// what every getter below sees.
        /// </summary>
        public ArrayList alImageSet
        {
            get
            {
                return m_alImageSets;
            }
        }

        public bool bIncrementals
        {
            get
            {
                return m_bIncrementals;
            }
        }

        public DateTime RangeBegin
        {
            get
            {
                // Starts at MaxValue so the first set's begin always replaces it. With no sets,
                // MaxValue is returned unchanged.
                DateTime rangeBegin = DateTime.MaxValue;
                try
                {
                    foreach (ImageSet imageSet in m_alImageSets)
                    {
                        if (imageSet.RangeBegin < rangeBegin) rangeBegin = imageSet.RangeBegin;
                    }
                }
                catch (Exception e)
                {
                    Result sqlResult = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(System.IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), sqlResult, e.Message, VProUtils.MessageFlags.Error);
                }
                return rangeBegin;
            }
        }

        public DateTime RangeEnd
        {
            get
            {
                // Mirror of RangeBegin: starts at MinValue so any set's end is later. With no
                // sets, MinValue is returned.
                DateTime rangeEnd = DateTime.MinValue;
                try
                {
                    foreach (ImageSet imageSet in m_alImageSets)
                    {
                        if (imageSet.RangeEnd > rangeEnd) rangeEnd = imageSet.RangeEnd;
                    }
                }
                catch (Exception e)
                {
                    Result sqlResult = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(System.IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), sqlResult, e.Message, VProUtils.MessageFlags.Error);
                }
                return rangeEnd;
            }
        }

        public string Contents
        {
            get
            {
                string sContents = "";
                try
                {
                    int index = 0;
                    int iCnt = m_alImageSets.Count;

                    foreach (ImageSet imageSet in m_alImageSets)
                    {
                        // Joins per-set contents with "; " between entries and none after the
                        // last. For example, three sets give "A; B; C", and one set gives just
                        // "A".
                        sContents += imageSet.Contents;
                        if (index + 1 < iCnt)
                        {
                            sContents += "; ";
                        }
                        index++;
                    }
                }
                catch (Exception e)
                {
                    Result sqlResult = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(System.IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), sqlResult, e.Message, VProUtils.MessageFlags.Error);
                }
                return sContents;
            }
        }

        public string Status
        {
            get
            {
                string sStatus = "";
                try
                {
                    int index = 0;
                    int iCnt = m_alImageSets.Count;

                    foreach (ImageSet imageSet in m_alImageSets)
                    {
                        // Status is taken from each set's base image only; the states of
                        // incrementals do not appear in the string.
                        sStatus += VProUtils.GetImageStateString(imageSet.BaseImage.State);
                        if (index + 1 < iCnt)
                        {
                            sStatus += "; ";
                        }
                        index++;
                    }
                }
                catch (Exception e)
                {
                    Result sqlResult = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(System.IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), sqlResult, e.Message, VProUtils.MessageFlags.Error);
                }
                return sStatus;
            }
        }

        public eIMAGE_STATE State
        {
            get
            {
                return img.State;
            }
        }

        public int iRestorePoints
        {
            get
            {
                int iCnt = 0;
                try
                {
                    // Counts only the first set: the break statements on both paths end the loop
                    // after one iteration. The result is 0 with no sets, 1 when the first set has
                    // no incrementals, and 1 plus the non-null incrementals otherwise. A base with
                    // three incrementals, for example, gives 4.
                    foreach (ImageSet imageSet in m_alImageSets)
                    {
                        iCnt++;
                        if (imageSet.alIncrementals == null || imageSet.alIncrementals.Count == 0)
                        {
                            break;
                        }
                        foreach (Image img in imageSet.alIncrementals)
                        {
                            if (img != null)
                            {
                                iCnt++;
                            }
                        }
                        break;
                    }
                }
                catch (Exception e)
                {
                    Result sqlResult = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(System.IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), sqlResult, e.Message, VProUtils.MessageFlags.Error);
                }
                return iCnt;
            }
        }
        public string RestorePoints
        {
            get
            {
                string sRestorePoints = "";
                try
                {
                    // Without incrementals the text is always the single-restore-point message,
                    // whatever iRestorePoints would return.
                    if ( m_bIncrementals )
                    {
                        int iRestorePoints = this.iRestorePoints;
                        // The value 1 gets its own unpluralised message; any other count,
                        // including 0, goes through the formatted plural string.
                        if(iRestorePoints == 1)
                        {
                            sRestorePoints = Alvovio.Resources.StringTable.GetString("UIM_MSG_ONE_RESTORE_POINT");
                        }else
                        {
                            sRestorePoints = Alvovio.Resources.StringTable.Format("UIM_MSG_RESTORE_POINTS", iRestorePoints);
                        }
                    }
                    else
                    {
                        sRestorePoints = Alvovio.Resources.StringTable.GetString("UIM_MSG_ONE_RESTORE_POINT");
                    }
                }
                catch (Exception e)
                {
                    Result sqlResult = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(System.IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), sqlResult, e.Message, VProUtils.MessageFlags.Error);
                }

                return sRestorePoints;
            }
        }
        public string Range
        {
            get
            {
                string sRange = "";
                try
                {
                    DateTimeFormatInfo dtfi = VProUtils.GetFixedDateTimeFormatInfo();
                    DateTime rangeBegin = RangeBegin;
                    DateTime rangeEnd = RangeEnd;

                    // Equal ends show one date through DateTimeString. Otherwise both ends are
                    // formatted as short dates ("d") with a fixed format info. An empty list
                    // yields MaxValue and MinValue, which differ, so it takes the two-date branch.
                    if (rangeEnd != rangeBegin)
                    {
                        sRange = StringTable.Format("LABEL_CREATEIMAGE_FINISH_TO",
                            RangeBegin.ToString("d", dtfi), RangeEnd.ToString("d", dtfi));
                    }
                    else
                    {
                        DateTimeString dtStr = new DateTimeString(rangeBegin);
                        sRange = dtStr.DateString;
                    }
                }
                catch (Exception e)
                {
                    Result sqlResult = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(System.IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), sqlResult, e.Message, VProUtils.MessageFlags.Error);
                }
                return sRange;
            }
        }

        public string MountedDrives
        {
            get
            {
                string sMountedDrives = "";
                try
                {
                    ArrayList alDrives = new ArrayList();
                    foreach (ImageSet imageSet in m_alImageSets)
                    {
                        // Drive letters from every set are gathered first so that the "; "
                        // separator logic below sees the total count across all sets.
                        if (imageSet.MountedDrives.Count != 0)
                        {
                            foreach (MountedDrive mountedDrive in imageSet.MountedDrives)
                            {
                                alDrives.Add(mountedDrive.sDrive);
                            }
                        }
                    }
                    int index = 0;
                    int iCnt = alDrives.Count;

                    foreach (string sDrive in alDrives)
                    {
                        sMountedDrives += sDrive;
                        if (index + 1 < iCnt)
                        {
                            sMountedDrives += "; ";
                        }
                        index++;
                    }
                }
                catch (Exception e)
                {
                    Result sqlResult = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(System.IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), sqlResult, e.Message, VProUtils.MessageFlags.Error);
                }
                return sMountedDrives;
            }
        }

        public string Location
        {
            get
            {
                string sLocation = "";
                try
                {
                    // Reads the first set's base image location. The explicit cast to
                    // FolderLocation throws InvalidCastException for any other IImageLocation
                    // type; the catch then shows the error box and an empty string is returned.
                    ImageSet firstSet = m_alImageSets[0] as ImageSet;
                    IImageLocation imgLoc = firstSet.BaseImage.Location;
                    if (imgLoc != null)
                    {
                        FolderLocation folderLoc = (FolderLocation)imgLoc;
                        sLocation = folderLoc.Path;
                    }
                }
                catch (Exception e)
                {
                    Result sqlResult = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(System.IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), sqlResult, e.Message, VProUtils.MessageFlags.Error);
                }
                return sLocation;
            }
        }

        public string DisplayLocation
        {
            get
            {
                string sLocation = "";
                try
                {
                    ImageSet firstSet = m_alImageSets[0] as ImageSet;
                    IImageLocation imgLoc = firstSet.BaseImage.Location;
                    if (imgLoc != null)
                    {
                        // Unlike Location, this accepts any IImageLocation and lets VProUtils turn
                        // it into display text using the connection.
                        sLocation = VProUtils.GetLocationDisplayRootText(m_Connection, imgLoc);
                    }
                }
                catch (Exception e)
                {
                    Result sqlResult = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(System.IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), sqlResult, e.Message, VProUtils.MessageFlags.Error);
                }
                return sLocation;
            }
        }

        public string Size
        {
            get
            {
                ulong lui64fileSize = 0;
                try
                {
                    // uSize swallows its own exceptions, so this receives the partial sum of the
                    // sets read before any failure.
                    lui64fileSize = uSize;
                }
                catch (Exception e)
                {
                    Result sqlResult = new Result("ERR_VOLUME_HISTORY");
                    VProUtils.ShowErrorMessage(System.IntPtr.Zero, StringTable.GetString("TITLE_ERROR"), sqlResult, e.Message, VProUtils.MessageFlags.Error);
                }
                return UIMainUtils.GetSizeString(lui64fileSize);

            }
        }

        public ulong uSize
        {
            get
            {
                ulong lui64fileSize = 0;
                try
                {
                    // Sums the size of every set. Any exception ends the loop silently and returns
                    // the total accumulated so far, with no error box.
                    foreach (ImageSet imageSet in m_alImageSets)
                    {
                        lui64fileSize += imageSet.Size;
                    }
                }
                catch
                {
                }
                return lui64fileSize;
            }
        }

        public ArrayList Volumes
        {
            get
            {
                // Produces a new list each call with one entry per set in list order; two sets on
                // the same volume give two entries.
                ArrayList alVolumes = new ArrayList();
                foreach (ImageSet imageSet in m_alImageSets)
                {
                    alVolumes.Add(imageSet.Volume);
                }
                return alVolumes;
            }
        }

        public string JobName
        {
            get
            {
                string jobName = "";
                try
                {
                    // iRestorePoints is above 0 whenever at least one set exists, so this guards
                    // the [0] index. Failures are swallowed and yield an empty name.
                    if (iRestorePoints > 0)
                    {
                        ImageSet imgSet = (ImageSet)alImageSet[0];

                        Image baseImg = imgSet.BaseImage;
                        if (baseImg != null)
                        {
                            jobName = UIMainUtils.GetCachedJobName(m_Connection.Protector, baseImg.JobID);
                        }
                    }
                }
                catch
                {

                }
                return jobName;
            }
        }

        public string FileName
        {
            get
            {
                string sFileName = "";


                try
                {

                    if (iRestorePoints > 0)
                    {
                        ImageSet imgSet = (ImageSet)alImageSet[0];

                        Image baseImg = imgSet.BaseImage;
                        if (baseImg != null)
                        {
                            // FileInfo.Name keeps only the last path component, so a full path to
                            // the base image becomes just its file name.
                            FileInfo fileNameFi = new FileInfo(baseImg.Filename);
                            sFileName = fileNameFi.Name;
                        }
                    }
                }
                catch
                {

                }
                return sFileName;
            }
        }


        /// <summary>
        /// Always enables incrementals, even when no existing set matches. If no set has this base,
        /// a fresh ImageSet is built around it before the incremental is attached.
        /// </summary>
        public ImageSet addIncremental(Volume vol, Image baseImg, Image incrImg)
        {
            m_bIncrementals = true;
            ImageSet imgSet = getMatchingBase(baseImg);
            if (imgSet == null)
            {
                imgSet = new ImageSet(m_Connection, vol, baseImg);
            }
            imgSet.addIncremental(incrImg);

            return imgSet;
        }

        /// <summary>
        /// Finds the held set whose base image equals the given image using ==. A null image
        /// returns null without scanning.
        /// </summary>
        private ImageSet getMatchingBase(Image img)
        {
            if (img != null)
            {
                foreach (ImageSet imgSet in m_alImageSets)
                {
                    if (imgSet.BaseImage == img)
                    {
                        return imgSet;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Adding the same base twice returns the existing set instead of appending a duplicate. A
        /// null image returns null and leaves the list untouched.
        /// </summary>
        public ImageSet addImageSet(Volume vol, Image img)
        {
            if (img != null)
            {
                ImageSet imgSet=getMatchingBase(img);
                if (imgSet == null)
                {
                    imgSet = new ImageSet(m_Connection, vol, img);
                    m_alImageSets.Add(imgSet);
                }
                return imgSet;
            }
            return null;
        }
        public void Delete()
        {
            IProtectorAuto4 iProtAuto4 = null;
            // Each set is removed according to its base image's type: whole base sets go through
            // IProtectorAuto4.RemoveImageSet, others through IProtectorAuto2.RemoveImage. The
            // casts and calls are not wrapped, so any exception reaches the caller and later sets
            // are not processed.
            foreach (ImageSet imageSet in m_alImageSets)
            {
                if (imageSet.BaseImage.Type == eIMAGE_TYPE.IMAGE_BASE)
                {
                    iProtAuto4 = (VProAuto.IProtectorAuto4)(m_Connection.Protector);
                    iProtAuto4.RemoveImageSet(imageSet.Volume.ID, imageSet.BaseImage.ID);
                }
                else
                {
                    IProtectorAuto2 iProtAuto2 = (VProAuto.IProtectorAuto2)(m_Connection.Protector);
                    iProtAuto2.RemoveImage(imageSet.Volume.ID, imageSet.BaseImage.ID);
                }
            }
        }

        public bool Consolidate(IProtectorAuto sProtector, Form parentWindow)
        {
            bool bSet = false;
            string sMessage = "";
            string sText;
            // Sets without incrementals skip the confirmation and fall through to return true.
            if (m_bIncrementals)
            {
                sText = StringTable.GetString("UIM_MSG_CONFIRM_DELETE_TIMES");
                if (DialogResult.Yes != AlertDialog.Show(sText, null, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return false;
                }

                foreach (ImageSet imgSet in m_alImageSets)
                {
                    ArrayList sets = new ArrayList();
                    // A set qualifies only with at least two incrementals. Its earliest and latest
                    // images by timestamp are then paired as the consolidation span; because the
                    // comparisons are strict, ties keep the first image met in list order.
                    if (imgSet.alIncrementals != null && imgSet.alIncrementals.Count > 1)
                    {
                        DateTime dtStart = DateTime.MaxValue;
                        DateTime dtEnd = DateTime.MinValue;
                        Image startImage = null;
                        Image endImage = null;
                        foreach (Image iTemp in imgSet.alIncrementals)
                        {
                            if (iTemp.Timestamp < dtStart)
                            {
                                dtStart = iTemp.Timestamp;
                                startImage = iTemp;
                            }

                            if (iTemp.Timestamp > dtEnd)
                            {
                                dtEnd = iTemp.Timestamp;
                                endImage = iTemp;
                            }
                        }
                        // If every incremental shares one timestamp, start and end coincide and
                        // the set is skipped.
                        if (startImage != endImage
                            && dtStart != dtEnd)
                        {
                            sets.Add(startImage);
                            sets.Add(endImage);
                        }
                    }
                    if (sets.Count > 1)
                    {
                        UIMainUtils.ConsolidateIncrementals(sProtector, parentWindow, sets, imgSet.Volume, ref sMessage, ref bSet);
                        // When the helper sets bSet, the method returns false at once, and sets
                        // after this one are not consolidated.
                        if (bSet)
                        {
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public bool ManualConsolidate(IProtectorAuto sProtector, Form parentWindow)
        {
            bool bSet = false;
            string sMessage = "";


            if (m_bIncrementals)
            {
                // The dialog is built from the first set only. The chosen start and end times are
                // then applied to every set in the loop below.
                ImageSet imgSet = m_alImageSets[0] as ImageSet;
                if(imgSet == null) return false;
                //Prompt for restore points
                DlgManualConsolidate dlgManual = new DlgManualConsolidate(imgSet);
                dlgManual.ShowInTaskbar = false;

                if (DialogResult.Cancel == dlgManual.ShowDialog(parentWindow))
                {
                    return false;
                }

                string sTitle = dlgManual.Text;

                string sText = StringTable.GetString("UIM_MSG_CONFIRM_DELETE_TIMES");

                if (DialogResult.Yes != AlertDialog.Show(sText, sTitle, MessageBoxButtons.YesNo, MessageBoxIcon.Question))
                {
                    return false;
                }

                DateTime dtStart = dlgManual.DateStart;
                DateTime dtEnd = dlgManual.DateEnd;

                foreach (ImageSet theImageSet in m_alImageSets)
                {

                    ArrayList sets = new ArrayList();

                    if (theImageSet.alIncrementals != null && theImageSet.alIncrementals.Count > 1)
                    {
                        Image startImage = null;
                        Image endImage = null;
                        foreach (Image iTemp in theImageSet.alIncrementals)
                        {
                            DateTime cTime = iTemp.Timestamp;

                            // Matching is by exact equality of the incremental's timestamp
                            // converted to local time against the dialog values. A set with no
                            // incremental at exactly both times gets no consolidation.
                            if (cTime.ToLocalTime() == dtStart)
                            {
                                startImage = iTemp;
                            }

                            if (iTemp.Timestamp.ToLocalTime() == dtEnd)
                            {
                                endImage = iTemp;
                            }

                        }
                        // Start and end must be two different images; picking the same point for
                        // both is skipped.
                        if (startImage != null
                            && endImage != null
                            && startImage != endImage)
                        {
                            sets.Add(startImage);
                            sets.Add(endImage);
                        }
                    }
                    if (sets.Count > 1)
                    {
                        UIMainUtils.ConsolidateIncrementals(sProtector, parentWindow, sets, theImageSet.Volume, ref sMessage, ref bSet);
                        if (bSet)
                        {
                            return false;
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
                ImageSet imgSet = m_alImageSets[0] as ImageSet;
                IImageLocation location = imgSet.BaseImage.Location;
                // Locations implementing IOstLocation never allow consolidation, whatever the
                // restore-point count.
                if (location != null && location is IOstLocation)
                {
                    return false;
                }

                // More than two restore points in the first set means a base plus at least two
                // incrementals. That matches the minimum of two incrementals that Consolidate
                // needs.
                if (iRestorePoints > 2)
                {
                    return true;
                }
            }
            return false;
        }
        public void UnMount()
        {
            foreach (ImageSet imageSet in m_alImageSets)
            {
                ArrayList al = imageSet.MountedDrives;
                // Each drive is unmounted inside the loop, but the list is cleared only
                // afterwards, because changing an ArrayList during its foreach throws
                // InvalidOperationException.
                foreach (MountedDrive mountedDrive in al)
                {
                    Alvovio.VPro.VProUI.Mount.UnMountImage(mountedDrive.Image, mountedDrive.sDrive);
                }
                al.Clear();
            }
        }

        public void Export(VProConnection conn, Form parentWindow)
        {
            ArrayList alImages = new ArrayList();
            DateTime selectedRangeTime = DateTime.Now;
            // Snapshot of the sets so the first one can be indexed and cast for the range dialog.
            object[] arrSets = m_alImageSets.ToArray();

            ArrayList alExportImages = new ArrayList();

            // Select range level
            if (m_bIncrementals && ((ImageSet)arrSets[0]).alIncrementals != null
                && ((ImageSet)arrSets[0]).alIncrementals.Count != 0 )
            {
                // The user picks one point in time from the first set's range. Every set is then
                // scanned for a base or incremental whose local-time timestamp equals that choice
                // exactly.
                DlgExportWhichPointInRange dlgWhichTimeInRange = new DlgExportWhichPointInRange((ImageSet)arrSets[0], this.Range);
                dlgWhichTimeInRange.ShowInTaskbar = false;

                if (DialogResult.Cancel == dlgWhichTimeInRange.ShowDialog(parentWindow))
                {
                    return;
                }
                selectedRangeTime = dlgWhichTimeInRange.SelectedTime;

                foreach (ImageSet isLocal in m_alImageSets)
                {
                    DateTime baseImgTime = isLocal.BaseImage.Timestamp;
                    if (baseImgTime.ToLocalTime() == selectedRangeTime)
                    {
                        alExportImages.Add(isLocal.BaseImage);
                    }

                    foreach (Image imgIncremental in isLocal.alIncrementals)
                    {
                        DateTime incTime = imgIncremental.Timestamp;
                        if (incTime.ToLocalTime() == selectedRangeTime)
                        {
                            alExportImages.Add(imgIncremental);
                        }
                    }
                }
            }
            else  // normal volume
            {
                // Without incrementals, every set's base image is exported with no time prompt.
                foreach (ImageSet imgSet in m_alImageSets)
                {
                    selectedRangeTime = imgSet.BaseImage.Timestamp.ToLocalTime();
                    alExportImages.Add(imgSet.BaseImage);
                }
            }

            ArrayList alLists = new ArrayList();
            string sFirstTmp = null;


            // getting the first valid name.
            foreach (Image imgtypped in alExportImages)
            {
                sFirstTmp = imgtypped.DisplayFilename;

                // Only non-null, non-empty display names are kept; images without one are skipped.
                if (sFirstTmp != null && sFirstTmp.Length != 0)
                {
                    alLists.Add(sFirstTmp);
                }
            }

            // No usable name means no wizard is shown and the export ends silently.
            if (alLists.Count == 0)
            {
                return;
            }

            // Only the first collected name goes to the archive wizard, even when several images
            // matched.
            string sFileName = (string)(alLists[0]);
            WizardArchive dlgResAsk = new WizardArchive(conn, sFileName);
            dlgResAsk.ShowDialog(parentWindow);
        }

    }
}
