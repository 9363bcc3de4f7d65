// Stand-in for the backup engine's stored state: one computer's volumes, jobs, recovery points, options and event log.
namespace VProStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Threading;
    using System.Xml;
    using VProObj;

    /// <summary>
    /// The state the stand-in engine serves. <see cref="Current"/> reads it once from the file that
    /// <see cref="StatePath"/> names; every change the program makes is written back with <see cref="Save"/>.
    /// </summary>
    public class EngineState
    {
        public const string StatusChange = "Status";
        public const string VolumesChange = "Volumes";
        public const string JobsChange = "Jobs";
        public const string JobCompletedChange = "JobCompleted";

        private static readonly object sync = new object();
        private static EngineState current;
        private static readonly Dictionary<string, int> changeCounts = new Dictionary<string, int>();

        /// <summary>Raised (on the thread that made the change) with one of the *Change names.</summary>
        public static event Action<string> StateChanged;

        private string path;

        public EngineState()
        {
            this.ComputerName = Environment.MachineName;
            this.Volumes = new List<VolumeClass>();
            this.ImageJobs = new List<ImageJobClass>();
            this.Images = new List<ImageClass>();
            this.Events = new List<EventLogRecordClass>();
            this.Options = new List<StateOption>();
            this.Records = new List<object>();
            this.ConversionJobs = new List<P2vSystemInfoClass>();
        }

        public string ComputerName { get; set; }

        /// <summary>The volumes (drives) of the computer.</summary>
        public List<VolumeClass> Volumes { get; set; }

        /// <summary>The backup jobs, each with its schedule, destination and last run.</summary>
        public List<ImageJobClass> ImageJobs { get; set; }

        /// <summary>The conversion (to virtual disk) jobs.</summary>
        public List<P2vSystemInfoClass> ConversionJobs { get; set; }

        /// <summary>Where new jobs back up to unless told otherwise.</summary>
        public IImageLocation DefaultImageLocation { get; set; }

        /// <summary>The recovery points (image sets are the points of one job and volume).</summary>
        public List<ImageClass> Images { get; set; }

        /// <summary>The engine's event log, oldest first.</summary>
        public List<EventLogRecordClass> Events { get; set; }

        /// <summary>Named settings (options, notification handler settings, ...).</summary>
        public List<StateOption> Options { get; set; }

        /// <summary>Other stand-in objects any part keeps (filter with OfType).</summary>
        public List<object> Records { get; set; }

        /// <summary>The file the state is read from: VPRO_STANDIN_STATE, else standin-state.xml beside the program.</summary>
        public static string StatePath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("VPRO_STANDIN_STATE");
                return string.IsNullOrEmpty(p) ? SamplePath : p;
            }
        }

        /// <summary>The sample state shipped beside the program.</summary>
        public static string SamplePath
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "standin-state.xml"); }
        }

        /// <summary>The state of this process, read at first use (and again when VPRO_STANDIN_STATE names another file).</summary>
        public static EngineState Current
        {
            get
            {
                lock (sync)
                {
                    string p = StatePath;
                    if (current == null || !string.Equals(current.path, p, StringComparison.OrdinalIgnoreCase))
                    {
                        current = Load(p);
                    }
                    return current;
                }
            }
        }

        /// <summary>Reads the file; a missing file starts from the shipped sample (or empty when there is none).</summary>
        public static EngineState Load(string file)
        {
            string from = File.Exists(file) ? file : SamplePath;
            EngineState state = null;
            if (File.Exists(from))
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(from);
                state = (EngineState)StateXml.Read(doc.DocumentElement, typeof(EngineState));
            }
            state = state ?? new EngineState();
            state.path = file;
            return state;
        }

        /// <summary>Writes the state back to the file it was read from.</summary>
        public void Save()
        {
            lock (sync)
            {
                XmlDocument doc = new XmlDocument();
                XmlElement root = doc.CreateElement("EngineState");
                doc.AppendChild(root);
                StateXml.Write(root, this, typeof(EngineState));
                string dir = Path.GetDirectoryName(Path.GetFullPath(this.path));
                if (!Directory.Exists(dir))
                {
                    Directory.CreateDirectory(dir);
                }
                doc.Save(this.path);
            }
        }

        public string GetOption(string name, string defaultValue)
        {
            StateOption o = this.Options.Find(x => x.Name == name);
            return (o != null) ? o.Value : defaultValue;
        }

        public void SetOption(string name, string value)
        {
            StateOption o = this.Options.Find(x => x.Name == name);
            if (o == null)
            {
                o = new StateOption();
                o.Name = name;
                this.Options.Add(o);
            }
            o.Value = value;
        }

        public VolumeClass FindVolume(string id)
        {
            return this.Volumes.Find(v => string.Equals(v.ID, id, StringComparison.OrdinalIgnoreCase)
                || string.Equals(v.MountPoint, id, StringComparison.OrdinalIgnoreCase));
        }

        public ImageJobClass FindImageJob(string id)
        {
            return this.ImageJobs.Find(j => string.Equals(j.ID, id, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>Adds an event-log record (time now).</summary>
        public EventLogRecordClass AddEvent(eEVENTLOG_TYPE type, string source, string description)
        {
            EventLogRecordClass r = new EventLogRecordClass();
            r.Type = type;
            r.Source = source;
            r.Message = description;
            r.TimeGenerated = DateTime.UtcNow;
            r.RecordNumber = (this.Events.Count == 0) ? 1 : this.Events[this.Events.Count - 1].RecordNumber + 1;
            this.Events.Add(r);
            return r;
        }

        /// <summary>Adds a recovery point of a volume (time now) made by the job jobId.</summary>
        public ImageClass AddRecoveryPoint(string jobId, string volumeId, VProSvc.eIMAGE_TYPE type, IImageLocation location)
        {
            ImageClass i = new ImageClass();
            i.ID = "{" + Guid.NewGuid().ToString().ToUpperInvariant() + "}";
            i.JobID = jobId;
            i.VolumeID = volumeId;
            i.Type = type;
            i.Timestamp = DateTime.Now;
            i.Location = StateXml.Clone(location);
            this.Images.Add(i);
            return i;
        }

        /// <summary>Adds a recovery point of the volume v made by a run of the job: the job's settings, the drive, its sizes and a time-stamped file name of its own.</summary>
        public void AddJobRecoveryPoint(IImageJob job, VolumeClass v, VProSvc.eIMAGE_TYPE type, IImageLocation location)
        {
            ImageClass image = this.AddRecoveryPoint(job.ID, v.ID, type, location);
            image.Description = job.Description;
            image.Reason = job.Reason;
            image.Encryption = job.Encryption;
            image.EncryptedPassword = job.EncryptedPassword ?? string.Empty;
            image.OriginalDriveLetter = v.MountPoint;
            image.VolumeSize = v.Size;
            image.Size = v.Size - v.FreeSpace;
            image.MinVolumeSize = image.Size;
            image.SpanCount = 1;
            image.SpanSizeMB = job.SpanSizeMB;
            string file = (location != null) ? location.NextFilename : v.GeneratedFilename + ".v2i";
            image.Filename = file.Substring(0, file.Length - Path.GetExtension(file).Length)
                + ((type == VProSvc.eIMAGE_TYPE.IMAGE_INCREMENT) ? "_i" : "_b") + image.Timestamp.ToString("yyyyMMddHHmmssfff") + Path.GetExtension(file);
        }

        /// <summary>
        /// Records that a job ran: the job's (if jobId names one) last run time and status, an event-log
        /// record, then saves and raises JobCompletedChange and StatusChange, and JobsChange when it updated a job.
        /// </summary>
        public void RecordJobRun(string jobId, string description, bool succeeded)
        {
            ImageJobClass job = (jobId != null) ? this.FindImageJob(jobId) : null;
            if (job != null)
            {
                job.LastRunTime = DateTime.UtcNow;
                job.LastRunSucceeded = succeeded;
            }
            this.AddEvent(succeeded ? eEVENTLOG_TYPE.EVENTLOG_INFORMATION_TYPE : eEVENTLOG_TYPE.EVENTLOG_ERROR_TYPE, "Engine", description);
            this.Save();
            Changed(JobCompletedChange);
            Changed(StatusChange);
            if (job != null)
            {
                Changed(JobsChange);
            }
        }

        /// <summary>Records that a backup job ran (RecordJobRun): when it succeeded, the job's last backup is now and its next need not be a base; then raises VolumesChange.</summary>
        public void RecordBackupRun(string jobId, string description, bool succeeded)
        {
            ImageJobClass job = this.FindImageJob(jobId);
            if (job != null && succeeded)
            {
                job.LastBackup = DateTime.Now;
                job.ForceNextBase = false;
            }
            this.RecordJobRun(jobId, description, succeeded);
            Changed(VolumesChange);
        }

        /// <summary>Signals a change (one of the *Change names) to waiters and StateChanged listeners.</summary>
        public static void Changed(string what)
        {
            lock (changeCounts)
            {
                int n;
                changeCounts.TryGetValue(what, out n);
                changeCounts[what] = n + 1;
                Monitor.PulseAll(changeCounts);
            }
            Action<string> handler = StateChanged;
            if (handler != null)
            {
                handler(what);
            }
        }

        /// <summary>Blocks until the next change of that name; false when the timeout (ms, -1 for none) ends first.</summary>
        [ThreadStatic]
        private static Dictionary<string, int> seenCounts;

        public static bool WaitForChange(string what, int timeout)
        {
            lock (changeCounts)
            {
                // A change made while this thread was not waiting is seen at its next wait.
                if (seenCounts == null)
                {
                    seenCounts = new Dictionary<string, int>();
                }
                int start;
                if (!seenCounts.TryGetValue(what, out start))
                {
                    changeCounts.TryGetValue(what, out start);
                }
                DateTime end = DateTime.Now.AddMilliseconds(timeout);
                while (true)
                {
                    int n;
                    changeCounts.TryGetValue(what, out n);
                    seenCounts[what] = n;
                    if (n != start)
                    {
                        return true;
                    }
                    int left = (timeout < 0) ? Timeout.Infinite : (int)Math.Max(0, (end - DateTime.Now).TotalMilliseconds);
                    if (timeout >= 0 && left == 0)
                    {
                        return false;
                    }
                    Monitor.Wait(changeCounts, left);
                }
            }
        }
    }

    /// <summary>One named setting.</summary>
    public class StateOption
    {
        public string Name { get; set; }

        public string Value { get; set; }
    }
}
