// Stand-in for the backup engine's type library RPAM: mounting recovery points as drives (recorded in the state, no drive is made).
namespace RPAM
{
    using System;
    using System.Collections.Generic;
    using System.Runtime.InteropServices;
    using VProObj;
    using VProStandIn;

    public interface IMount
    {
        string FileSpec { get; }

        string Mountpoint { get; }

        void Dismount();
    }

    /// <summary>A recovery point mounted at a drive letter, as the state keeps it.</summary>
    public class MountClass : IMount
    {
        public string FileSpec { get; set; }

        public string Mountpoint { get; set; }

        public void Dismount()
        {
            EngineState state = EngineState.Current;
            if (state.Records.RemoveAll(o => o is MountClass && ((MountClass)o).Mountpoint == this.Mountpoint) == 0)
            {
                throw new COMException("The recovery point is not mounted at " + this.Mountpoint + ".", unchecked((int)0x80070490));
            }
            state.AddEvent(eEVENTLOG_TYPE.EVENTLOG_INFORMATION_TYPE, "Mount", string.Format("Dismounted {0} from {1}.", this.FileSpec, this.Mountpoint));
            state.Save();
        }
    }

    public interface IMountContainer
    {
        object MountedImages { get; }

        IMount CreateMount(string fileSpec, string password, string mountpoint, object options);
    }

    [ComImport, Guid("C1B2A394-8576-4E3D-9F2A-1B0C9D8E7F65"), CoClass(typeof(MountContainerClass))]
    public interface MountContainer : IMountContainer
    {
    }

    public class MountContainerClass : MountContainer
    {
        /// <summary>The mounts the state holds.</summary>
        public object MountedImages
        {
            get { return EngineState.Current.Records.FindAll(o => o is MountClass).ToArray(); }
        }

        /// <summary>Mounts the recovery point file at the letter the caller chose, or at the first letter from E: that no volume or mount uses.</summary>
        public IMount CreateMount(string fileSpec, string password, string mountpoint, object options)
        {
            EngineState state = EngineState.Current;
            List<string> mounted = new List<string>();
            foreach (MountClass m in state.Records.FindAll(o => o is MountClass))
            {
                mounted.Add(m.Mountpoint.TrimEnd('\\').ToUpperInvariant());
            }
            if (mountpoint == null || mountpoint.Length == 0)
            {
                List<string> used = new List<string>(mounted);
                foreach (VolumeClass v in state.Volumes)
                {
                    if (v.MountPoint != null)
                    {
                        used.Add(v.MountPoint.TrimEnd('\\').ToUpperInvariant());
                    }
                }
                for (char c = 'E'; c <= 'Z' && mountpoint == null; c++)
                {
                    if (!used.Contains(c + ":"))
                    {
                        mountpoint = c + ":";
                    }
                }
                if (mountpoint == null)
                {
                    throw new COMException("No drive letter is free.", unchecked((int)0x80070055));
                }
            }
            else if (mounted.Contains(mountpoint.TrimEnd('\\').ToUpperInvariant()))
            {
                throw new COMException("A recovery point is already mounted at " + mountpoint + ".", unchecked((int)0x80070055));
            }
            MountClass mount = new MountClass();
            mount.FileSpec = fileSpec;
            mount.Mountpoint = mountpoint;
            state.Records.Add(mount);
            state.AddEvent(eEVENTLOG_TYPE.EVENTLOG_INFORMATION_TYPE, "Mount", string.Format("Mounted {0} at {1}.", fileSpec, mountpoint));
            state.Save();
            return mount;
        }
    }
}
