// Stand-in for the SRE engine (coclass SreAPIOperations of SreAPIComEx.dll), which cannot be had here.
// Machine answers (WinRE/ADK/LOR flags, languages, devices, drivers) come from SreAPIComEx.xml beside
// this assembly, or from the file named by the SREAPICOMEX_CONFIG environment variable. Time zones and
// network adapters are read from this machine, driver details from the .inf files themselves.
// CreateSrds writes each recovery disk as an XML image file (ISO: the file at the path; USB, DVD:
// SRD.xml in the folder) and reports the engine's task names and status codes while it works.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.NetworkInformation;
using System.Text.RegularExpressions;
using System.Threading;
using System.Xml.Linq;

namespace SreAPIComEx
{
    public interface ISreAPIOperations
    {
        void Init();
        void InstallAdk(bool async);
        object GetAdkInfo();
        object GetWinReInfo();
        object GetSrdInfo(string path);
        object GetLorInfo();
        void RemoveLor();
        object GetLocalHostActiveDrivers();
        object GetDriverInfo(string infFileName);
        object GetNetworks();
        object GetAllSupportedLanguages();
        object GetTimezones(object pDisplayLanguage);
        object GetExternalDevices(bool qualifiedOnly);
        object GetAttachedSrds();
        void CreateSrds(object pSrdCreationInfo);
        void CancelSrdsCreation();
        bool IsAdkSupported();
        bool IsAdkInstalled();
        bool IsWinReSupported();
        bool IsWinReAvailable();
        bool IsWinReCorrupt();
        bool IsLorSupported();
        bool IsLorInstalled();
        bool IsValidSrd(string path);
        bool IsImapi2Supported();
    }

    public interface _ISreAPIOperationsEvents_Event
    {
        event _ISreAPIOperationsEvents_AdkInstallStatusEventHandler AdkInstallStatus;
        event _ISreAPIOperationsEvents_SrdCreationStatusEventHandler SrdCreationStatus;
        event _ISreAPIOperationsEvents_SrdProgressStatusEventHandler SrdProgressStatus;
        event _ISreAPIOperationsEvents_RemoveLorStatusEventHandler RemoveLorStatus;
    }

    public interface SreAPIOperations : ISreAPIOperations, _ISreAPIOperationsEvents_Event { }

    public class SreAPIOperationsClass : SreAPIOperations
    {
        private const uint SRD_CREATION_FAILED = 0xA031C, SRD_CREATION_SUCCEEDED = 0xA031D, SRD_CREATION_STARTED = 0xA031E, SRD_CREATION_CANCELLED = 0xA031F;
        private const string IMAGE_FILE = "SRD.xml";

        // Engine task names, in the order the engine runs them.
        private static readonly string[] TaskNames =
        {
            "Initializing staging manager", "Copying media content to staging area", "Installing  module", "Installing language pack",
            "Parsing inf files", "Saving user preferences", "Closing wim file", "Writing SRD content to destination"
        };

        private XElement config;
        private string configFolder;
        private bool lorInstalled;
        private volatile bool cancelRequested;
        private volatile bool creating;

        public event _ISreAPIOperationsEvents_AdkInstallStatusEventHandler AdkInstallStatus;
        public event _ISreAPIOperationsEvents_SrdCreationStatusEventHandler SrdCreationStatus;
        public event _ISreAPIOperationsEvents_SrdProgressStatusEventHandler SrdProgressStatus;
        public event _ISreAPIOperationsEvents_RemoveLorStatusEventHandler RemoveLorStatus;

        public void Init()
        {
            LoadConfig();
            lorInstalled = Flag("LorInstalled");
        }

        private void LoadConfig()
        {
            string file = Environment.GetEnvironmentVariable("SREAPICOMEX_CONFIG");
            if (string.IsNullOrEmpty(file))
                file = Path.Combine(Path.GetDirectoryName(typeof(SreAPIOperationsClass).Assembly.Location), "SreAPIComEx.xml");
            config = File.Exists(file) ? XElement.Load(file) : new XElement("SreEngine");
            configFolder = Path.GetDirectoryName(Path.GetFullPath(file));
        }

        private bool Flag(string name)
        {
            return (string)config.Attribute(name) == "true";
        }

        private string Setting(string name, string defaultValue)
        {
            return (string)config.Attribute(name) ?? defaultValue;
        }

        public bool IsAdkSupported() { return Flag("AdkSupported"); }
        public bool IsAdkInstalled() { return Flag("AdkInstalled"); }
        public bool IsWinReSupported() { return Flag("WinReSupported"); }
        public bool IsWinReAvailable() { return Flag("WinReAvailable"); }
        public bool IsWinReCorrupt() { return Flag("WinReCorrupt"); }
        public bool IsLorSupported() { return Flag("LorSupported"); }
        public bool IsLorInstalled() { return lorInstalled; }
        public bool IsImapi2Supported() { return Flag("Imapi2Supported"); }

        public void InstallAdk(bool async)
        {
            // The ADK is a Windows download; it cannot be installed here.
            Raise(AdkInstallStatus, h => h(eADK_INSTALL_EVENTS.ADK_INSTALLATION_STARTED));
            Raise(AdkInstallStatus, h => h(eADK_INSTALL_EVENTS.ADK_INSTALLATION_FAILED));
        }

        private LanguageInfoContainerClass Languages(Func<XElement, bool> filter)
        {
            var container = new LanguageInfoContainerClass();
            foreach (XElement language in config.Elements("Language").Where(filter))
                container.AddElement(new LanguageInfo { SymID = (string)language.Attribute("SymID"), DisplayName = (string)language.Attribute("DisplayName") });
            return container;
        }

        public object GetAllSupportedLanguages() { return Languages(l => true); }

        public object GetWinReInfo()
        {
            if (!IsWinReAvailable()) return null;
            string winReLanguage = Setting("WinReLanguage", "en");
            return new WinReInfo
            {
                WimInfo = new WimInfo { Version = Setting("WinReVersion", "10.0.19041"), Type = eWIM_SOURCE_TYPE.WIM_IS_WINRE },
                Languages = Languages(l => (string)l.Attribute("SymID") == winReLanguage)
            };
        }

        public object GetAdkInfo()
        {
            if (!IsAdkInstalled()) return null;
            string version = Setting("AdkVersion", "10.1");
            return new AdkInfo { Version = version, WimInfo = new WimInfo { Version = version, Type = eWIM_SOURCE_TYPE.WIM_IS_OSCHOICE }, Languages = Languages(l => true) };
        }

        public object GetLorInfo()
        {
            return lorInstalled ? new LorInfo { WimInfo = new WimInfo { Version = Setting("WinReVersion", "10.0.19041"), Type = eWIM_SOURCE_TYPE.WIM_IS_WINRE }, BootMenuLabel = Setting("LorLabel", string.Empty) } : null;
        }

        public void RemoveLor()
        {
            new Thread(() =>
            {
                Raise(RemoveLorStatus, h => h(eSRD_STATE.STARTED, 0, string.Empty));
                if (lorInstalled)
                {
                    lorInstalled = false;
                    Raise(RemoveLorStatus, h => h(eSRD_STATE.SUCCESSFUL, 0, string.Empty));
                }
                else
                    Raise(RemoveLorStatus, h => h(eSRD_STATE.FAILED, 1, "The recovery environment is not installed on this computer."));
            }) { IsBackground = true }.Start();
        }

        public object GetTimezones(object pDisplayLanguage)
        {
            var container = new TimeZoneContainerClass();
            foreach (System.TimeZoneInfo zone in System.TimeZoneInfo.GetSystemTimeZones())
                container.AddElement(new TimeZoneInfo { ID = zone.Id, DisplayName = zone.DisplayName });
            return container;
        }

        public object GetNetworks()
        {
            var container = new NicInfoContainerClass();
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces().Where(n => n.NetworkInterfaceType != NetworkInterfaceType.Loopback))
            {
                var nic = new NicInfo { Description = adapter.Description, ipVersion = eIP_VERSION.IPV4 };
                var settings = (IPsettings)nic.IPsettings[eIP_VERSION.IPV4];
                try
                {
                    IPInterfaceProperties properties = adapter.GetIPProperties();
                    var address = properties.UnicastAddresses.FirstOrDefault(a => a.Address.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork);
                    settings.Address = address == null ? string.Empty : address.Address.ToString();
                    settings.Subnet = address == null || address.IPv4Mask == null ? string.Empty : address.IPv4Mask.ToString();
                    settings.Gateway = string.Join(",", properties.GatewayAddresses.Select(g => g.Address.ToString()));
                    settings.PreferredDNS = string.Join(",", properties.DnsAddresses.Select(d => d.ToString()).Take(1));
                }
                catch (Exception)
                {
                    // Some platforms do not report every IP property; the adapter is listed anyway.
                }
                container.AddElement(nic);
            }
            return container;
        }

        public object GetExternalDevices(bool qualifiedOnly)
        {
            var container = new ExtWritableDeviceInfoContainerClass();
            foreach (XElement device in config.Elements("Device"))
            {
                var info = new ExtWritableDeviceInfo
                {
                    Manufacturer = (string)device.Attribute("Manufacturer") ?? string.Empty,
                    Name = (string)device.Attribute("Name") ?? string.Empty,
                    DriveLetter = (string)device.Attribute("DriveLetter"),
                    CDVDMediaType = (string)device.Attribute("Media") ?? string.Empty,
                    FileSystem = (string)device.Attribute("FileSystem") ?? string.Empty,
                    PartitionType = (string)device.Attribute("PartitionType") ?? string.Empty,
                    DisqualificationReason = (string)device.Attribute("DisqualificationReason") ?? string.Empty,
                    Type = (string)device.Attribute("Type") == "USB" ? eEXTERNALDEVICE_TYPE.USB : eEXTERNALDEVICE_TYPE.CDDVD,
                    SupportedFirmware = (eSRD_FIRMWARE)Enum.Parse(typeof(eSRD_FIRMWARE), (string)device.Attribute("Firmware") ?? "SRD_FIRMWARE_BOTH"),
                    Capacity = (ulong?)device.Attribute("Capacity") ?? 0,
                    FreeSpace = (ulong?)device.Attribute("FreeSpace") ?? 0,
                    Qualified = (string)device.Attribute("Qualified") != "false"
                };
                if (!qualifiedOnly || info.Qualified)
                    container.AddElement(info);
            }
            return container;
        }

        public object GetAttachedSrds()
        {
            var container = new SrdInfoContainerClass();
            foreach (ExtWritableDeviceInfo device in (ExtWritableDeviceInfoContainerClass)GetExternalDevices(false))
            {
                var srd = GetSrdInfo(device.DriveLetter) as SrdInfo;
                if (srd != null) container.AddElement(srd);
            }
            return container;
        }

        public object GetLocalHostActiveDrivers()
        {
            var container = new DriverInfoContainerClass();
            foreach (XElement driver in config.Elements("Driver"))
                foreach (object info in (DriverInfoContainerClass)GetDriverInfo(Path.Combine(configFolder, (string)driver.Attribute("Inf"))))
                    container.AddElement(info);
            return container;
        }

        /// <summary>Reads an .inf file: one DriverInfo per architecture its [Manufacturer] section names.</summary>
        public object GetDriverInfo(string infFileName)
        {
            var sections = new Dictionary<string, List<string>>(StringComparer.OrdinalIgnoreCase);
            List<string> current = null;
            foreach (string raw in File.ReadAllLines(infFileName))
            {
                string line = raw.Split(';')[0].Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                {
                    string name = line.Substring(1, line.Length - 2).Trim();
                    if (!sections.TryGetValue(name, out current)) sections[name] = current = new List<string>();
                }
                else if (line.Length > 0 && current != null)
                    current.Add(line);
            }
            Func<string, string, string> value = (section, key) =>
            {
                List<string> lines;
                string found = sections.TryGetValue(section, out lines) ? lines.Where(l => l.Split('=')[0].Trim().Equals(key, StringComparison.OrdinalIgnoreCase)).Select(l => l.Substring(l.IndexOf('=') + 1).Trim().Trim('"')).FirstOrDefault() : null;
                List<string> strings;
                if (found != null && found.StartsWith("%") && sections.TryGetValue("Strings", out strings))
                    found = strings.Where(l => l.Split('=')[0].Trim().Equals(found.Trim('%'), StringComparison.OrdinalIgnoreCase)).Select(l => l.Substring(l.IndexOf('=') + 1).Trim().Trim('"')).FirstOrDefault() ?? found;
                return found ?? string.Empty;
            };
            string[] driverVer = value("Version", "DriverVer").Split(',');
            string[] files = sections.Where(s => s.Key.StartsWith("SourceDisksFiles", StringComparison.OrdinalIgnoreCase)).SelectMany(s => s.Value.Select(l => l.Split('=')[0].Trim())).Distinct().ToArray();
            string[] decorations = sections.ContainsKey("Manufacturer") ? sections["Manufacturer"].SelectMany(l => l.Substring(l.IndexOf('=') + 1).Split(',').Skip(1)).Select(d => d.Trim()).ToArray() : new string[0];
            Func<string, double[]> versions = arch =>
            {
                var named = decorations.Where(d => d.StartsWith(arch, StringComparison.OrdinalIgnoreCase)).ToList();
                if (named.Count == 0) return null;
                var numbers = named.Select(d => Regex.Match(d, @"\.(\d+\.\d+)").Groups[1].Value).Where(v => v.Length > 0).Select(v => double.Parse(v, System.Globalization.CultureInfo.InvariantCulture)).ToList();
                // An undecorated architecture applies to every Windows version the engine knows.
                return numbers.Count > 0 ? numbers.ToArray() : new[] { 6.0, 6.1, 6.2, 6.3, 10.0 };
            };
            double[] x86 = versions("NTx86"), x64 = versions("NTamd64");
            var container = new DriverInfoContainerClass();
            foreach (var arch in new[] { Tuple.Create(x86, eSRD_ARCHITECTURE.SRD_ARCHITECTURE_WIN32), Tuple.Create(x64, eSRD_ARCHITECTURE.SRD_ARCHITECTURE_WIN64) }.Where(a => a.Item1 != null))
            {
                container.AddElement(new DriverInfo
                {
                    Version = driverVer.Length > 1 ? driverVer[1].Trim() : "0.0",
                    Description = value("Strings", "DiskName") == string.Empty ? Path.GetFileNameWithoutExtension(infFileName) : value("Strings", "DiskName"),
                    Provider = value("Version", "Provider"),
                    Class = value("Version", "Class"),
                    GUID = value("Version", "ClassGuid"),
                    InfFilePath = infFileName,
                    IsDigitallySigned = value("Version", "CatalogFile") != string.Empty,
                    DigitalSignatureIssuer = string.Empty,
                    Platform = arch.Item2,
                    DriverFiles = files,
                    X86Versions = x86,
                    X64Versions = x64
                });
            }
            return container;
        }

        private static string ImageFile(string path)
        {
            return Directory.Exists(path) ? Path.Combine(path, IMAGE_FILE) : path;
        }

        public bool IsValidSrd(string path)
        {
            return GetSrdInfo(path) != null;
        }

        public object GetSrdInfo(string path)
        {
            string file = string.IsNullOrEmpty(path) ? null : ImageFile(path);
            if (file == null || !File.Exists(file)) return null;
            XElement image;
            try { image = XElement.Load(file); }
            catch (System.Xml.XmlException) { return null; }
            if (image.Name != "SRD") return null;
            Func<string, LanguageInfo> language = id => new LanguageInfo { SymID = id, DisplayName = (string)config.Elements("Language").Where(l => (string)l.Attribute("SymID") == id).Select(l => l.Attribute("DisplayName")).FirstOrDefault() ?? id };
            var languages = new LanguageInfoContainerClass();
            foreach (string id in ((string)image.Attribute("Languages") ?? string.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
                languages.AddElement(language(id));
            var drivers = new DriverInfoContainerClass();
            foreach (XElement inf in image.Elements("Driver").Where(d => File.Exists((string)d.Attribute("Inf"))))
                foreach (DriverInfo driver in (DriverInfoContainerClass)GetDriverInfo((string)inf.Attribute("Inf")))
                    if ((int)driver.Platform == (int)inf.Attribute("Platform")) drivers.AddElement(driver);
            return new SrdInfo
            {
                Path = path,
                WimInfo = new WimInfo { Version = (string)image.Attribute("WimVersion"), Type = (eWIM_SOURCE_TYPE)(int)image.Attribute("WimType") },
                Options = new SrdOptionsClass { Languages = languages, DriverInfoList = drivers, Firewall = (string)image.Attribute("Firewall") == "true", LicenseKey = (string)image.Attribute("LicenseKey") },
                StartupOptions = new SrdStartupOptionsClass
                {
                    AutoStartNetwork = (string)image.Attribute("AutoStartNetwork") == "true",
                    DisplayLanguage = language((string)image.Attribute("DisplayLanguage")),
                    KeyboardLayout = language((string)image.Attribute("KeyboardLayout")),
                    StartupTimeZone = new TimeZoneInfo { ID = (string)image.Attribute("TimeZone"), DisplayName = (string)image.Attribute("TimeZone") }
                }
            };
        }

        public void CreateSrds(object pSrdCreationInfo)
        {
            var info = (SrdCreationInfo)pSrdCreationInfo;
            if (creating)
                throw new InvalidOperationException("A recovery disk is already being created.");
            cancelRequested = false;
            // Each build reads the answers afresh (failure, pace).
            LoadConfig();
            creating = true;
            new Thread(() => Create(info)) { IsBackground = true }.Start();
        }

        public void CancelSrdsCreation()
        {
            cancelRequested = true;
        }

        // A build is over once its final status is sent, so the next one may start from its handler.
        private void Finish() { creating = false; }

        private void Create(SrdCreationInfo info)
        {
            int delay = (int?)config.Attribute("StepDelayMs") ?? 200;
            Thread.Sleep(delay);
            Raise(SrdCreationStatus, h => h(SRD_CREATION_STARTED, 0, string.Empty));
            WimInfo wim = (WimInfo)(info.Source is WinReInfo ? ((WinReInfo)info.Source).WimInfo : info.Source is AdkInfo ? ((AdkInfo)info.Source).WimInfo : info.Source is SrdInfo ? ((SrdInfo)info.Source).WimInfo : null);
            // A WinRE image takes no language packs; an existing disk is only re-written.
            var tasks = TaskNames.Where((name, i) => !(i == 3 && !(info.Source is AdkInfo)) && !(info.Source is SrdInfo && i >= 1 && i <= 3)).ToArray();
            uint failure = (uint?)config.Attribute("FailCreation") ?? 0;
            uint total = (uint)tasks.Length * 10;
            for (int i = 0; i < tasks.Length; i++)
            {
                if (cancelRequested)
                {
                    Finish(); Raise(SrdCreationStatus, h => h(SRD_CREATION_CANCELLED, 0, "Recovery disk creation was cancelled."));
                    return;
                }
                string[] running = { tasks[i] };
                uint done = (uint)(i * 10 + 5);
                Raise(SrdProgressStatus, h => h(total, done, running));
                Thread.Sleep(delay);
                if (wim == null || (failure != 0 && i == tasks.Length - 1))
                {
                    uint code = failure != 0 ? failure : 0x80004005;
                    Finish(); Raise(SrdCreationStatus, h => h(SRD_CREATION_FAILED, code, wim == null ? "No recovery environment source was given." : "Recovery disk creation failed."));
                    return;
                }
            }
            try
            {
                foreach (SrdDestinationInfo destination in ((ISreContainer)info.Destinations).Cast<SrdDestinationInfo>())
                    Write(destination, wim, info);
            }
            catch (Exception exception)
            {
                Finish(); Raise(SrdCreationStatus, h => h(SRD_CREATION_FAILED, 0x80070003, exception.Message));
                return;
            }
            Finish(); Raise(SrdCreationStatus, h => h(SRD_CREATION_SUCCEEDED, 0, string.Empty));
        }

        private void Write(SrdDestinationInfo destination, WimInfo wim, SrdCreationInfo info)
        {
            if (destination.Type == eSRD_MEDIA_TYPE.SRD_LOR)
            {
                lorInstalled = true;
                return;
            }
            var options = info.Options as ISrdOptions;
            var startup = info.StartupOptions as ISrdStartupOptions;
            Func<object, string> symId = language => language == null ? string.Empty : ((LanguageInfo)language).SymID;
            var image = new XElement("SRD",
                new XAttribute("Label", destination.Label ?? string.Empty),
                new XAttribute("Architecture", (int)destination.Architecture),
                new XAttribute("Firmware", (int)destination.Firmware),
                new XAttribute("WimVersion", wim.Version),
                new XAttribute("WimType", (int)wim.Type),
                new XAttribute("Languages", options == null || options.Languages == null ? string.Empty : string.Join(",", ((ISreContainer)options.Languages).Cast<object>().Select(symId))),
                new XAttribute("Firewall", options != null && options.Firewall ? "true" : "false"),
                new XAttribute("LicenseKey", options == null ? string.Empty : options.LicenseKey ?? string.Empty),
                new XAttribute("AutoStartNetwork", startup != null && startup.AutoStartNetwork ? "true" : "false"),
                new XAttribute("DisplayLanguage", startup == null ? string.Empty : symId(startup.DisplayLanguage)),
                new XAttribute("KeyboardLayout", startup == null ? string.Empty : symId(startup.KeyboardLayout)),
                new XAttribute("TimeZone", startup == null || startup.StartupTimeZone == null ? string.Empty : ((TimeZoneInfo)startup.StartupTimeZone).ID));
            if (options != null && options.DriverInfoList != null)
                foreach (DriverInfo driver in (ISreContainer)options.DriverInfoList)
                    image.Add(new XElement("Driver", new XAttribute("Inf", driver.InfFilePath), new XAttribute("Platform", (int)driver.Platform)));
            string file = destination.Type == eSRD_MEDIA_TYPE.SRD_ISO ? destination.path : Path.Combine(destination.path, IMAGE_FILE);
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(file)));
            image.Save(file);
        }

        private static void Raise<T>(T handler, Action<T> call) where T : class
        {
            if (handler != null) call(handler);
        }
    }
}
