// Stand-in for the framework's System.Management (WMI, a Windows service; under Mono it throws
// NotImplementedException), referenced instead of it off Windows. It holds only the members that
// Oblelin.HwPlatformInfoManaged's TWMIInfo calls and answers Win32_ComputerSystem from this machine
// (Name is the host name); a class it does not know has no instances.
using System;
using System.Collections.Generic;

namespace System.Management
{
    public class ManagementClass : IDisposable
    {
        readonly string m_ClassName;

        public ManagementClass(string path)
        {
            m_ClassName = path;
        }

        /// <summary>
        /// Class and property names are case-insensitive, as in WMI.
        /// </summary>
        public ManagementObjectCollection GetInstances()
        {
            var instances = new List<ManagementObject>();
            if (String.Equals(m_ClassName, "Win32_ComputerSystem", StringComparison.OrdinalIgnoreCase))
            {
                var properties = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                properties["Name"] = Environment.MachineName;
                instances.Add(new ManagementObject(properties));
            }
            return new ManagementObjectCollection(instances);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IDisposable
    {
        readonly List<ManagementObject> m_Objects;

        internal ManagementObjectCollection(List<ManagementObject> objects)
        {
            m_Objects = objects;
        }

        public ManagementObjectEnumerator GetEnumerator()
        {
            return new ManagementObjectEnumerator(m_Objects);
        }

        public void Dispose()
        {
        }

        public class ManagementObjectEnumerator : IDisposable
        {
            readonly List<ManagementObject> m_Objects;
            int m_Index = -1;

            internal ManagementObjectEnumerator(List<ManagementObject> objects)
            {
                m_Objects = objects;
            }

            public bool MoveNext()
            {
                if (m_Index < m_Objects.Count)
                    m_Index++;
                return m_Index < m_Objects.Count;
            }

            public ManagementObject Current
            {
                get { return m_Objects[m_Index]; }
            }

            public void Dispose()
            {
            }
        }
    }

    public class ManagementObject
    {
        readonly Dictionary<string, object> m_Properties;

        internal ManagementObject(Dictionary<string, object> properties)
        {
            m_Properties = properties;
        }

        /// <summary>
        /// A property the instance does not hold reads as null.
        /// </summary>
        public object this[string propertyName]
        {
            get
            {
                object value;
                m_Properties.TryGetValue(propertyName, out value);
                return value;
            }
        }
    }
}
