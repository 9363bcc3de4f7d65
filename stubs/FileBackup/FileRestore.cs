// Stand-in for the backup engine's type library FileBackup: search, browse, restore and delete of backed-up files.
namespace FileBackup
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using System.Text.RegularExpressions;
    using VProObj;
    using VProStandIn;

    public interface IRestoreSelector
    {
        string Folder { get; set; }

        bool IncludeSubFolders { get; set; }

        void AddPattern(string pattern);

        Array GetPatterns();

        void SetDateRange(DateTime start, DateTime end);

        void GetDateRange(out DateTime start, out DateTime end);

        void SetSizeRange(ulong min, ulong max);

        void GetSizeRange(out ulong min, out ulong max);

        Array GetBackedUpFileIds();
    }

    [ComImport, Guid("6A7E2D3C-0B8F-4C55-A3E1-7D2B9F4E6A21"), CoClass(typeof(RestoreSelectorClass))]
    public interface RestoreSelector : IRestoreSelector
    {
    }

    /// <summary>What to search or restore: name patterns, a folder, a date and a size range, or file ids.</summary>
    public class RestoreSelectorClass : RestoreSelector
    {
        /// <summary>1601-01-01, the file-time zero that means "no date filter".</summary>
        private static readonly DateTime NoDate = DateTime.FromFileTimeUtc(0);

        private List<string> patterns = new List<string>();
        private List<ulong> fileIds = new List<ulong>();
        private DateTime start = NoDate;
        private DateTime end = NoDate;
        private ulong min;
        private ulong max;

        public RestoreSelectorClass()
        {
            this.Folder = "";
        }

        public string Folder { get; set; }

        public bool IncludeSubFolders { get; set; }

        public void AddPattern(string pattern)
        {
            this.patterns.Add(pattern);
        }

        public Array GetPatterns()
        {
            return this.patterns.ToArray();
        }

        public void SetDateRange(DateTime start, DateTime end)
        {
            this.start = start;
            this.end = end;
        }

        public void GetDateRange(out DateTime start, out DateTime end)
        {
            start = this.start;
            end = this.end;
        }

        public void SetSizeRange(ulong min, ulong max)
        {
            this.min = min;
            this.max = max;
        }

        public void GetSizeRange(out ulong min, out ulong max)
        {
            min = this.min;
            max = this.max;
        }

        public void AddBackedUpFileId(ulong id)
        {
            this.fileIds.Add(id);
        }

        public Array GetBackedUpFileIds()
        {
            return this.fileIds.ToArray();
        }

        internal bool Selects(BackedUpFileInfoClass f)
        {
            if (this.fileIds.Count > 0)
            {
                return this.fileIds.Contains(f.BackedUpFileID);
            }
            if (this.patterns.Count > 0 && !this.patterns.Exists(p => FileRestoreClass.Matches(f.SrcName, p)))
            {
                return false;
            }
            if (this.Folder.Length > 0 && !FileRestoreClass.InFolder(f.SrcDirPath, this.Folder, this.IncludeSubFolders))
            {
                return false;
            }
            if (this.start.Year != 1601 && this.end.Year != 1601)
            {
                DateTime t = f.SrcModTime.ToUniversalTime();
                if (t < this.start.ToUniversalTime() || t > this.end.ToUniversalTime())
                {
                    return false;
                }
            }
            if (!(this.min == 0 && this.max == 0) && (f.SrcSize < this.min || f.SrcSize > this.max))
            {
                return false;
            }
            return true;
        }
    }

    public interface IFBStatus
    {
        eSTATUS OperationStatus { get; }

        string Operation { get; }

        string FileName { get; }

        uint Progress { get; }
    }

    [ComImport, Guid("0E5C8B47-3D2A-4F19-8C6B-95A1E7D3F402"), CoClass(typeof(FBStatusClass))]
    public interface FBStatus : IFBStatus
    {
    }

    public class FBStatusClass : FBStatus
    {
        public eSTATUS OperationStatus { get; set; }

        public string Operation { get; set; }

        public string FileName { get; set; }

        public uint Progress { get; set; }
    }

    public interface IFileRestore
    {
        string Destination { get; set; }

        void AddSelector(RestoreSelector selector);

        Array GetSelectors();

        Array Search(uint maxResults);

        Array GetSubdirectories(string path);

        void Restore();

        void UpdateStatus(FBStatus status);

        void Resume();

        void ResumeWithInput(string input);

        void Cancel();

        void DeleteBackedUpFile(ulong fileId);
    }

    [ComImport, Guid("B3D1F5A8-7C2E-4A96-9E04-1F6D8C2A7B53"), CoClass(typeof(FileRestoreClass))]
    public interface FileRestore : IFileRestore
    {
    }

    /// <summary>Searches, restores and deletes the backed-up files the state holds.</summary>
    public class FileRestoreClass : FileRestore
    {
        private const int ERROR_CANCELLED = unchecked((int)0x800704C7);

        private List<RestoreSelector> selectors = new List<RestoreSelector>();
        private volatile bool cancelled;
        private eSTATUS status = eSTATUS.STATUS_DONE;
        private string fileName = "";
        private uint progress;

        public string Destination { get; set; }

        public void AddSelector(RestoreSelector selector)
        {
            this.selectors.Add(selector);
        }

        public Array GetSelectors()
        {
            return this.selectors.ToArray();
        }

        /// <summary>The backed-up files any selector selects, at most maxResults of them (0: all).</summary>
        public Array Search(uint maxResults)
        {
            List<BackedUpFileInfo> found = new List<BackedUpFileInfo>();
            foreach (BackedUpFileInfoClass f in Files())
            {
                if (this.selectors.Exists(s => ((RestoreSelectorClass)s).Selects(f)))
                {
                    found.Add(f);
                    if (maxResults != 0 && found.Count >= maxResults)
                    {
                        break;
                    }
                }
            }
            return found.ToArray();
        }

        /// <summary>The folders directly below path ("" gives the drives), written with forward slashes.</summary>
        public Array GetSubdirectories(string path)
        {
            path = (path ?? "").Replace('\\', '/');
            List<string> names = new List<string>();
            foreach (BackedUpFileInfoClass f in Files())
            {
                string dir = f.SrcDirPath.Replace('\\', '/').TrimEnd('/') + "/";
                if (dir.Length > path.Length && dir.StartsWith(path, StringComparison.OrdinalIgnoreCase))
                {
                    string rest = dir.Substring(path.Length);
                    string name = rest.Substring(0, rest.IndexOf('/') + 1);
                    if (!names.Exists(n => string.Equals(n, name, StringComparison.OrdinalIgnoreCase)))
                    {
                        names.Add(name);
                    }
                }
            }
            names.Sort(StringComparer.OrdinalIgnoreCase);
            return names.ToArray();
        }

        /// <summary>Restores the selected files (to Destination, else where each came from) and logs it.</summary>
        public void Restore()
        {
            this.cancelled = false;
            List<BackedUpFileInfoClass> files = new List<BackedUpFileInfoClass>();
            foreach (BackedUpFileInfoClass f in Files())
            {
                if (this.selectors.Exists(s => ((RestoreSelectorClass)s).Selects(f)))
                {
                    files.Add(f);
                }
            }
            this.status = eSTATUS.STATUS_RUNNING;
            // No file is written in this stub: the loop only sets the path and percentage that
            // UpdateStatus reports, and then the restore is logged as an event. With 4 files,
            // progress goes 25, 50, 75, 100. Restore returns only after the loop ends, so Cancel
            // can stop it only when called from another thread.
            for (int i = 0; i < files.Count; i++)
            {
                if (this.cancelled)
                {
                    break;
                }
                this.fileName = Join((this.Destination != null && this.Destination.Length > 0) ? this.Destination : files[i].SrcDirPath, files[i].SrcName);
                this.progress = (uint)((i + 1) * 100 / files.Count);
            }
            this.status = eSTATUS.STATUS_DONE;
            EngineState state = EngineState.Current;
            if (this.cancelled)
            {
                state.AddEvent(eEVENTLOG_TYPE.EVENTLOG_WARNING_TYPE, "FileRestore", "File restore cancelled.");
                state.Save();
                throw new COMException("The operation was cancelled.", ERROR_CANCELLED);
            }
            string where = (this.Destination != null && this.Destination.Length > 0) ? this.Destination : "their original folders";
            state.AddEvent(eEVENTLOG_TYPE.EVENTLOG_INFORMATION_TYPE, "FileRestore", string.Format("Restored {0} file(s) to {1}.", files.Count, where));
            state.Save();
        }

        public void UpdateStatus(FBStatus status)
        {
            FBStatusClass s = (FBStatusClass)status;
            s.OperationStatus = this.status;
            s.Operation = "Restore";
            s.FileName = this.fileName;
            s.Progress = this.progress;
        }

        public void Resume()
        {
            this.status = eSTATUS.STATUS_RUNNING;
        }

        /// <summary>
        /// The input is ignored, and this stub never sets STATUS_INTERACTION_REQD or
        /// STATUS_PASSWORD_REQD. So a resume call only sets the status back to running.
        /// </summary>
        public void ResumeWithInput(string input)
        {
            this.status = eSTATUS.STATUS_RUNNING;
        }

        public void Cancel()
        {
            this.cancelled = true;
        }

        /// <summary>Removes a backed-up file version from the backup (from the state).</summary>
        public void DeleteBackedUpFile(ulong fileId)
        {
            if (this.cancelled)
            {
                throw new COMException("The operation was cancelled.", ERROR_CANCELLED);
            }
            EngineState state = EngineState.Current;
            BackedUpFileInfoClass f = Files().Find(x => x.BackedUpFileID == fileId);
            if (f == null)
            {
                throw new COMException("The backed-up file was not found.", unchecked((int)0x80070002));
            }
            // Only this one version's record leaves the state. No backup media is touched, and
            // other versions of the same file stay searchable.
            state.Records.Remove(f);
            state.AddEvent(eEVENTLOG_TYPE.EVENTLOG_INFORMATION_TYPE, "FileRestore", string.Format("Deleted backed-up file {0}.", Join(f.SrcDirPath, f.SrcName)));
            state.Save();
        }

        internal static List<BackedUpFileInfoClass> Files()
        {
            return EngineState.Current.Records.FindAll(o => o is BackedUpFileInfoClass).ConvertAll(o => (BackedUpFileInfoClass)o);
        }

        internal static string Join(string dir, string name)
        {
            dir = dir ?? "";
            return (dir.EndsWith("\\") || dir.EndsWith("/") || dir.Length == 0) ? dir + name : dir + "\\" + name;
        }

        internal static string Norm(string path)
        {
            return (path ?? "").Replace('/', '\\').TrimEnd('\\').ToLowerInvariant();
        }

        internal static bool SamePath(string a, string b)
        {
            return Norm(a) == Norm(b);
        }

        internal static bool InFolder(string dir, string folder, bool subFolders)
        {
            string d = Norm(dir);
            string f = Norm(folder);
            return d == f || (subFolders && d.StartsWith(f + "\\"));
        }

        internal static bool Matches(string name, string pattern)
        {
            string re = "^" + Regex.Escape(pattern).Replace("\\*", ".*").Replace("\\?", ".") + "$";
            return Regex.IsMatch(name ?? "", re, RegexOptions.IgnoreCase);
        }
    }
}
