// Stand-in for the backup engine's type library VProProgress: the progress dialog that runs a job; the job's result is recorded in the state (no disk is imaged, restored or copied).
namespace VProProgress
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using FileBackup;
    using VProAuto;
    using VProObj;
    using VProStandIn;
    using VProSvc;

    public interface IProgressDlg
    {
        void ShowProgress2(int hParentWnd, IProtectorAuto protector, bool closeOnDone, bool closeOnSuccess, string title);

        void RunJob2(int hParentWnd, IProtectorAuto protector, object job, eIMAGE_TYPE imageType, bool closeOnDone, bool closeOnSuccess, string title);

        void RunConvertImageJob(int hParentWnd, IProtectorAuto protector, object job, bool closeOnDone, bool closeOnSuccess, string title);

        void RunRestoreMultipleImagesJob2(int hParentWnd, IProtectorAuto protector, object restoreJobs, string locationID, bool closeOnDone, bool closeOnSuccess, string title);

        void RunArchiveImagesJob(int hParentWnd, IProtectorAuto protector, object volumeInfos, string volumeID, bool closeOnDone, bool closeOnSuccess, string title);
    }

    [ComImport, Guid("13C4A5B6-D4E7-48F9-A304-AFB0C1D2E3F4"), CoClass(typeof(ProgressDlgClass))]
    public interface ProgressDlg : IProgressDlg
    {
    }

    /// <summary>Runs the job it is given to its end at once and records what it did in the state.</summary>
    public class ProgressDlgClass : ProgressDlg
    {
        /// <summary>Shows the jobs in progress: the stand-in's jobs run to their end when started, so none is left to show.</summary>
        public void ShowProgress2(int hParentWnd, IProtectorAuto protector, bool closeOnDone, bool closeOnSuccess, string title)
        {
        }

        /// <summary>
        /// The window handle, protector, close flags and title are ignored and no window is shown:
        /// the job runs to its end before this returns, whereas the engine's dialog shows the job's
        /// progress in a window over hParentWnd.
        /// </summary>
        public void RunJob2(int hParentWnd, IProtectorAuto protector, object job, eIMAGE_TYPE imageType, bool closeOnDone, bool closeOnSuccess, string title)
        {
            EngineState state = EngineState.Current;
            if (job is IImageJob)
            {
                this.RunImageJob(state, (IImageJob)job, imageType);
            }
            else if (job is RestoreJob)
            {
                this.Restore(state, (RestoreJob)job);
            }
            else if (job is ICopyJob)
            {
                ICopyJob copy = (ICopyJob)job;
                state.RecordJobRun(null, string.Format("Volume {0} copied to {1}.", copy.SourceVolumeID, copy.DestinationMountPoint), state.FindVolume(copy.SourceVolumeID) != null);
            }
            else if (job is IConsolidateJob)
            {
                this.Consolidate(state, (IConsolidateJob)job);
            }
            else
            {
                throw new COMException("The job cannot be run.", unchecked((int)0x80070057));
            }
        }

        /// <summary>Converts recovery points to virtual disks (the conversion job's last conversion is now).</summary>
        public void RunConvertImageJob(int hParentWnd, IProtectorAuto protector, object job, bool closeOnDone, bool closeOnSuccess, string title)
        {
            EngineState state = EngineState.Current;
            IP2vSystemInfo info = (IP2vSystemInfo)job;
            P2vSystemInfoClass p2v = job as P2vSystemInfoClass;
            if (p2v != null)
            {
                p2v.LastConversion = DateTime.Now;
            }
            state.RecordJobRun(info.ID, string.Format("Recovery points of {0} converted to virtual disks.", info.ComputerName), true);
        }

        public void RunRestoreMultipleImagesJob2(int hParentWnd, IProtectorAuto protector, object restoreJobs, string locationID, bool closeOnDone, bool closeOnSuccess, string title)
        {
            EngineState state = EngineState.Current;
            foreach (RestoreJob rj in (object[])restoreJobs)
            {
                this.Restore(state, rj);
            }
        }

        /// <summary>Copies the volumes' recovery points to the archive location.</summary>
        public void RunArchiveImagesJob(int hParentWnd, IProtectorAuto protector, object volumeInfos, string volumeID, bool closeOnDone, bool closeOnSuccess, string title)
        {
            EngineState state = EngineState.Current;
            List<string> volumes = new List<string>();
            foreach (IP2vVolumeInfo v in (object[])volumeInfos)
            {
                volumes.Add(v.DriveLetter ?? v.VolumeID);
            }
            state.RecordJobRun(null, string.Format("Recovery points of {0} archived.", string.Join(", ", volumes.ToArray())), volumes.Count > 0);
        }

        /// <summary>A backup: a new recovery point of each of the job's volumes (files for a file job), then the job's last run and last backup.</summary>
        private void RunImageJob(EngineState state, IImageJob job, eIMAGE_TYPE imageType)
        {
            FileBackupClass fb = (job is IImageJob3) ? ((IImageJob3)job).FileBackup as FileBackupClass : null;
            if (fb != null || imageType == eIMAGE_TYPE.IMAGE_FILE_BASE || imageType == eIMAGE_TYPE.IMAGE_FILE_INCREMENT)
            {
                IFolderLocation to = null;
                foreach (object o in (job.Volumes ?? new object[0]))
                {
                    to = to ?? job.get_Location(o as string) as IFolderLocation;
                }
                int files = (fb != null) ? this.BackUpFiles(state, job, fb, to) : 0;
                state.RecordBackupRun(job.ID, (fb != null)
                    ? string.Format("Backup job \"{0}\" ran: {1} file(s) backed up.", job.DisplayName, files)
                    : string.Format("Backup job \"{0}\" failed: it selects no files.", job.DisplayName), fb != null);
                return;
            }
            List<string> missing = new List<string>();
            int made = 0;
            foreach (object o in (job.Volumes ?? new object[0]))
            {
                string volumeID = o as string;
                IImageLocation location = job.get_Location(volumeID);
                VolumeClass volume = state.FindVolume(volumeID);
                if (volume == null || location == null)
                {
                    missing.Add(volumeID);
                    continue;
                }
                eIMAGE_TYPE type = imageType;
                if (type == eIMAGE_TYPE.IMAGE_INCREMENT && !state.Images.Exists(i => i.JobID == job.ID && i.VolumeID == volumeID))
                {
                    type = eIMAGE_TYPE.IMAGE_BASE;
                }
                state.AddJobRecoveryPoint(job, volume, type, location);
                made++;
            }
            bool ok = missing.Count == 0 && made > 0;
            string text = ok
                ? string.Format("Backup job \"{0}\" ran: {1} recovery point(s) made.", job.DisplayName, made)
                : string.Format("Backup job \"{0}\" failed: volume(s) {1} not available.", job.DisplayName, string.Join(", ", missing.ToArray()));
            state.RecordBackupRun(job.ID, text, ok);
        }

        /// <summary>A file backup: a new version of each file the job's selection covers, and the run's history entry.</summary>
        private int BackUpFiles(EngineState state, IImageJob job, FileBackupClass fb, IFolderLocation to)
        {
            List<BackedUpFileInfoClass> files = fb.Covered();
            FileFolderHistoryClass history = new FileFolderHistoryClass();
            history.DisplayName = job.DisplayName;
            history.ImageJobID = job.ID;
            history.Destination = (to != null) ? to.Path : null;
            history.Location = to;
            history.ModDate = DateTime.Now;
            history.State = eIMAGE_STATE.IMAGE_AVAILABLE;
            history.Type = state.Records.Exists(o => o is FileFolderHistoryClass && ((FileFolderHistoryClass)o).ImageJobID == job.ID) ? eIMAGE_TYPE.IMAGE_FILE_INCREMENT : eIMAGE_TYPE.IMAGE_FILE_BASE;
            foreach (BackedUpFileInfoClass f in files)
            {
                history.SourceSize += f.SrcSize;
            }
            history.BackupSize = history.SourceSize;
            state.Records.Add(history);
            ulong next = 1;
            foreach (BackedUpFileInfoClass f in state.Records.FindAll(o => o is BackedUpFileInfoClass))
            {
                next = Math.Max(next, f.BackedUpFileID + 1);
            }
            DateTime now = DateTime.UtcNow;
            foreach (BackedUpFileInfoClass f in files)
            {
                BackedUpFileInfoClass copy = StateXml.Clone(f);
                copy.BackedUpFileID = next++;
                copy.SnapTime = now;
                if (to != null)
                {
                    copy.BackupMediaPath = to.Path;
                }
                state.Records.Add(copy);
            }
            return files.Count;
        }

        private void Restore(EngineState state, RestoreJob rj)
        {
            bool known = state.Images.Exists(i => i.ID == rj.ID) || rj.Filename != null;
            string to = (rj.NewMountPoint != null && rj.NewMountPoint.Length > 0) ? rj.NewMountPoint : "its destination";
            state.RecordJobRun(null, known
                ? string.Format("Recovery point {0} restored to {1}.", rj.DisplayFilename, to)
                : string.Format("Restore failed: recovery point {0} not found.", rj.ID), known);
        }

        /// <summary>Merges a volume's recovery points BeginImage..EndImage into one (the last keeps the merged content).</summary>
        private void Consolidate(EngineState state, IConsolidateJob cj)
        {
            List<ImageClass> images = state.Images.FindAll(i => i.VolumeID == cj.Volume);
            int begin = images.FindIndex(i => i.ID == cj.BeginImage);
            int end = images.FindIndex(i => i.ID == cj.EndImage);
            bool ok = begin >= 0 && end > begin;
            if (ok)
            {
                images[end].Type = images[begin].Type;
                for (int i = begin; i < end; i++)
                {
                    state.Images.Remove(images[i]);
                }
            }
            state.RecordJobRun(null, ok
                ? string.Format("{0} recovery points of volume {1} consolidated.", end - begin + 1, cj.Volume)
                : string.Format("Consolidation of volume {0} failed: recovery points not found.", cj.Volume), ok);
        }
    }
}
