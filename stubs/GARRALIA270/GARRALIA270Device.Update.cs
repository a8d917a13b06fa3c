// Stands in for the GARRALIA270 device: the information file its application writes when it
// starts (/var/lock/sdt270appInfo.xml: PCB and software versions) and the install of the update
// images copied into /update/ while it reboots (<part>.r<version>: sdt270.bit the FPGA, uImage the
// kernel, any other the firmware).
using System.Linq;
using System.Text;

namespace GARRALIA270Stub
{
    public partial class GARRALIA270Device
    {
        /// <summary>Writes the application's information file from the device's state.</summary>
        public void WriteAppInfo()
        {
            Files["/var/lock/sdt270appInfo.xml"] = Encoding.UTF8.GetBytes(
                "<device><PcbId>" + PcbId + "</PcbId><PcbIssue>" + PcbIssue + "</PcbIssue><FirmwareVersionNo>" + AppVersion
                + "</FirmwareVersionNo><FpgaVersionNo>" + FpgaVersion + "</FpgaVersionNo><KernelVersionNo>" + KernelVersion + "</KernelVersionNo></device>");
        }

        /// <summary>
        /// Installs each image of /update/ whose name ends in .r&lt;version&gt; (the FPGA image
        /// also becomes /uboot/sdt270.bit), removes it and writes the information file again.
        /// </summary>
        public void InstallUpdates()
        {
            foreach (string path in Files.Keys.Where(k => k.StartsWith("/update/")).ToList())
            {
                string name = path.Substring("/update/".Length);
                int r = name.LastIndexOf(".r");
                int version;
                if (r > 0 && int.TryParse(name.Substring(r + 2), out version))
                {
                    if (name.StartsWith("sdt270.bit")) { FpgaVersion = version; Files["/uboot/sdt270.bit"] = Files[path]; }
                    else if (name.StartsWith("uImage")) KernelVersion = version;
                    else AppVersion = version;
                }
                Files.Remove(path);
            }
            WriteAppInfo();
        }
    }
}
