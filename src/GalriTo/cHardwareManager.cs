/*
 * Collects a description of the machine's hardware and OS through WMI queries and caches it in the
 * registry as a serialized cHardwareDetails. GetAllSystemDetails first tries the cached copy
 * through GetAllSystemDetailsFromReg. Only when nothing usable comes back does it query WMI
 * through small per-property helpers, fill a new record and write it back with
 * SetAllSystemDetailsFromReg, so later calls read the cache. Most single-value helpers go through
 * GetWMIObject, which reads the first instance of a class. Others run their own searcher and fall
 * back to "UNKNOWN". GetDriveDetails returns a DataTable of logical disks with sizes in megabytes.
 */
using System;
using System.Management;
using System.Data;
using System.Net.NetworkInformation;
using System.Linq;

namespace GalriTo
{
    /// <summary>
    /// Instances are stored in the registry as a byte array made by ObjectToByteArray and read back
    /// by ByteArrayToObject, so the type is marked serializable.
    /// </summary>
    [Serializable]
    public class cHardwareDetails
    {
        public string ComputerName { get; set; } = null;
        public string ProcessorName { get; set; } = null;
        public string BoardDetails { get; set; } = null;
        public string PhysicalMemory { get; set; } = null;
        public string CPUManuFacturer { get; set; } = null;
        public string SoundDevice { get; set; } = null;
        /// <summary>
        /// GetAllSystemDetails never assigns this, so it stays null on a freshly queried record.
        /// </summary>
        public string DriverDetails { get; set; } = null;
        public string OS { get; set; } = null;
        /// <summary>
        /// Derived from the board product string, compared in lower case: a product of "Virtual
        /// Machine" gives true.
        /// </summary>
        public bool IsVirtualMachine { get; set; } = false;
    }
    /// <summary>
    /// Has no members; drive information is returned as a DataTable by GetDriveDetails instead.
    /// </summary>
    class cDriveDetails
    {


    }
    public class cHardwareManager
    {
        #region Methods  

        /// <summary>
        /// Any exception is logged, and the method returns whatever oResult held at that moment.
        /// That is null if the failure came before the new record was assigned, and the full record
        /// if only the registry write failed.
        /// </summary>
        public cHardwareDetails GetAllSystemDetails()
        {
            cHardwareDetails oResult = null;
            try
            {
                // A null here means either no cached value or a cache that could not be
                // deserialized; both cases lead to a fresh WMI query.
                oResult = GetAllSystemDetailsFromReg();
                if (oResult == null)
                {
                    // Read once because the same string fills BoardDetails and drives the
                    // virtual-machine test.
                    string sModel = GetModel();
                    cHardwareDetails oDetails = new cHardwareDetails();
                    oDetails.ComputerName = Environment.MachineName;
                    oDetails.ProcessorName = GetProcessorName();
                    oDetails.BoardDetails = sModel;
                    oDetails.PhysicalMemory = GetPhysicalMemory();
                    oDetails.CPUManuFacturer = GetCPUManufacturer();
                    // Set to an empty string rather than queried, so a fresh record differs from
                    // the null default.
                    oDetails.SoundDevice = "";
                    oDetails.OS = GlobalObjects.GetOSFriendlyName();
                    oDetails.IsVirtualMachine = sModel.ToLower().Contains("virtual machine");
                    oResult = oDetails;
                    // Once this value exists and deserializes, later calls return it without
                    // querying WMI again, so hardware changes are not seen until the stored value
                    // is removed.
                    SetAllSystemDetailsFromReg(oResult);
                }
                
            }
            catch (Exception exc)
            {
                GlobalObjects.AppLogger.LogException("Hardware Manager error:\r\n", exc);
            }

            return oResult;
        }

        /// <summary>
        /// Only the deserialization step is guarded here; a missing value simply yields null.
        /// </summary>
        public cHardwareDetails GetAllSystemDetailsFromReg()
        {
            cHardwareDetails oResult = null;
            byte[] btValue = GlobalObjects.GetCommonRegValue<byte[]>("BoardProcessDetails", null);
            if (btValue != null)
            {
                try
                {
                    // A stored object of another type makes this cast throw; the exception is
                    // logged and null is returned.
                    oResult = (cHardwareDetails)btValue.ByteArrayToObject();
                }
                catch (Exception exc)
                {
                    GlobalObjects.AppLogger.LogException("Hardware Manager GetAllSystemDetailsFromReg error:\r\n", exc);
                }
                
            }
            return oResult;
        }

        /// <summary>
        /// Returns false only for a null record and true otherwise; serialization errors are not
        /// caught here and reach the caller.
        /// </summary>
        public bool SetAllSystemDetailsFromReg(cHardwareDetails oHDetails)
        {
            bool bResult = false;
            if (oHDetails == null)
            {
                return bResult;
            }
            GlobalObjects.SetCommonRegValue<byte[]>("BoardProcessDetails", oHDetails.ObjectToByteArray(), Microsoft.Win32.RegistryValueKind.Binary);

            return true;
        }
        /// <summary>
        /// Enumerates instances of the class and converts the named property of the first one to T.
        /// It returns default(T) when there are no instances or on any error, which is null for
        /// string and 0 for int.
        /// </summary>
        internal T GetWMIObject<T>(string sClassName, string sPropertyName)
        {
            T oResult =  default(T);
            

            ManagementClass mc = null;
            ManagementObjectCollection moc = null;
            try
            {
              
                mc = new ManagementClass(sClassName);
                moc = mc.GetInstances();
                foreach (ManagementObject mo in moc)
                {
                    // Convert.ChangeType returns null for a null value and a reference type, but
                    // throws for a value type such as int; the catch then leaves the result at 0.
                    oResult = (T)Convert.ChangeType(mo.Properties[sPropertyName].Value, typeof(T));
                    // Only the first instance counts, so on a machine with several processors only
                    // the first one is reported.
                    break;
                }

            }
            catch (Exception exc)
            {
                GlobalObjects.AppLogger.LogException("GetWMIObject :", exc);
                
            }
            finally {
                moc.Dispose();
                mc.Dispose();
            }
            return oResult;
        }
        internal string GetProcessorName()
        {
            return GetWMIObject<string>("Win32_Processor", "Name");
            
        }
        /// <summary>
        /// Serial numbers are appended with no separator: disks reporting "AB" and "CD" give
        /// "ABCD". A disk with a null value adds an empty string.
        /// </summary>
        internal string GetHDDSerialNo()
        {
            ManagementClass oMClass = new ManagementClass("Win32_LogicalDisk");
            ManagementObjectCollection oMCollection = oMClass.GetInstances();
            string sResult = "";
            foreach (ManagementObject oMObject in oMCollection)
            {
                sResult = sResult + Convert.ToString(oMObject["SerialNumber"]);
            }
            return sResult;
        }
        /// <summary>
        /// Takes the first IP-enabled adapter's address and strips the colons, so
        /// "00:1A:2B:3C:4D:5E" becomes "001A2B3C4D5E". If no adapter is IP-enabled, it returns an
        /// empty string.
        /// </summary>
        public string GetMACAddress()
        {
            var mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            var moc = mc.GetInstances();
            var MACAddress = string.Empty;
            foreach (ManagementObject mo in moc)
            {
                if (MACAddress == string.Empty)
                {
                    if ((bool)mo["IPEnabled"] == true) MACAddress = mo["MacAddress"].ToString();
                }
                // Every object is disposed, including those enumerated after a match is found.
                mo.Dispose();
            }

            MACAddress = MACAddress.Replace(":", "");
            return MACAddress;
        }
        internal string GetModel()
        {
            return GetWMIObject<string>("win32_baseboard", "Product");
        }
        /// <summary>
        /// If reading or converting a board's Product throws, for example on a null value, the
        /// error is swallowed and the next board is tried. "UNKNOWN" is returned when none
        /// succeeds; the helpers below follow the same pattern.
        /// </summary>
        internal string GetBoardProductId()
        {
            var searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_BaseBoard");

            foreach (ManagementObject queryObj in searcher.Get().Cast<ManagementObject>())
            {
                try
                {
                    return queryObj.GetPropertyValue("Product").ToString();
                }
                catch { }
            }

            return "UNKNOWN";
        }
        internal string GetCdRomDrive()
        {
            var searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM CDROM ");

            foreach (ManagementObject queryObj in searcher.Get().Cast<ManagementObject>())
            {
                try
                {
                    return queryObj.GetPropertyValue("Caption").ToString();
                }
                catch { }
            }

            return "UNKNOWN";
        }
        internal string GetBIOSmaker()
        {
            var searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM win32_BIOS");

            foreach (ManagementObject queryObj in searcher.Get().Cast<ManagementObject>())
            {
                try
                {
                    return queryObj.GetPropertyValue("Manufacturer").ToString();
                }
                catch { }
            }

            return "UNKNOWN";
        }
        internal string GetBIOSserNo()
        {
            var searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM win32_BIOS");

            foreach (ManagementObject queryObj in searcher.Get().Cast<ManagementObject>())
            {
                try
                {
                    return queryObj.GetPropertyValue("SerialNumber").ToString();
                }
                catch { }
            }

            return "UNKNOWN";
        }
        internal string GetBIOScaption()
        {
            var searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM win32_BIOS");
          
            foreach (ManagementObject queryObj in searcher.Get().Cast<ManagementObject>())
            {
                try
                {
                    return queryObj.GetPropertyValue("Caption").ToString();
                }
                catch { }
            }

            return "UNKNOWN";
        }
        /// <summary>
        /// Win32_ComputerSystem's Name is the computer's name, not a user account.
        /// </summary>
        internal string GetAccountName()
        {
            var searcher = new ManagementObjectSearcher("root\\CIMV2", "SELECT * FROM Win32_ComputerSystem");

            foreach (ManagementObject queryObj in searcher.Get().Cast<ManagementObject>())
            {
                try
                {
                    return queryObj.GetPropertyValue("Name").ToString();
                }
                catch { }
            }

            return "UNKNOWN";
        }
        /// <summary>
        /// Sums Capacity in bytes over all modules, then integer-divides by 1024 three times. Two
        /// modules of 4294967296 bytes give 8589934592 and "8 GB". A total under 1 GiB gives "0
        /// GB".
        /// </summary>
        internal string GetPhysicalMemory()
        {
            var ms = new ManagementScope();
            var oq = new ObjectQuery("SELECT * FROM Win32_PhysicalMemory");
            var searcher = new ManagementObjectSearcher(ms, oq);
            var coll = searcher.Get();
            long totalSize = 0;
            long fileSize = 0;

            foreach (ManagementObject mo in coll)
            {             
                // Convert.ToInt64 turns a null capacity into 0, so such a module adds nothing.
                fileSize = Convert.ToInt64(mo["Capacity"]);
                totalSize = totalSize + fileSize;
            }
            totalSize = totalSize / 1024 / 1024 / 1024;
            return totalSize.ToString() + " GB";
        }
        internal string GetNoRamSlots()
        {
            int noRamSlots = 0;

            var ms = new ManagementScope();
            var oq = new ObjectQuery("SELECT * FROM Win32_PhysicalMemoryArray");
            var searcher = new ManagementObjectSearcher(ms, oq);
            var coll = searcher.Get();

            foreach (ManagementObject mo in coll)
            {
                // Each iteration overwrites the count, so with several arrays the value of the
                // last one enumerated is returned; with none, "0".
                noRamSlots = Convert.ToInt32(mo["MemoryDevices"]);
            }
            return noRamSlots.ToString();
        }
        internal string GetCPUManufacturer()
        {
            return GetWMIObject<string>("Win32_Processor", "Manufacturer");
        }
        internal int GetCPUCurrentClockSpeed()
        {
            return GetWMIObject<int>("Win32_Processor", "CurrentClockSpeed");
            
        }
        /// <summary>
        /// Returns the first gateway of the first IP-enabled adapter whose gateway list is
        /// non-empty. An enabled adapter with no gateway leaves the result empty, so later adapters
        /// are still checked.
        /// </summary>
        internal string GetDefaultIPGateway()
        {
            var mc = new ManagementClass("Win32_NetworkAdapterConfiguration");
            var moc = mc.GetInstances();
            var ipGw = string.Empty;
            foreach (ManagementObject mo in moc)
            {
                if (ipGw == string.Empty)
                {
                    if ((bool)mo["IPEnabled"] == true)
                    {
                        string[] gateways = mo["DefaultIPGateway"] as string[];
                        if (gateways != null && gateways.Length > 0) ipGw = gateways[0];
                    }
                }
                mo.Dispose();
            }

            ipGw = ipGw.Replace(":", "");
            return ipGw;
        }
        /// <summary>
        /// Converts the first processor's CurrentClockSpeed in MHz to GHz: 2400 becomes 2.4.
        /// Returns null when there is no processor instance.
        /// </summary>
        internal double? GetCpuSpeedInGHz()
        {
            double? GHz = null;
            using (ManagementClass mc = new ManagementClass("Win32_Processor"))
            {
                foreach (ManagementObject mo in mc.GetInstances())
                {
                    // The unboxing cast requires the property to hold a boxed UInt32 exactly.
                    GHz = 0.001 * (UInt32)mo.Properties["CurrentClockSpeed"].Value;
                    break;
                }
            }
            return GHz;
        }
        internal string GetSoundDevice()
        {
            // Returns the first sound device's name, or null when there is none or the query
            // fails.
            return GetWMIObject<string>("Win32_SoundDevice", "Name");
            
        }
        public string GetVideoController()
        {
            return GetWMIObject<string>("Win32_VideoController", "description");
            
        }
        /// <summary>
        /// Static and independent of the cache: it builds a fresh table of logical disks on each
        /// call, with every column typed as string.
        /// </summary>
        public static DataTable GetDriveDetails()
        {
            DataTable driveDetailsDT = new DataTable();
            driveDetailsDT.Columns.Add("DeviceID", typeof(string));
            driveDetailsDT.Columns.Add("Drive_Name", typeof(string));
            driveDetailsDT.Columns.Add("Drive_Size", typeof(string));
            driveDetailsDT.Columns.Add("Free_Space", typeof(string));
            driveDetailsDT.Columns.Add("Drive_Type", typeof(string));

            driveDetailsDT.Rows.Clear();
            ManagementClass oMClass = new ManagementClass("Win32_LogicalDisk");
            ManagementObjectCollection oMCollection = oMClass.GetInstances();
            foreach (ManagementObject oMObject in oMCollection)
            {
                //loop through all the drive details
                long lDriveSize = 0, lFreespace = 0;
                //get total drive unit size
                lDriveSize = Convert.ToInt64(oMObject.Properties["Size"].Value);
                // Integer division truncates: 500107862016 bytes become 476940 MB. A drive with no
                // media reports a null size, which converts to 0.
                lDriveSize = lDriveSize / 1024 / 1024;//convert into MB
                //get unit free space
                lFreespace = Convert.ToInt64(oMObject.Properties["FreeSpace"].Value);
                lFreespace = lFreespace / 1024 / 1024; //convert into MB
                // VolumeName goes through Convert.ToString, so a null label becomes an empty
                // string. DriveType is the numeric WMI code stored as text.
                driveDetailsDT.Rows.Add(oMObject.Properties["DeviceID"].Value.ToString(), Convert.ToString(oMObject.Properties["VolumeName"].Value), lDriveSize.ToString() + " mb", lFreespace.ToString() + " mb", oMObject.Properties["DriveType"].Value.ToString());

            }
            return driveDetailsDT;
        }
        #endregion
    }
}
