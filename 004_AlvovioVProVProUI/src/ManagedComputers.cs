/*
 * Keeps the grouped list of computers the console manages, saved as XML in the configuration
 * folder and shared as one cached instance. GetManagedComputers reads that file once, or falls
 * back to a default group holding this machine. It then picks a single local computer, gives each
 * computer a connection and chooses the initially selected computer. AddComputer, RemoveComputer
 * and SetSelectedComputer change the lists in memory, and WriteComputersData saves them back to
 * the same file. Connections, Connected flags and the manager's local and initial-selection
 * references are not written to the XML.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using VProAuto;

namespace Alvovio.VPro.VProUI
{
    public class ManagedComputers
    {
        private ManagedComputers()
        {
        }

        public ManagedComputers(ComputerGroup[] groups)
        {
            m_aComputerGroups = groups;
        }

        public ComputerGroup[] ComputerGroups
        {
            get { return m_aComputerGroups; }
            set
            {
                m_aComputerGroups = value;
            }
        }

        /// <summary>
        /// Not saved; GetManagedComputers sets it on load, and the local computer, when one is
        /// found, takes precedence over any computer flagged Selected.
        /// </summary>
        [XmlIgnore]
        public Computer InitialSelectedComputer
        {
            get { return m_initialSelComputer; }
            set
            {
                m_initialSelComputer = value;
            }
        }

        [XmlIgnore]
        public Computer LocalComputer
        {
            get { return m_localComputer; }
            set
            {
                m_localComputer = value;
            }
        }

        /// <summary>
        /// The file is read only while the cache is empty, and this method always fills the cache,
        /// so later calls return the same object. A failure to open or parse the file is only
        /// logged, which leaves the cache null and leads to the default list below.
        /// </summary>
        public static ManagedComputers GetManagedComputers()
        {
            if (s_managedComputers != null) return s_managedComputers;
            string sAppDataDir = VProUtils.GetConfigPath();
            string file = Path.Combine(sAppDataDir, FILE_NAME);

            FileStream fs = null;
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(ManagedComputers));
                fs = new FileStream(file, FileMode.Open);
                XmlReaderSettings settings = new XmlReaderSettings();
                // With DTD processing prohibited, a file containing a DTD makes Deserialize throw,
                // which again ends in the default list.
                settings.DtdProcessing = DtdProcessing.Prohibit;
                settings.XmlResolver = null;
                s_managedComputers = (ManagedComputers)xs.Deserialize(XmlReader.Create(fs, settings));
            }
            catch (Exception x)
            {
                ProtectorUtils.OutputDebugInfo("GetManagedComputers Exception: " + x.Message);
            }
            finally
            {
                if (fs != null) fs.Close();
            }

            // Only the first group is checked. If it holds no computers, all loaded groups are
            // discarded and replaced by one default group holding this machine, flagged Selected
            // and Local.
            if (s_managedComputers == null ||
              s_managedComputers.ComputerGroups == null ||
              s_managedComputers.ComputerGroups.Length == 0 ||
              s_managedComputers.ComputerGroups[0].Computers == null ||
              s_managedComputers.ComputerGroups[0].Computers.Length == 0)
            {
                ComputerGroup[] groups = new ComputerGroup[1];
                ComputerGroup g = new ComputerGroup();
                groups[0] = g;
                g.Name = DEFAULT_GROUP_NAME;
                g.AddComputer(SystemInformation.ComputerName, true);
                s_managedComputers = new ManagedComputers(groups);
            }

            // init connections
            foreach (ComputerGroup group in s_managedComputers.ComputerGroups)
            {
                if (group.Computers == null)
                    continue;

                // Only the first match across all groups, in file order, becomes the local
                // computer. A computer flagged Local gets its stored name overwritten with the
                // current machine name. Failing that, a computer whose name matches the machine
                // name is flagged Local.
                foreach (Computer computer in group.Computers)
                    // We don't want more than one local host in the list.
                    if (s_managedComputers.m_localComputer == null && computer.Local)
                    {
                        computer.Name = SystemInformation.ComputerName;
                        s_managedComputers.m_localComputer = computer;
                    }
                    else if (s_managedComputers.m_localComputer == null && IsLocalComputer(computer.Name))
                    {
                        computer.Local = true;
                        s_managedComputers.m_localComputer = computer;
                    }

                // Computers built by the deserializer have no connection, so one is made from the
                // name here. The first computer flagged Selected becomes the initial choice. After
                // the loops the local computer, if found, replaces that choice; if still nothing
                // is chosen, the first computer of the first group is used.
                foreach (Computer computer in group.Computers)
                {
                    // package connection with each computer
                    if (computer.Connection == null)
                        computer.Connection = new VProConnection(null, computer.Name);

                    // init first selected computer
                    if (computer.Selected && s_managedComputers.m_initialSelComputer == null)
                        s_managedComputers.m_initialSelComputer = computer;
                }
            }

            // always make the local computer beeing the initial selection.
            if (s_managedComputers.m_localComputer != null)
                s_managedComputers.m_initialSelComputer = s_managedComputers.m_localComputer;

            // no "Selected" == true var be found in managed computers
            if (s_managedComputers.m_initialSelComputer == null)
                s_managedComputers.m_initialSelComputer = s_managedComputers.GetFirstComputerInList();

            return s_managedComputers;
        }

        /// <summary>
        /// New computers always go into the first group, which is created with the default name
        /// when there are no groups. A name already present there, compared without regard to case,
        /// returns the existing entry.
        /// </summary>
        public Computer AddComputer(string sComputerName)
        {
            ComputerGroup g = null;
            ComputerGroup[] groups = ComputerGroups;
            if (groups != null && groups.Length > 0) g = groups[0];
            else
            {
                g = new ComputerGroup();
                g.Name = DEFAULT_GROUP_NAME;
                ComputerGroups = new ComputerGroup[] { g };
            }

            return g.AddComputer(sComputerName);
        }

        /// <summary>
        /// Looks only in the first group; names that appear only in other groups stay.
        /// </summary>
        public void RemoveComputer(string sComputerName)
        {
            ComputerGroup[] groups = ComputerGroups;
            if (groups == null || groups.Length == 0) return;
            ComputerGroup g = groups[0];
            g.RemoveComputer(sComputerName);
        }

        /// <summary>
        /// Sets Selected only on the computer that is the same object as selCpu and clears it on
        /// all others. A null selCpu leaves every flag as it was.
        /// </summary>
        public void SetSelectedComputer(Computer selCpu)
        {
            if (ComputerGroups != null && selCpu != null)
                foreach (ComputerGroup group in ComputerGroups)
                    if (group.Computers != null)
                        foreach (Computer computer in group.Computers)
                            computer.Selected = (computer == selCpu);
        }

        /// <summary>
        /// FileMode.Create overwrites any existing file. Failures are only logged, so callers get
        /// no sign that saving failed.
        /// </summary>
        public void WriteComputersData()
        {
            string sAppDataDir = VProUtils.GetConfigPath();
            string file = Path.Combine(sAppDataDir, FILE_NAME);

            FileStream fs = null;
            try
            {
                XmlSerializer xs = new XmlSerializer(typeof(ManagedComputers));

                using (fs = new FileStream(file, FileMode.Create))
                    xs.Serialize(fs, this);
            }
            catch (Exception x)
            {
                ProtectorUtils.OutputDebugInfo(x, "WriteComputersData Exception");
            }
            finally
            {
                if (fs != null) fs.Close();
            }
        }
        
        /// <summary>
        /// Case-insensitive: with machine name MYPC, "mypc" returns true.
        /// </summary>
        public static bool IsLocalComputer(string sComputerName)
        {
            return String.Compare(sComputerName, SystemInformation.ComputerName, true) == 0;
        }

        public bool IsComputerInList(Computer computer)
        {
            if (ComputerGroups != null)
            {
                foreach (ComputerGroup group in ComputerGroups)
                {
                    if (group.Computers != null)
                    {
                        foreach (Computer comp in group.Computers)
                        {
                            if (computer == comp)
                            {
                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Looks only at the first group. Returns null when there are no groups or that group is
        /// empty.
        /// </summary>
        public Computer GetFirstComputerInList()
        {
            if (ComputerGroups != null && ComputerGroups.Length > 0)
            {
                ComputerGroup group = ComputerGroups[0];
                if (group.Computers != null && group.Computers.Length > 0)
                    return group.Computers[0];
            }
            return null;
        }

        private ComputerGroup[] m_aComputerGroups = null;
        private Computer m_initialSelComputer = null;
        private Computer m_localComputer = null;

        private const string FILE_NAME = "RemoteComputers.xml";
        private const string DEFAULT_GROUP_NAME = "My Computers";
        private static ManagedComputers s_managedComputers = null;
    }

    /// <summary>
    /// A named set of computers, saved as an element with Name, Expanded and Selected attributes.
    /// Both AddComputer overloads keep names unique within the group, ignoring case. The
    /// four-argument constructor and the Computers setter add without that check.
    /// </summary>
    public class ComputerGroup
    {
        public ComputerGroup()
        {
        }

        public ComputerGroup(string name, Computer[] computers, bool expanded, bool selected)
        {
            m_sName = name;
            m_lComputers.AddRange(computers);
            m_bExpanded = expanded;
            m_bSelected = selected;
        }

        [XmlAttribute]
        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        /// <summary>
        /// The getter returns a new array, so changing it does not change the group. The setter
        /// appends to the list rather than replacing it, so assigning twice keeps both sets.
        /// </summary>
        public Computer[] Computers
        {
            get { return m_lComputers.ToArray(); }
            set
            {
                m_lComputers.AddRange(value);
            }
        }

        [XmlAttribute]
        public bool Expanded
        {
            get { return m_bExpanded; }
            set { m_bExpanded = value; }
        }

        [XmlAttribute]
        public bool Selected
        {
            get { return m_bSelected; }
            set { m_bSelected = value; }
        }

        public void ClearComputers()
        {
            m_lComputers.Clear();
        }

        public Computer AddComputer(string sComputerName)
        {
            return AddComputer(sComputerName, false);
        }

        /// <summary>
        /// If the name is already present in any case, the existing computer is returned with its
        /// Selected flag untouched. Otherwise the new one is flagged Local when its name is this
        /// machine's. Example: with "PC1" present, AddComputer("pc1", true) returns PC1 unchanged.
        /// </summary>
        public Computer AddComputer(string sComputerName, bool bSelected)
        {
            foreach (Computer comp in m_lComputers)
                if (String.Compare(comp.Name, sComputerName, true) == 0)
                    return comp;

            Computer newCpu = new Computer(sComputerName, false, false);
            newCpu.Selected = bSelected;
            newCpu.Local = ManagedComputers.IsLocalComputer(sComputerName);

            m_lComputers.Add(newCpu);

            return newCpu;
        }

        /// <summary>
        /// Null, or a computer whose name is already present, is dropped without any signal to the
        /// caller.
        /// </summary>
        public void AddComputer(Computer ncpu)
        {
            if (ncpu == null) return;

            foreach (Computer comp in m_lComputers)
                if (String.Compare(comp.Name, ncpu.Name, true) == 0)
                    return;

            m_lComputers.Add(ncpu);
        }

        /// <summary>
        /// Removes only the first match. The break is needed because continuing the foreach after
        /// Remove would make the list's enumerator throw.
        /// </summary>
        public void RemoveComputer(string sComputerName)
        {
            foreach (Computer comp in m_lComputers)
                if (String.Compare(comp.Name, sComputerName, true) == 0)
                {
                    m_lComputers.Remove(comp);
                    break;
                }
        }

        private string m_sName;
        private bool m_bExpanded;
        private bool m_bSelected;
        private List<Computer> m_lComputers = new List<Computer>();
    }

    /// <summary>
    /// One managed machine. The three-argument constructor creates a connection for the name. The
    /// parameterless constructor leaves the connection null until GetManagedComputers fills it.
    /// </summary>
    public class Computer
    {
        public Computer()
        {
        }

        public Computer(string name, bool selected, bool connected)
        {
            m_sName = name;
            m_bSelected = selected;
            m_bConnected = connected;
            m_Connection = new VProConnection(null, name);
        }

        [XmlIgnore]
        public bool Connected
        {
            get { return m_bConnected; }
            set { m_bConnected = value; }
        }

        [XmlIgnore]
        public VProConnection Connection
        {
            get { return m_Connection; }
            set { m_Connection = value; }
        }

        [XmlAttribute]
        public string Name
        {
            get { return m_sName; }
            set { m_sName = value; }
        }

        [XmlAttribute]
        public bool Selected
        {
            get { return m_bSelected; }
            set { m_bSelected = value; }
        }

        [XmlAttribute]
        public bool Local
        {
            get { return m_bLocal; }
            set { m_bLocal = value; }
        }

        private string m_sName;
        private bool m_bSelected;
        private bool m_bLocal;
        private VProConnection m_Connection = null;
        private bool m_bConnected = true;
    }
}
