// Stand-in for the engine's helper library EsxSupport: the data stores of a virtual machine host (kept in the state; no host is contacted).
namespace EsxSupport
{
    using System;
    using System.Collections.Generic;
    using VProStandIn;

    /// <summary>A data store of a host and its folders, as the state keeps it.</summary>
    public class EsxDataStoreClass
    {
        public EsxDataStoreClass()
        {
            this.Folders = new List<string>();
        }

        public string HostName { get; set; }

        public string Name { get; set; }

        public long FreeSpace { get; set; }

        /// <summary>The folder paths below the store, such as "backups/pc1".</summary>
        public List<string> Folders { get; set; }
    }

    /// <summary>A data store ("[store]") or a folder in one ("[store] a/b").</summary>
    public class Folder
    {
        public Folder()
        {
            this.ChildItems = new List<Folder>();
        }

        public Folder(bool canCreate, bool canDelete, bool canRename)
            : this()
        {
            this.CanCreate = canCreate;
            this.CanDelete = canDelete;
            this.CanRename = canRename;
        }

        public string Name { get; set; }

        public string Path { get; set; }

        public Folder Parent { get; set; }

        public List<Folder> ChildItems { get; set; }

        public bool CanCreate { get; set; }

        public bool CanDelete { get; set; }

        public bool CanRename { get; set; }

        public long FreeSpace { get; set; }

        /// <summary>Creates the folder name below Path (the parent's path) and takes the new folder's path.</summary>
        public void Create(string name, EsxSupport esx)
        {
            string store;
            string folder;
            EsxSupport.Split(this.Path, out store, out folder);
            string created = (folder.Length > 0) ? folder + "/" + name : name;
            EsxDataStoreClass ds = esx.FindStore(store);
            if (ds.Folders.Exists(f => string.Equals(f, created, StringComparison.OrdinalIgnoreCase)))
            {
                throw new InvalidOperationException("The folder " + name + " already exists.");
            }
            ds.Folders.Add(created);
            this.Name = name;
            this.Path = "[" + store + "] " + created;
            // Only the folder list kept in the state changes and is saved; no folder is made on a
            // host, and Delete and Rename below work the same way.
            EngineState.Current.Save();
        }

        public void Delete(EsxSupport esx)
        {
            string store;
            string folder;
            EsxSupport.Split(this.Path, out store, out folder);
            EsxDataStoreClass ds = esx.FindStore(store);
            ds.Folders.RemoveAll(f => string.Equals(f, folder, StringComparison.OrdinalIgnoreCase) || f.StartsWith(folder + "/", StringComparison.OrdinalIgnoreCase));
            EngineState.Current.Save();
        }

        public void Rename(string newName, EsxSupport esx)
        {
            string store;
            string folder;
            EsxSupport.Split(this.Path, out store, out folder);
            EsxDataStoreClass ds = esx.FindStore(store);
            int cut = folder.LastIndexOf('/');
            string renamed = ((cut >= 0) ? folder.Substring(0, cut + 1) : "") + newName;
            for (int i = 0; i < ds.Folders.Count; i++)
            {
                string f = ds.Folders[i];
                if (string.Equals(f, folder, StringComparison.OrdinalIgnoreCase) || f.StartsWith(folder + "/", StringComparison.OrdinalIgnoreCase))
                {
                    ds.Folders[i] = renamed + f.Substring(folder.Length);
                }
            }
            this.Name = newName;
            this.Path = "[" + store + "] " + renamed;
            EngineState.Current.Save();
        }
    }

    /// <summary>A connection to a virtual machine host's data stores.</summary>
    public class EsxSupport
    {
        public string HostName { get; set; }

        public string UserName { get; set; }

        public string Password { get; set; }

        public string Url { get; set; }

        /// <summary>The host's data stores with their folder trees.</summary>
        public List<Folder> GetDataStores()
        {
            List<Folder> stores = new List<Folder>();
            foreach (EsxDataStoreClass ds in this.Stores())
            {
                Folder root = new Folder(true, false, false);
                root.Name = ds.Name;
                root.Path = "[" + ds.Name + "]";
                root.FreeSpace = ds.FreeSpace;
                List<string> folders = new List<string>(ds.Folders);
                folders.Sort(StringComparer.OrdinalIgnoreCase);
                foreach (string f in folders)
                {
                    Folder parent = root;
                    string[] parts = f.Split('/');
                    for (int i = 0; i < parts.Length; i++)
                    {
                        Folder child = parent.ChildItems.Find(c => string.Equals(c.Name, parts[i], StringComparison.OrdinalIgnoreCase));
                        if (child == null)
                        {
                            child = new Folder(true, true, true);
                            child.Name = parts[i];
                            child.Path = "[" + ds.Name + "] " + string.Join("/", parts, 0, i + 1);
                            child.Parent = parent;
                            parent.ChildItems.Add(child);
                        }
                        parent = child;
                    }
                }
                stores.Add(root);
            }
            return stores;
        }

        /// <summary>True when path names a data store or a folder of the host.</summary>
        public bool Validate(string path)
        {
            string store;
            string folder;
            Split(path, out store, out folder);
            EsxDataStoreClass ds = this.FindStore(store);
            return folder.Length == 0 || ds.Folders.Exists(f => string.Equals(f, folder, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>The host support's evaluation period: over, as every licence check of the stand-in answers.</summary>
        public bool HasExpired()
        {
            return true;
        }

        /// <summary>
        /// In this stub a host counts as reachable only when the state holds store records with its
        /// HostName, compared without case; UserName and Password are never used and Url only
        /// appears in the error text, whereas the real helper logs in to a host.
        /// </summary>
        internal List<EsxDataStoreClass> Stores()
        {
            List<EsxDataStoreClass> stores = EngineState.Current.Records.FindAll(o => o is EsxDataStoreClass && string.Equals(((EsxDataStoreClass)o).HostName, this.HostName, StringComparison.OrdinalIgnoreCase)).ConvertAll(o => (EsxDataStoreClass)o);
            if (stores.Count == 0)
            {
                throw new InvalidOperationException("Cannot connect to " + this.Url + ".");
            }
            return stores;
        }

        internal EsxDataStoreClass FindStore(string name)
        {
            EsxDataStoreClass ds = this.Stores().Find(s => string.Equals(s.Name, name, StringComparison.OrdinalIgnoreCase));
            if (ds == null)
            {
                throw new InvalidOperationException("The data store " + name + " was not found on " + this.HostName + ".");
            }
            return ds;
        }

        /// <summary>"[store] a/b" gives store and "a/b".</summary>
        internal static void Split(string path, out string store, out string folder)
        {
            path = (path ?? "").Trim();
            int close = path.IndexOf(']');
            if (!path.StartsWith("[") || close < 0)
            {
                throw new ArgumentException("Not a data store path: " + path);
            }
            store = path.Substring(1, close - 1);
            folder = path.Substring(close + 1).Trim().Trim('/');
        }
    }
}
