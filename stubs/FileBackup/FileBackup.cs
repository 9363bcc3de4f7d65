// Stand-in for the backup engine's type library FileBackup: file and folder selections, preview, search, restore.
namespace FileBackup
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using VProStandIn;

    public enum eSTATUS
    {
        STATUS_DONE = 0,
        STATUS_RUNNING = 1,
        STATUS_INTERACTION_REQD = 2,
        STATUS_PASSWORD_REQD = 3,
    }

    public interface IExtensionGroup
    {
        string Id { get; set; }

        string Name { get; set; }

        void AddExtension(string extension);

        Array GetExtensions();

        void ClearExtensions();
    }

    [ComImport, Guid("40E2087D-B014-4CB3-850B-42631E9030D0"), CoClass(typeof(ExtensionGroupClass))]
    public interface ExtensionGroup : IExtensionGroup
    {
    }

    public class ExtensionGroupClass : ExtensionGroup
    {
        public ExtensionGroupClass()
        {
            this.Extensions = new string[0];
        }

        public string Id { get; set; }

        public string Name { get; set; }

        /// <summary>The group's extensions (kept in the state with the group).</summary>
        public string[] Extensions { get; set; }

        public void AddExtension(string extension)
        {
            this.Extensions = FileBackupClass.Append(this.Extensions, extension);
        }

        public Array GetExtensions()
        {
            return (string[])this.Extensions.Clone();
        }

        public void ClearExtensions()
        {
            this.Extensions = new string[0];
        }
    }

    public interface ISelector
    {
        string Folder { get; set; }

        bool IncludeSubFolders { get; set; }

        void AddExtensionGroupId(string id);

        Array GetExtensionGroupIds();

        void AddExtension(string extension);

        void ClearExtensions();

        void AddFile(string file);

        Array GetFiles();
    }

    [ComImport, Guid("560DD31B-BA48-43C2-88D3-A77FA667D45A"), CoClass(typeof(SelectorClass))]
    public interface Selector : ISelector
    {
    }

    public class SelectorClass : Selector
    {
        public SelectorClass()
        {
            this.Folder = "";
            this.ExtensionGroupIds = new string[0];
            this.Extensions = new string[0];
            this.Files = new string[0];
        }

        public string Folder { get; set; }

        public bool IncludeSubFolders { get; set; }

        public string[] ExtensionGroupIds { get; set; }

        public string[] Extensions { get; set; }

        public string[] Files { get; set; }

        public void AddExtensionGroupId(string id)
        {
            this.ExtensionGroupIds = FileBackupClass.Append(this.ExtensionGroupIds, id);
        }

        public Array GetExtensionGroupIds()
        {
            return (string[])this.ExtensionGroupIds.Clone();
        }

        public void AddExtension(string extension)
        {
            this.Extensions = FileBackupClass.Append(this.Extensions, extension);
        }

        public void ClearExtensions()
        {
            this.Extensions = new string[0];
        }

        public void AddFile(string file)
        {
            this.Files = FileBackupClass.Append(this.Files, file);
        }

        public Array GetFiles()
        {
            return (string[])this.Files.Clone();
        }

        /// <summary>True when the file lies in what this selector covers.</summary>
        internal bool Covers(BackedUpFileInfoClass f)
        {
            string full = FileRestoreClass.Join(f.SrcDirPath, f.SrcName);
            foreach (string file in this.Files)
            {
                if (FileRestoreClass.SamePath(file, full))
                {
                    return true;
                }
            }
            if (this.Files.Length > 0 && this.Folder.Length == 0)
            {
                return false;
            }
            if (this.Folder != "*" && !FileRestoreClass.InFolder(f.SrcDirPath, this.Folder, this.IncludeSubFolders))
            {
                return false;
            }
            List<string> exts = new List<string>(this.Extensions);
            foreach (string id in this.ExtensionGroupIds)
            {
                foreach (ExtensionGroupClass g in EngineState.Current.Records.FindAll(o => o is ExtensionGroupClass))
                {
                    if (g.Id == id)
                    {
                        exts.AddRange(g.Extensions);
                    }
                }
            }
            if (exts.Count == 0)
            {
                return this.Folder != "*";
            }
            foreach (string ext in exts)
            {
                if (FileRestoreClass.Matches(f.SrcName, ext.StartsWith("*") ? ext : "*" + (ext.StartsWith(".") ? ext : "." + ext)))
                {
                    return true;
                }
            }
            return false;
        }
    }

    public interface IBackedUpFileInfo
    {
        ulong BackedUpFileID { get; }

        string SrcName { get; }

        string SrcDirPath { get; }

        DateTime SrcModTime { get; }

        ulong SrcSize { get; }

        string BackupMediaPath { get; }

        string BackupMediaType { get; }

        DateTime SnapTime { get; }
    }

    [ComImport, Guid("1A440063-F27E-45E4-A760-71412AE628CD"), CoClass(typeof(BackedUpFileInfoClass))]
    public interface BackedUpFileInfo : IBackedUpFileInfo
    {
    }

    /// <summary>A file that a file backup holds; the state keeps one record per backed-up file.</summary>
    public class BackedUpFileInfoClass : BackedUpFileInfo
    {
        public ulong BackedUpFileID { get; set; }

        public string SrcName { get; set; }

        public string SrcDirPath { get; set; }

        public DateTime SrcModTime { get; set; }

        public ulong SrcSize { get; set; }

        public string BackupMediaPath { get; set; }

        public string BackupMediaType { get; set; }

        public DateTime SnapTime { get; set; }
    }

    public interface IFileBackup
    {
        void AddSelector(Selector selector);

        Array GetSelectors();

        void ClearSelectors();

        void AddExcludedFolder(string folder);

        Array GetExcludedFolders();

        void ClearExcludedFolders();

        void Preview();

        int GetPreviewStatus();

        Array GetPreviewFiles(uint count);

        void Cancel();
    }

    [ComImport, Guid("2F0B4D61-51C4-4D0E-9E0A-6C1B0C5B1C11"), CoClass(typeof(FileBackupClass))]
    public interface FileBackup : IFileBackup
    {
    }

    /// <summary>The file and folder part of a backup job (kept with the job in the state).</summary>
    public class FileBackupClass : FileBackup
    {
        private List<BackedUpFileInfoClass> preview;

        public FileBackupClass()
        {
            this.Selectors = new List<SelectorClass>();
            this.ExcludedFolders = new string[0];
        }

        public List<SelectorClass> Selectors { get; set; }

        public string[] ExcludedFolders { get; set; }

        public void AddSelector(Selector selector)
        {
            this.Selectors.Add((SelectorClass)selector);
        }

        public Array GetSelectors()
        {
            return this.Selectors.ToArray();
        }

        public void ClearSelectors()
        {
            this.Selectors.Clear();
        }

        public void AddExcludedFolder(string folder)
        {
            this.ExcludedFolders = Append(this.ExcludedFolders, folder);
        }

        public Array GetExcludedFolders()
        {
            return (string[])this.ExcludedFolders.Clone();
        }

        public void ClearExcludedFolders()
        {
            this.ExcludedFolders = new string[0];
        }

        /// <summary>Lists the files of the computer (as the state knows them) that the selectors cover.</summary>
        public void Preview()
        {
            // The scan reads the backed-up-file records of the state, not the computer's disk, and
            // ends before Preview returns. So GetPreviewStatus never shows a scan still running,
            // only that files are left to fetch.
            List<BackedUpFileInfoClass> found = new List<BackedUpFileInfoClass>();
            foreach (BackedUpFileInfoClass f in this.Covered())
            {
                found.Add(f);
            }
            this.preview = found;
        }

        /// <summary>Nonzero while preview files are left to fetch.</summary>
        public int GetPreviewStatus()
        {
            return (this.preview != null && this.preview.Count > 0) ? 1 : 0;
        }

        public Array GetPreviewFiles(uint count)
        {
            if (this.preview == null)
            {
                return new BackedUpFileInfo[0];
            }
            int n = (int)Math.Min(count, (uint)this.preview.Count);
            BackedUpFileInfo[] batch = this.preview.GetRange(0, n).ToArray();
            this.preview.RemoveRange(0, n);
            return batch;
        }

        public void Cancel()
        {
            this.preview = null;
        }

        /// <summary>The distinct files (latest version of each) that this selection covers.</summary>
        internal List<BackedUpFileInfoClass> Covered()
        {
            Dictionary<string, BackedUpFileInfoClass> latest = new Dictionary<string, BackedUpFileInfoClass>(StringComparer.OrdinalIgnoreCase);
            foreach (BackedUpFileInfoClass f in EngineState.Current.Records.FindAll(o => o is BackedUpFileInfoClass))
            {
                bool excluded = Array.Exists(this.ExcludedFolders, x => FileRestoreClass.InFolder(f.SrcDirPath, x, true));
                if (!excluded && this.Selectors.Exists(s => s.Covers(f)))
                {
                    string key = FileRestoreClass.Join(f.SrcDirPath, f.SrcName);
                    BackedUpFileInfoClass seen;
                    if (!latest.TryGetValue(key, out seen) || seen.SnapTime < f.SnapTime)
                    {
                        latest[key] = f;
                    }
                }
            }
            return new List<BackedUpFileInfoClass>(latest.Values);
        }

        internal static string[] Append(string[] list, string value)
        {
            string[] a = new string[list.Length + 1];
            list.CopyTo(a, 0);
            a[list.Length] = value;
            return a;
        }
    }
}
