/*
 * Reads hardware and system identity strings from WMI and owns a logger that is released on
 * dispose. Each getter names a WMI class and a list of properties and hands them to getId, which
 * joins those property values across every instance of the class. getHashAlg maps an exact
 * algorithm name to a new hash provider.
 */
using System;
using System.Management;
using System.Security.Cryptography;


namespace Oblelin.HwPlatformInfoManaged
{
    internal class TWMIInfo : System.IDisposable
    {
        /// <summary>
        /// Created in the constructor and disposed only through Dispose(true).
        /// </summary>
        readonly HwPlatformLogger m_LoggerWrp;

        public TWMIInfo()
        {
            m_LoggerWrp = new HwPlatformLogger();
        }

        public string GetComputerName()
        {
            return getId("Win32_ComputerSystem", new string[] { "Name" });
        }

        /// <summary>
        /// The match is ordinal and case-sensitive, so "sha256" or any unlisted name returns null.
        /// Each call returns a new provider, which the caller must dispose.
        /// </summary>
        System.Security.Cryptography.HashAlgorithm getHashAlg(string hashAlgID)
        {
            if (String.Equals(hashAlgID, "SHA1", StringComparison.Ordinal))
            {
                return new System.Security.Cryptography.SHA1CryptoServiceProvider();
            }
            if (String.Equals(hashAlgID, "SHA256", StringComparison.Ordinal))
            {
                return new System.Security.Cryptography.SHA256CryptoServiceProvider();
            }
            if (String.Equals(hashAlgID, "SHA384", StringComparison.Ordinal))
            {
                return new System.Security.Cryptography.SHA384CryptoServiceProvider();
            }
            if (String.Equals(hashAlgID, "SHA512", StringComparison.Ordinal))
            {
                return new System.Security.Cryptography.SHA512CryptoServiceProvider();
            }
            return null;
        }

        string getBaseBoardId()
        {
            return getId("Win32_BaseBoard", new string[] { "Manufacturer", "Product", "SerialNumber" });
        }

        string getBiosId()
        {
            return getId("Win32_BIOS", new string[] { "Manufacturer", "Version" });
        }

        string getPhysicalMediaId()
        {
            return getId("Win32_PhysicalMedia", new string[] { "SerialNumber" });
        }

        string getNetworkAdapterId()
        {
            return getId("Win32_NetworkAdapter", new string[] { "MACAddress" });
        }

        /// <summary>
        /// Values are appended in instance order, then in property order, with no separator. For
        /// example, properties Manufacturer "M" and Product "P" on two boards give "MPMP". Null
        /// values are skipped, and a class with no instances yields the empty string.
        /// </summary>
        string getId(string className, string[] propertyNames)
        {
            ManagementClass mc = new ManagementClass(className);
            ManagementObjectCollection instances = mc.GetInstances();
            var rEnum = instances.GetEnumerator();

            string id = string.Empty;

            try
            {
                while(rEnum.MoveNext()) {
                    ManagementObject mo = (ManagementObject)rEnum.Current;
                    foreach (string propName in propertyNames)
                    {
                        object value = mo[propName];
                        if (value != null)
                        {
                            id = id + value.ToString();
                        }
                    }
                }
            }
            finally
            {
                if (rEnum != null)
                {
                    rEnum.Dispose();
                }
                // These run in finally so the enumerator, collection and class are released even
                // when reading a property throws.
                instances.Dispose();
                mc.Dispose();
            }

            return id;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected virtual void Dispose(bool disposing)
        {
            // The logger is released only on the explicit dispose path and never from a finalizer
            // call with false.
            if (disposing)
            {
                try
                {
                }
                finally
                {
                    m_LoggerWrp.Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }
    }
}
