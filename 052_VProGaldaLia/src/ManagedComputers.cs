using System;
using System.IO;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Windows.Forms;

namespace VPro.GaldaLia
{
	public class ManagedComputers
	{
		/// <summary>
		/// Cached instance shared by every caller; once set, the file is never read again in this
		/// process.
		/// </summary>
		static ManagedComputers s_managedComputers = null;
		ComputerGroup[] m_aComputerGroups = null;
		Computer m_initialSelComputer = null;
		Computer m_localComputer = null;
		const string FILE_NAME = "RemoteComputers.xml";
		const string DEFAULT_GROUP_NAME = "My Computers";

		private ManagedComputers() {}
		public ManagedComputers(ComputerGroup[] groups) 
		{
			m_aComputerGroups = groups; 
		}

		public ComputerGroup[] ComputerGroups
		{
			get { return m_aComputerGroups; }
			set { m_aComputerGroups = value; }
		}

		[XmlIgnore]
		public Computer InitialSelectedComputer
		{
			get { return m_initialSelComputer; }
			set { m_initialSelComputer = value; }
		}

		[XmlIgnore]
		public Computer LocalComputer
		{
			get { return m_localComputer; }
			set { m_localComputer = value; }
		}

		public static ManagedComputers GetManagedComputers() 
		{
			// if static manged computers is already initialized
			// return its value
			//
			if (s_managedComputers != null) {
				return s_managedComputers;
			}

			// deserialize the compuiters from the file if it exists
			//
			string sFileName = Path.Combine(VProUtils.GetConfigPath(), FILE_NAME);
			FileStream fs = null;
			try {
				// Any failure here, including a missing file, is only logged; the fallback below
				// then builds the default list.
				XmlSerializer serializer = new XmlSerializer(typeof(ManagedComputers));
				fs = new FileStream(sFileName, FileMode.Open);
				s_managedComputers = (ManagedComputers)serializer.Deserialize(fs);
			}
			catch (Exception e) {
				ProtectorUtils.OutputDebugInfo("GetManagedComputers Exception: " + e.Message);
			}
			finally {
				if (fs != null) {
					fs.Close();
				}
			}

			//
			// if no remote computer our of the deserialize operation
			// then create them by getting the local computer
			//
			if (s_managedComputers == null ||
				s_managedComputers.ComputerGroups == null ||
				s_managedComputers.ComputerGroups.Length == 0 ||
				s_managedComputers.ComputerGroups[0].Computers == null ||
				s_managedComputers.ComputerGroups[0].Computers.Length == 0) 
			{
				ComputerGroup[] comp = new ComputerGroup[1];
				ComputerGroup group = new ComputerGroup();
				comp[0] = group;
				group.Name = DEFAULT_GROUP_NAME;
				group.AddComputer(System.Windows.Forms.SystemInformation.ComputerName, true);
				s_managedComputers = new ManagedComputers(comp);
			}


			//
			// setup up the member variables and connections
			//
			foreach (ComputerGroup group in s_managedComputers.ComputerGroups) {
				//
				// check for null compuiters array
				// as it happens during serialization
				// when it ends with a zero length array
				//
				if (group.Computers == null) {
					continue;
				}

				//
				// find the computer marked as local and set the member to be it
				//
				foreach (Computer c in group.Computers) {
					// Only the first computer marked Local or matching this machine's name becomes
					// the local one; later matches keep their stored flags.
					if (s_managedComputers.m_localComputer == null && c.Local) {
						// even if c.Name is localmachine, it may still be changed to another name.
						c.Name = SystemInformation.ComputerName;
						s_managedComputers.m_localComputer = c;
					}
					else if (s_managedComputers.m_localComputer == null && IsLocalComputer(c.Name)) {
						c.Local = true;
						s_managedComputers.m_localComputer = c;
					}

					//
					// after deserializing the computer names
					// set up the Connection object that contains
					// the IVProAuto and IVProGroup accesors
					//
					if (c.Connection == null) {
						// Connection is ignored by the serializer, so entries read from the file
						// get one here; entries created through the constructor already have one.
						c.Connection = new VProConnection(null, c.Name);
					}

					if (c.Selected && s_managedComputers.m_initialSelComputer == null) {
						s_managedComputers.m_initialSelComputer = c;
					}
				}
			}

			//
			// if there is a local computer
			// then force it to be the selected one
			//
			if (s_managedComputers.m_localComputer != null)  {
				// The local computer overrides any Selected flag read from the file.
				s_managedComputers.m_initialSelComputer = s_managedComputers.m_localComputer;
			}

			//
			// check if there is no initially selected computer
			// this occures when a user manually edits the XMl and does not set a selected attribute
			//
			if (s_managedComputers.m_initialSelComputer == null) {
				s_managedComputers.m_initialSelComputer = 
					s_managedComputers.GetFirstComputerInList();
			}
			return s_managedComputers;
		}

		public void AddAndSetCurrentComputer(Computer comp) { 
			// Computers are only ever added to the first group; with no groups the call does
			// nothing, unlike AddComputer, which creates the default group.
			if (ComputerGroups == null || ComputerGroups.Length < 1) {
				return;
			}

			// add the computer name to the grouop
			comp = ComputerGroups[0].AddComputer(comp);
			comp.Selected = true;
			comp.Connected = true;
			comp.Local = ManagedComputers.IsLocalComputer(comp.Name);
			// Sets the shared instance, not this one; the two differ only when this object was not
			// obtained from GetManagedComputers.
			s_managedComputers.InitialSelectedComputer = comp;
		}

		public Computer AddComputer(string sComputerName) {
			ComputerGroup group = null;
			ComputerGroup[] groups = ComputerGroups;
			if (groups != null && groups.Length > 0) {
				group = groups[0];
			}
			else {
				group = new ComputerGroup();
				group.Name = DEFAULT_GROUP_NAME;
				ComputerGroups = new ComputerGroup[]{group};
			}

			return group.AddComputer(sComputerName);
		}

		public void RemoveComputer(string sComputerName) {
			ComputerGroup[] groups = ComputerGroups;
			if (groups == null || groups.Length == 0) {
				return;
			}

			// remove the computer name from the group
			groups[0].RemoveComputer(sComputerName);
		}

		public void SetSelectedComputer(Computer selCpu) 
		{
			if (ComputerGroups == null || selCpu == null) {
				return;
			}

			foreach (ComputerGroup grp in ComputerGroups) {
				if (grp.Computers == null) {
					continue;
				}
				foreach (Computer curCpu in grp.Computers) {
					// Clears Selected on every other computer, so at most one stays selected,
					// compared by reference, not by name.
					curCpu.Selected =  (curCpu == selCpu);
				}
			}
		}

		public void WriteComputersData()
		{
			string sFileName = Path.Combine(VProUtils.GetConfigPath(), FILE_NAME);
			FileStream fs = null;
			try {
				XmlSerializer serializer = new XmlSerializer(typeof(ManagedComputers));
				// FileMode.Create truncates the existing file, so a serialization failure part way
				// can leave it incomplete.
				using (fs = new FileStream(sFileName, FileMode.Create)) {
					serializer.Serialize(fs, this);
				}
			}
			catch (Exception e) {
				ProtectorUtils.OutputDebugInfo(e, "WriteComputersData Exception");
			}
			finally {
				if (fs != null) {
					fs.Close();
				}
			}
		}

		/// <summary>
		/// Case-insensitive, so "pc1" matches a machine named "PC1".
		/// </summary>
		static public bool IsLocalComputer(string sComputerName) {
			return string.Compare(sComputerName, System.Windows.Forms.SystemInformation.ComputerName, true) == 0;
		}

		public bool IsComputerInList(Computer computer) {
			if (ComputerGroups != null) {
				foreach (ComputerGroup group in ComputerGroups) {
					if (group.Computers != null) {
						foreach (Computer c in group.Computers) {
							//
							// compare just the name because the address
							// is not always known
							if (computer.Name == c.Name) {
								return true;
							}
						}
					}
				}
			}

			return false;
		}

		public Computer GetFirstComputerInList() {
			if (ComputerGroups != null && ComputerGroups.Length > 0 &&
				ComputerGroups[0].Computers != null && ComputerGroups[0].Computers.Length > 0) {
				return ComputerGroups[0].Computers[0];
			}
			return null;
		}
	}

	public class ComputerGroup
	{
		string m_sName;
		List<Computer> m_lComputers = new List<Computer>();
		bool m_bExpanded = false;
		bool m_bSelected = false;

		public ComputerGroup() {}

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

		public Computer[] Computers
		{
			get { return m_lComputers.ToArray(); }
			// XmlSerializer fills an array property by calling this setter with the whole array,
			// so it appends rather than replaces; assigning twice duplicates the entries. The
			// getter returns a fresh copy, so editing the returned array leaves the group
			// unchanged.
			set { m_lComputers.AddRange(value); }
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

		public void ClearComputers() {
			m_lComputers.Clear();
		}

		public Computer AddComputer(string sComputerName) {
			return AddComputer(sComputerName, false);
		}

		public Computer AddComputer(string sComputerName, bool bSelected) {
			// scan for the computer to see if it is already there
			//
			foreach(Computer c in m_lComputers) {
				// Names are unique per group ignoring case; an existing entry is returned
				// unchanged and bSelected is not applied to it.
				if (string.Compare(c.Name, sComputerName, true) == 0) {
					return c;
				}
			}


			// add this computer to the group
			// set the default connected status to false and
			// changed after a successful connection
			//
			Computer newCpu = new Computer(sComputerName, false, false);
			newCpu.Selected = bSelected;
			newCpu.Local = ManagedComputers.IsLocalComputer(sComputerName);
			m_lComputers.Add(newCpu);
			return newCpu;
		}

		public Computer AddComputer(Computer ncpu) {
			if (ncpu == null) {
				return null;
			}

			foreach(Computer oldCpu in m_lComputers) {
				if (string.Compare(oldCpu.Name, ncpu.Name, true) == 0) {
					// do nothing if its already there; the stored one is returned
					return oldCpu;
				}
			}

			m_lComputers.Add(ncpu);
			return ncpu;
		}

		public void RemoveComputer(string sComputerName) {
			foreach(Computer c in m_lComputers) {
				if (string.Compare(c.Name, sComputerName, true) == 0) {
					// Removing inside the loop is allowed only because the loop breaks right
					// after; only the first match is removed.
					m_lComputers.Remove(c);
					break;
				}
			}
		}
	}

	public class Computer
	{
		string m_sName;
		bool m_bSelected = false;
		/// <summary>
		/// Defaults to true for deserialized entries, since Connected is not stored; AddComputer
		/// creates entries with false instead.
		/// </summary>
		bool m_bConnected = true;
		bool m_bLocal = false;
		VProConnection m_Connection = null;

		public Computer() {}
		public Computer(string name, bool selected, bool connected) {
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
	}
}
