// Stands in for baileysoft.Wmi (Windows WMI, not on NuGet and not on Mono): the device's USB
// network adapter is reported as present and connected (NetConnectionStatus 2).
using System.Collections.Generic;

namespace baileysoft.Wmi
{
    public class Connection
    {
        public Connection() { }
    }

    public class Win32_NetworkAdapter
    {
        private Connection m_connection;

        public Win32_NetworkAdapter(Connection connection)
        {
            m_connection = connection;
        }

        /// <summary>
        /// Properties of the first adapter matching the filters.
        /// </summary>
        public IDictionary<string, string> GetPropertyValues(List<string> filters)
        {
            return new Dictionary<string, string>
            {
                { "Name", "Remote NDIS based Internet Sharing Device" },
                { "NetConnectionStatus", "2" }
            };
        }
    }
}
