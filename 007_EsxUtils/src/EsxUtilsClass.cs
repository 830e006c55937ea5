/*
 * Wraps one session to an ESX SDK endpoint and runs virtual disk and virtual machine operations
 * over it. InitConnection must succeed first, and each other public operation returns false or an
 * empty string while the object is not initialized. Each operation starts a server task through
 * the connection's service stub, blocks in WaitForValues until the task state is success or error,
 * then turns that state into a return value or an exception. CreateVM returns a VM reference value
 * that DeleteVM and DetachDiskFromVM rebuild into a VirtualMachine reference. RegisterDisk first
 * rewrites a bracketed datastore path into a host path through getDiskPathForHost. CloseConnection
 * resets the object so InitConnection can connect again.
 */
using System;
using System.Text.RegularExpressions;
using System.Net;
 
//Add this line for VMomi API
using VProEsxConnection;
using Vim25Api;
using System.IO;
using System.Security.Principal;

#region Common Functions
 
namespace EsxUtils
{
    public class EsxUtilsClass
    {
        /// <summary>
        /// Connection shared by every operation; it stays null until InitConnection builds it.
        /// </summary>
        private SvcConnection m_ServConn = null;
        /// <summary>
        /// Set only from the result of Connect, and cleared by CloseConnection; each operation
        /// checks it before touching m_ServConn.
        /// </summary>
        private bool m_bInitialized = false;

        public EsxUtilsClass()
        {
            this.m_ServConn = null;
            this.m_bInitialized = false;
        }

        public bool InitConnection(string host, string user, string pwd)
        {
            try
            {
                if (!m_bInitialized)
                {
                    //set Url
                    string url = string.Format("https://{0}/sdk", host);                


                    //Open the connection with ESX
                    this.m_ServConn = new SvcConnection(host, user, pwd, url);
                    // The ServiceInstance reference is set up on the connection before Connect is
                    // called.
                    this.m_ServConn.CreateServiceRef("ServiceInstance");
                    // The |= keeps whatever protocols are already enabled and adds TLS 1.2; this
                    // setting is process-wide and must be in place before Connect opens the HTTPS
                    // channel.
                    System.Net.ServicePointManager.SecurityProtocol |= System.Net.SecurityProtocolType.Tls12;
                    // A false result from Connect leaves the object uninitialized, so a later
                    // InitConnection call tries again with new arguments.
                    this.m_bInitialized = m_ServConn.Connect();           
                }

            }
            catch (Exception)
            {
                throw;                
            }
            return m_bInitialized;
        }

        /// <summary>
        /// Errors from Disconnect are swallowed; because the flag is reset only after Disconnect
        /// returns, a throwing Disconnect leaves the object marked as initialized.
        /// </summary>
        public void CloseConnection()
        {
            try
            {
                if (m_bInitialized)
                {
                    m_ServConn.Disconnect();
                    m_bInitialized = false;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns an empty string when not connected. The version is read from
        /// VersionUtil.ESXVersion only after getSupportedVersions has run for this connection's
        /// URL, so the two calls must keep this order.
        /// </summary>
        public string GetEsxVersion()
        {
            if (!m_bInitialized)
            {
                return "";
            }
            SvcConnection svcConn = m_ServConn;
            VersionUtil.getSupportedVersions(svcConn.Url);
            return VersionUtil.ESXVersion;
        }

        /// <summary>
        /// Creates a thin-provisioned disk for an LSI Logic adapter with a size of disksizekb
        /// kilobytes. When bOverWrtie is set, any disk at diskName is deleted first. Returns true
        /// on success and false only when not connected. A failed create throws with the server's
        /// localized message, or "Error Occured" when the task has no fault.
        /// </summary>
        public bool CreateVMDKDisk(string diskName, ulong disksizekb, bool bOverWrtie)
        {
            bool retVal = false;
            try
            {
                if (!m_bInitialized)
                {
                    return false;
                }
                SvcConnection svcConn = m_ServConn;
                VersionUtil.getSupportedVersions(svcConn.Url);
                if (bOverWrtie)
                {
                    ManagedObjectReference taskMoRef = svcConn._service.DeleteVirtualDisk_Task(svcConn._sic.virtualDiskManager, diskName, null);   
                    // WaitForValues blocks until info.state reaches success or error; result[0]
                    // holds the state and result[1] the task result.
                    object[] result = svcConn.WaitForValues(taskMoRef, new string[] { "info.state", "info.result" }, new string[] { "state" }, new object[][] { new object[] { TaskInfoState.success, TaskInfoState.error } });
                    if (!result[0].Equals(TaskInfoState.success)) 
                    {                         
                        // The fault is read but not acted on, so creation is still attempted after
                        // a failed delete, for example when no disk existed yet at diskName.
                        LocalizedMethodFault localizedMessage = ((TaskInfo)svcConn.GetDynamicProperty(taskMoRef, "info")).error;                        
                     }
                 }

                    FileBackedVirtualDiskSpec vdiskSpec = new FileBackedVirtualDiskSpec();

                    vdiskSpec.adapterType = VirtualDiskAdapterType.lsiLogic.ToString();
                    vdiskSpec.diskType = VirtualDiskType.thin.ToString();

                  
                        // The ulong size is cast to long; in an unchecked context a size above
                        // long.MaxValue becomes negative.
                        vdiskSpec.capacityKb = (long)disksizekb;

                    ManagedObjectReference taskMor = svcConn._service.CreateVirtualDisk_Task(svcConn._sic.virtualDiskManager, diskName, null, vdiskSpec);
                   
                    object[] result1 = svcConn.WaitForValues(taskMor, new string[] { "info.state", "info.result" }, new string[] { "state" }, new object[][] { new object[] { TaskInfoState.success, TaskInfoState.error } });
                   
                    // Any state other than success, which here can only be error, ends in an
                    // exception rather than a false return.
                    if (!result1[0].Equals(TaskInfoState.success))
                    {
                        LocalizedMethodFault localizedMessage = ((TaskInfo)svcConn.GetDynamicProperty(taskMor, "info")).error;
                        string strErrMsg = "Error Occured";
                        if (localizedMessage != null)
                        {
                            strErrMsg = localizedMessage.localizedMessage;
                        }
                        throw (new System.Exception(strErrMsg));
                    }
                    retVal = true;                    
               
            }
            catch (Exception)
            {
                throw;
            }

            return retVal;
        }

        /// <summary>
        /// Builds and registers a VM on the host this connection points to, with an LSI Logic
        /// controller, a new disk at diskName and one NIC. Returns the new VM's reference value, or
        /// an empty string when not connected. Task faults throw with the server message.
        /// </summary>
        public string CreateVM(string VmName, string diskName, ulong disksizekb)
        {
            string strVmMoref = "";

            try
            {
                if (!m_bInitialized)
                {
                    return strVmMoref;
                }
                SvcConnection svcConn = m_ServConn;

                // Any existing disk at diskName is deleted first, because the disk spec below
                // creates a new file at that path. The outcome of the delete does not stop the
                // method.
                ManagedObjectReference taskMoRef = svcConn._service.DeleteVirtualDisk_Task(svcConn._sic.virtualDiskManager, diskName, null);
                object[] result = svcConn.WaitForValues(taskMoRef, new string[] { "info.state", "info.result" }, new string[] { "state" }, new object[][] { new object[] { TaskInfoState.success, TaskInfoState.error } });

                if (!result[0].Equals(TaskInfoState.success))
                {
                    LocalizedMethodFault localizedMessage = ((TaskInfo)svcConn.GetDynamicProperty(taskMoRef, "info")).error;
                }


                // The host name is resolved through DNS and only the first address is used. A
                // 4-byte address means IPv4 and is looked up with FindByIp. Otherwise a reverse
                // lookup gives a DNS name for FindByDnsName.
                IPAddress[] ipAddress = Dns.GetHostAddresses(svcConn.HostName);

                ManagedObjectReference hostMor = null;
                if (ipAddress[0].GetAddressBytes().Length == 4)
                { //IPV4
                    hostMor = svcConn._Service.FindByIp(svcConn._Sic.searchIndex, null, ipAddress[0].ToString(), false);
                }
                else
                { //IPv6
                    string dnsName = Dns.GetHostEntry(ipAddress[0].ToString()).HostName;
                    hostMor = svcConn._Service.FindByDnsName(svcConn._Sic.searchIndex, null, dnsName, false);

                }

                // Walks up the inventory: the host's parent is its compute resource, which
                // supplies the resource pool. Two parents further up is the datacenter, whose
                // vmFolder receives the new VM.
                ManagedObjectReference crmor = (ManagedObjectReference)svcConn.GetObjectProperty(hostMor, "parent");
                ManagedObjectReference rpMor = (ManagedObjectReference)svcConn.GetObjectProperty(crmor, "resourcePool");
                ManagedObjectReference cluster = (ManagedObjectReference)svcConn.GetObjectProperty(crmor, "parent");
                ManagedObjectReference parentData = (ManagedObjectReference)svcConn.GetObjectProperty(cluster, "parent");
                ManagedObjectReference dcMor = (ManagedObjectReference)svcConn.GetObjectProperty(parentData, "vmFolder");
                // The directory part of diskName becomes the VM's file location, so the VM files
                // sit beside the disk.
                string vmxFile = Path.GetDirectoryName(diskName);
                string netName = null;

                ManagedObjectReference envBrowser = (ManagedObjectReference)svcConn.GetObjectProperty(crmor, "environmentBrowser");
                // QueryConfigTarget lists the networks this host can use. QueryConfigOption must
                // return a value, or the method throws before building the spec.
                ConfigTarget configTarget = svcConn._service.QueryConfigTarget(envBrowser, hostMor);

                VirtualMachineConfigOption vmConfigOption = svcConn._service.QueryConfigOption(envBrowser, null, hostMor);
                if (vmConfigOption == null)
                {
                    throw new Exception("No VirtualHardwareInfo found in ComputeResource");
                }
                //select the first accessible network
                if (configTarget.network != null)
                {
                    // Picks the first network marked accessible; if there is none, netName stays
                    // null and no NIC is configured.
                    for (int i = 0; i < configTarget.network.Length; i++)
                    {
                        NetworkSummary netSummary = configTarget.network[i].network;
                        if (netSummary.accessible == true)
                        {
                            netName = netSummary.name;
                            break;
                        }
                    }
                }

                VirtualMachineConfigSpec vmSpec = new VirtualMachineConfigSpec();
                // Configure the VM Spec
                String strVMDir = vmxFile;
                VirtualMachineFileInfo vmfi = new VirtualMachineFileInfo();
                vmfi.vmPathName = strVMDir;
                vmSpec.files = vmfi;
                // Key 1 identifies the SCSI controller; the disk refers to it through
                // controllerKey.
                int key = 1;


                //Add the disk
                VirtualDeviceConfigSpec scsi = new VirtualDeviceConfigSpec();
                scsi.operation = VirtualDeviceConfigSpecOperation.add;
                scsi.operationSpecified = true;
                VirtualLsiLogicController lsilogic = new VirtualLsiLogicController();
                lsilogic.busNumber = 0;
                scsi.device = lsilogic;
                lsilogic.key = key;
                lsilogic.sharedBus = VirtualSCSISharing.noSharing;

                VirtualDeviceConfigSpec disk = new VirtualDeviceConfigSpec();
				// fileOperation create makes the server create the backing file at diskName
				// instead of attaching an existing one.
				disk.fileOperation = VirtualDeviceConfigSpecFileOperation.create;
				disk.fileOperationSpecified = true;
				disk.operation = VirtualDeviceConfigSpecOperation.add;
				disk.operationSpecified = true;
				VirtualDisk vdisk = new VirtualDisk();
				VirtualDiskFlatVer2BackingInfo diskfileBacking = new VirtualDiskFlatVer2BackingInfo();
				diskfileBacking.fileName = diskName;
                diskfileBacking.diskMode = VirtualDiskMode.persistent.ToString();
				
				// Unit 0 on the controller, which is on bus 0, makes this the first disk on that
				// controller; key 0 keeps it distinct from the controller's key 1.
				vdisk.key = 0;
				vdisk.controllerKey = key;
				vdisk.unitNumber = 0;
				vdisk.backing = diskfileBacking;
				vdisk.capacityInKB = (Int64)disksizekb;
				vdisk.controllerKeySpecified = true;
				vdisk.unitNumberSpecified = true;

				disk.device = vdisk;



                // Add a NIC. the network Name must be set as the devicename
                VirtualDeviceConfigSpec nic = new VirtualDeviceConfigSpec();
                // Without a network name, nic keeps no operation and no device, yet it is still
                // placed in deviceChange below.
                if (netName != null)
                {
                    nic.operation = VirtualDeviceConfigSpecOperation.add;
                    nic.operationSpecified = true;

                    VirtualEthernetCard nicCard = new VirtualPCNet32();
                    VirtualEthernetCardNetworkBackingInfo nicBacking = new VirtualEthernetCardNetworkBackingInfo();
                    nicBacking.deviceName = netName;

                    nicCard.addressType = VirtualEthernetCardMacType.generated.ToString();
                    nicCard.backing = nicBacking;
                    // Key 4 keeps the NIC distinct from the controller's key 1 and the disk's key
                    // 0.
                    nicCard.key = 4;

                    nic.device = nicCard;
                }
                VirtualDeviceConfigSpec[] deviceConfigSpec = null;
                // Order is controller, disk, NIC; the controller comes first so the disk's
                // controllerKey refers to a device already in the list.
                deviceConfigSpec = new VirtualDeviceConfigSpec[3];
                deviceConfigSpec[2] = nic;
                deviceConfigSpec[0] = scsi;
                deviceConfigSpec[1] = disk;
   
                vmSpec.deviceChange = deviceConfigSpec;

                // Specify the name

                vmSpec.name = "GALNODEX-P2V-DummyVM";
                // The fixed name is used only when VmName is empty; a null VmName throws here.
                if (VmName.Length > 0)
                    vmSpec.name = VmName;

                vmSpec.annotation = "VirtualMachine Annotation";
                // Memory, CPU count and guest type are fixed: 1024 MB, one CPU and a Windows XP
                // Professional guest id.
                vmSpec.memoryMB = (long)1024;
                vmSpec.memoryMBSpecified = true;
                vmSpec.numCPUs = (int)1;
                vmSpec.numCPUsSpecified = true;
                vmSpec.guestId = VirtualMachineGuestOsIdentifier.winXPProGuest.ToString();
              


                // Create the virtual machine
                ManagedObjectReference taskMor = svcConn._service.CreateVM_Task(dcMor, vmSpec, rpMor, hostMor);
                // vmResult[1] is info.result, which for a successful CreateVM_Task is the new VM's
                // reference.
                object[] vmResult = svcConn.WaitForValues(taskMor, new string[] { "info.state", "info.result" }, new string[] { "state" }, new object[][] { new object[] { TaskInfoState.success, TaskInfoState.error } });
                if (!vmResult[0].Equals(TaskInfoState.success))
                {
                    LocalizedMethodFault localizedMessage = ((TaskInfo)svcConn.GetDynamicProperty(taskMor, "info")).error;
                    string strErrMsg = "Error Occured";
                    if (localizedMessage != null)
                    {
                       strErrMsg = localizedMessage.localizedMessage;
                    }
                    throw (new System.Exception(strErrMsg));
                }
                
                // Only the reference's Value string is returned; callers pass it back to DeleteVM
                // or DetachDiskFromVM, which rebuild the reference with type VirtualMachine.
                ManagedObjectReference vmMoRef = (ManagedObjectReference)vmResult[1];

                if (vmMoRef != null)
                {
                    strVmMoref = vmMoRef.Value;
                }

            }
            catch (Exception)
            {
                throw;
            }

            return strVmMoref;
        }

        /// <summary>
        /// Moves a datastore file from srcLocation to destLocation with the force flag set, so an
        /// existing destination may be replaced. Returns true only when the task state is success;
        /// an error state, or a null task or result, gives false without an exception.
        /// </summary>
        public bool MoveVmdkToDestination(string srcLocation, string destLocation)
        {
            bool retVal = false;
            try
            {
                if (!m_bInitialized)
                {
                    return false;
                }
                SvcConnection svcConn = m_ServConn;
                ManagedObjectReference fileMgr = svcConn._Sic.fileManager;
                ManagedObjectReference taskMOR = svcConn._Service.MoveDatastoreFile_Task(fileMgr, srcLocation, null, destLocation, null,true);

                if (taskMOR != null)
                {
                    // The second watched property here is info.error rather than info.result, so
                    // result[1] holds the fault when the task fails.
                    object[] result = svcConn.WaitForValues(taskMOR, new string[] { "info.state", "info.error" },
                            new string[] { "state" },
                            new object[][] { new object[] { TaskInfoState.success, TaskInfoState.error } });

                    if (result != null)
                    {
                        if (result[0].Equals(TaskInfoState.success))
                        {
                            retVal = true;
                        }
                        else
                        {
                            // These nested checks leave retVal false on every path, so any state
                            // other than success returns false.
                            if (result.Length == 2)
                            {
                                if (result[1] != null)
                                {
                                    if (result[1].GetType().Equals("MethodFault"))
                                    {
                                        retVal = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            

            return retVal;
        }

        /// <summary>
        /// Destroys the VM identified by the Value string from CreateVM. Returns true only when the
        /// task succeeds; a failed task returns false rather than throwing.
        /// </summary>
        public bool DeleteVM(string strVmMoref)
        {
            bool retVal = false;
            try
            {
                if (!m_bInitialized)
                {
                    return false;
                }
                SvcConnection svcConn = m_ServConn;
                ManagedObjectReference fileMgr = svcConn._Sic.fileManager;
                ManagedObjectReference vmmor = new ManagedObjectReference();
                // The reference is built from the Value string returned by CreateVM and the VM type.
                vmmor.type = "VirtualMachine";
                vmmor.Value = strVmMoref;
                ManagedObjectReference taskMOR = svcConn._Service.Destroy_Task(vmmor);

                if (taskMOR != null)
                {
                    object[] result = svcConn.WaitForValues(taskMOR, new string[] { "info.state", "info.error" },
                            new string[] { "state" },
                            new object[][] { new object[] { TaskInfoState.success, TaskInfoState.error } });

                    if (result != null)
                    {
                        if (result[0].Equals(TaskInfoState.success))
                        {
                            retVal = true;
                        }
                        else
                        {
                            if (result.Length == 2)
                            {
                                if (result[1] != null)
                                {
                                    if (result[1].GetType().Equals("MethodFault"))
                                    {
                                        retVal = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                throw;
            }
            return retVal;
        }      

        /// <summary>
        /// Registers an existing disk file with the host as a storage object and returns its ID
        /// string. It returns an empty string when not connected or when the server returns no
        /// object. Bracketed datastore paths are first turned into host paths.
        /// </summary>
        public string RegisterDisk(string vmMoRef, string diskname)
        {
            string retVal = "";
            try
            {
                if (!m_bInitialized)
                {
                    return retVal;
                }
                SvcConnection svcConn = m_ServConn;
                string strDiskName = getDiskPathForHost(diskname);
                ManagedObjectReference vStorageObjectMgr = svcConn._Sic.vStorageObjectManager;
                VStorageObject vStoreObj;
                vStoreObj = svcConn._Service.HostRegisterDisk(vStorageObjectMgr, strDiskName, null,true);

                if (vStoreObj != null)
                {
                    // The object's config is cast to BaseConfigInfo to reach the ID, whose inner
                    // id string is what DetachDiskFromVM accepts.
                    retVal = ((BaseConfigInfo)(vStoreObj.config)).id.id;
                }

            }
            catch (Exception ex)
            {
                // throw ex rethrows the same exception object, but the stack trace now starts at
                // this line.
                throw ex;
            }
            return (retVal);
        }

        /// <summary>
        /// Detaches the disk with ID strDiskid from the VM with reference value vmMoRef. Returns
        /// false before any server call when either argument is null or empty, or when not
        /// connected. Otherwise it returns true only when the task succeeds.
        /// </summary>
        public bool DetachDiskFromVM(string vmMoRef, string strDiskid)
        {
            bool retVal = false;

            try
            {
                if ((vmMoRef == null) || (vmMoRef.Length <= 0) || (strDiskid == null) || (strDiskid.Length <= 0))
                {
                    return false;
                }

                if (!m_bInitialized)
                {
                    return false;
                }

                SvcConnection svcConn = m_ServConn;
                // The ID wrapper and the VirtualMachine reference are built from plain strings,
                // for example an ID returned by RegisterDisk and a value returned by CreateVM.
                ID diskid = new ID();
                diskid.id = strDiskid;
                ManagedObjectReference vmmor = new ManagedObjectReference();
                vmmor.type = "VirtualMachine";
                vmmor.Value = vmMoRef;
                ManagedObjectReference taskMOR = svcConn._Service.DetachDisk_Task(vmmor, diskid);

                if (taskMOR != null)
                {
                    object[] result = svcConn.WaitForValues(taskMOR, new string[] { "info.state", "info.error" },
                            new string[] { "state" },
                            new object[][] { new object[] { TaskInfoState.success, TaskInfoState.error } });

                    if (result != null)
                    {
                        if (result[0].Equals(TaskInfoState.success))
                        {
                            retVal = true;
                        }
                        else
                        {
                            if (result.Length == 2)
                            {
                                if (result[1] != null)
                                {
                                    if (result[1].GetType().Equals("MethodFault"))
                                    {
                                        retVal = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return retVal;
        }      

        /// <summary>
        /// Turns "[datastore1] vmfolder/disk.vmdk" into
        /// "/vmfs/volumes/datastore1/vmfolder/disk.vmdk". Group 2 is greedy, so "[ds] a/b/c.vmdk"
        /// yields folder "a/b" and file "c.vmdk". The match is not anchored, so text before the
        /// opening bracket is dropped. A space must follow the closing bracket.
        /// </summary>
        private string getDiskPathForHost(string fileNameOfDisk)
        {
            //regular expression to get diskFile name
            string strDiskPath = @"\[(.*)\]\s(.*)/(.*\.vmdk)";

            string dataStoreName = null;
            string strFolderName = null;
            string diskFileName = null;
            Regex reg = new Regex(strDiskPath);
            Match match = reg.Match(fileNameOfDisk);
            if (match.Success)
            {
                dataStoreName = match.Groups[1].Value;
                strFolderName = match.Groups[2].Value;
                diskFileName = match.Groups[3].Value;
            }
            else
            {
                // Input that does not match, such as a path that already starts with
                // /vmfs/volumes, is returned unchanged.
                return fileNameOfDisk;
            }

            //Prepare the path to get added. "/vmfs/volumes/datastore1/vmfolder/disk.vmdk";
            return "/vmfs/volumes/" + dataStoreName + "/" + strFolderName + "/" + diskFileName;
        }

    }
}


#endregion
