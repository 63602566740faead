// Stand-in for the members of System.Management (Windows' WMI) that SerialPortHelper calls, used by
// the build where it is not on Windows: Mono's ManagementObjectSearcher.Get() throws
// NotImplementedException. It knows one kind of device, this machine's serial ports, and answers
// every query with them, named as Windows names such devices: "<port> (COMn)", n counting from 1 in
// sorted order.
using System.Collections;
using System.Collections.Generic;
using System.IO.Ports;

namespace System.Management
{
    public class ManagementObjectSearcher : IDisposable
    {
        public ManagementObjectSearcher(string queryString)
        {
        }

        public ManagementObjectCollection Get()
        {
            string[] ports = SerialPort.GetPortNames();
            Array.Sort(ports, StringComparer.Ordinal);
            List<ManagementBaseObject> devices = new List<ManagementBaseObject>();
            for (int i = 0; i < ports.Length; i++)
            {
                devices.Add(new ManagementBaseObject(ports[i] + " (COM" + (i + 1) + ")"));
            }
            return new ManagementObjectCollection(devices);
        }

        public void Dispose()
        {
        }
    }

    public class ManagementObjectCollection : IEnumerable
    {
        private readonly List<ManagementBaseObject> mObjects;

        internal ManagementObjectCollection(List<ManagementBaseObject> objects)
        {
            mObjects = objects;
        }

        public IEnumerator GetEnumerator()
        {
            return mObjects.GetEnumerator();
        }
    }

    public class ManagementBaseObject
    {
        private readonly Dictionary<string, object> mProperties = new Dictionary<string, object>();

        internal ManagementBaseObject(string name)
        {
            mProperties["Name"] = name;
        }

        public object this[string propertyName]
        {
            get { return mProperties[propertyName]; }
        }
    }
}
