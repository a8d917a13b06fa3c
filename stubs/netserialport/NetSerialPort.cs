// Stands in for two behaviours of the .NET Framework SerialPort that Mono's System.IO.Ports lacks:
// ReadExisting with nothing buffered returns "" at once (Mono waits ReadTimeout and throws
// TimeoutException), and DiscardNull can be set (Mono throws NotImplementedException; here the
// value is only kept, null bytes are not dropped).
using System.ComponentModel;

namespace SerialKit
{
    public class NetSerialPort : System.IO.Ports.SerialPort
    {
        public NetSerialPort() : base() { }

        public NetSerialPort(IContainer container) : base(container) { }

        public new string ReadExisting()
        {
            return BytesToRead == 0 ? "" : base.ReadExisting();
        }

        public new bool DiscardNull { get; set; }
    }
}
