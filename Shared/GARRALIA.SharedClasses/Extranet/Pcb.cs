using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses
{
    /// <summary>A PCB to register on the Extranet. Public fields: callers pass them to TryParse(out).</summary>
    public partial class Pcb
    {
        public int? m_pcbId;
        public string m_pcbSerialId = string.Empty;
        public int m_pcbNr;
        public PcbType m_pcbType;
        public int m_issue;
        public int m_batchYear;
        public int m_batchMonth;
        public int m_batchNr;
        public string m_comment = string.Empty;
    }
}
