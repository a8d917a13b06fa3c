/*
 * Reads and writes named records on the device's digital channel, each as XML text produced by
 * XmlSerializer. Every public call opens its own TCP connection with Open, makes one or two
 * Exchange round trips, and then closes the socket by disposing it. Exchange sends the request and
 * reads into the shared data buffer until the header and the payload length it announces have
 * arrived. The matching DigitalMessages handler then checks that buffer. Because data is a single
 * field per instance, one instance must not serve two calls at once.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Xml.Serialization;
using CyriRia.GARRALIA270SocketControl.Entity;
using CyriRia.SDT270SocketControl.Synchronisation.Base;

namespace CyriRia.GARRALIA270SocketControl.ObmeRexCommunication
{
    /// <summary>
    /// The device's digital channel (TCP 3493): stored records (device info, compensation,
    /// statistics, battery) travel as XML text, plus key upload and temperature read. One
    /// connection per call, like AnalogMessageTransfer without the keep-open option.
    /// </summary>
    public partial class DigitalMessageTransfer
    {
        private const int m_REMOTEPORT = 3493;
        private const int TIMEOUT = 1000;
        private string m_ipAddress;
        private DigitalMessages m_tm = new DigitalMessages();
        /// <summary>
        /// The 16-bit length field announces at most 65535 payload bytes, so a full frame fits here
        /// as long as the header is no more than 9 bytes.
        /// </summary>
        private byte[] data = new byte[65536 + 8];

        public DigitalMessageTransfer(string ipAddress)
        {
            m_ipAddress = ipAddress;
        }

        public void ReadDeviceInformation(ref GARRALIA.SharedClasses.GARRALIADeviceInfo devInfo)
        {
            // When the record text is empty, ReadRecord returns null and the caller's existing
            // devInfo is kept rather than replaced.
            devInfo = ReadRecord<GARRALIA.SharedClasses.GARRALIADeviceInfo>("DeviceInfo") ?? devInfo;
        }

        public void WriteDeviceInformation(GARRALIA.SharedClasses.GARRALIADeviceInfo devInfo)
        {
            // an info under the older name (SDTDeviceInfo) is written as the record the reads take
            if (devInfo.GetType() != typeof(GARRALIA.SharedClasses.GARRALIADeviceInfo))
            {
                // Copies every readable, writable, non-indexed property into a plain instance, so
                // WriteRecord serializes the base type's root element and a reader built for
                // GARRALIADeviceInfo can parse it.
                GARRALIA.SharedClasses.GARRALIADeviceInfo record = new GARRALIA.SharedClasses.GARRALIADeviceInfo();
                // GetProperties on the base type lists only that type's public properties, so the
                // extra members of the derived type are dropped.
                foreach (System.Reflection.PropertyInfo p in typeof(GARRALIA.SharedClasses.GARRALIADeviceInfo).GetProperties())
                    if (p.CanRead && p.CanWrite && p.GetIndexParameters().Length == 0)
                        p.SetValue(record, p.GetValue(devInfo));
                devInfo = record;
            }
            WriteRecord("DeviceInfo", devInfo);
        }

        // one compensation record per band, named by the caller's p_upperFrequency (38400: standard, 0: base)
        public void ReadCompensationInformation(ref GARRALIA.SharedClasses.CompensationInfo compInfo)
        {
            // The record name is the prefix plus the frequency as text, e.g. 38400 reads
            // "Compensation38400" and 0 reads "Compensation0", so the caller's instance must
            // already carry the band it wants.
            compInfo = ReadRecord<GARRALIA.SharedClasses.CompensationInfo>("Compensation" + compInfo.p_upperFrequency) ?? compInfo;
        }

        public void WriteCompensationInformation(GARRALIA.SharedClasses.CompensationInfo compInfo)
        {
            WriteRecord("Compensation" + compInfo.p_upperFrequency, compInfo);
        }

        public void ReadVirtualGroundCompensation(ref GARRALIA.SharedClasses.CompensationInfo compInfo)
        {
            compInfo = ReadRecord<GARRALIA.SharedClasses.CompensationInfo>("VirtualGroundCompensation") ?? compInfo;
        }

        public void WriteVirtualGroundCompensationInformation(GARRALIA.SharedClasses.CompensationInfo compInfo)
        {
            WriteRecord("VirtualGroundCompensation", compInfo);
        }

        public void ReadStatisticsInformation(ref StatisticsInfo statInfo)
        {
            statInfo = ReadRecord<StatisticsInfo>("Statistics") ?? statInfo;
        }

        public void WriteStatisticsInformation(StatisticsInfo statInfo)
        {
            WriteRecord("Statistics", statInfo);
        }

        /// <summary>
        /// Fills the caller's instance.
        /// </summary>
        public void ReadBatteryInformation(BatteryInfo batInfo)
        {
            // A new object is deserialized and only these three fields are copied, so any other
            // state on the caller's instance stays as it was.
            BatteryInfo read = ReadRecord<BatteryInfo>("Battery");
            if (read != null)
            {
                batInfo.p_version = read.p_version;
                batInfo.p_serialNr = read.p_serialNr;
                batInfo.p_capacity = read.p_capacity;
            }
        }

        public void WriteBatteryInformation(BatteryInfo batInfo)
        {
            WriteRecord("Battery", batInfo);
        }

        public void StoreBatteryChargeParameters(BatteryChargeParameters batCharge)
        {
            WriteRecord("BatteryChargeParameters", batCharge);
        }

        public void UploadKey(byte[] key, ref string replyMsg, ref int replyCode)
        {
            byte[] sData = new byte[100];
            int n;
            using (Socket client = Open())
            {
                // Two round trips run on one connection, the size first and then the key; a
                // rejected size reply throws before the key is sent.
                m_tm.CreateKeySizeUploadMessage(key.Length, ref sData, out n);
                n = Exchange(client, sData, n);
                if (m_tm.HandleKeySizeUploadReply(data, n) != 0)
                    throw new Exception("No correct key size reply message");
                m_tm.CreateKeyUploadMessage(key, ref sData, out n);
                n = Exchange(client, sData, n);
                if (m_tm.HandleKeyReplyMessage(ref replyMsg, ref replyCode, data, n) != 0)
                    throw new Exception("No correct key reply message");
            }
        }

        public void ReadTemperature(out float temperature)
        {
            byte[] sData = new byte[100];
            int n;
            using (Socket client = Open())
            {
                m_tm.CreateTemperatureReadMessage(ref sData, out n);
                n = Exchange(client, sData, n);
                if (m_tm.HandleTemperatureReadReplyMessage(data, n, out temperature) != 0)
                    throw new Exception("No valid temperature reply");
            }
        }

        /// <summary>
        /// Returns null for an empty record text and otherwise deserializes it as T. A reply that
        /// fails the handler throws, and malformed XML makes Deserialize throw.
        /// </summary>
        private T ReadRecord<T>(string record) where T : class
        {
            byte[] sData = new byte[100];
            int n;
            string content;
            using (Socket client = Open())
            {
                m_tm.CreateRecordReadMessage(record, ref sData, out n);
                n = Exchange(client, sData, n);
                if (m_tm.HandleRecordReadReplyMessage(data, n, out content) != 0)
                    throw new Exception("No valid " + record + " reply");
            }
            if (string.IsNullOrEmpty(content))
                return null;
            // The socket is already disposed here, so parsing runs after the connection is
            // released.
            return (T)new XmlSerializer(typeof(T)).Deserialize(new StringReader(content));
        }

        private void WriteRecord(string record, object value)
        {
            StringWriter sw = new StringWriter();
            // The serializer is built for the runtime type, so the XML root element follows the
            // actual object's type, not the declared one.
            new XmlSerializer(value.GetType()).Serialize(sw, value);
            byte[] sData = new byte[100];
            int n;
            using (Socket client = Open())
            {
                m_tm.CreateRecordWriteMessage(record, sw.ToString(), ref sData, out n);
                n = Exchange(client, sData, n);
                if (m_tm.HandleRecordWriteReplyMessage(data, n) != 0)
                    throw new Exception("No valid " + record + " write reply");
            }
        }

        private Socket Open()
        {
            Socket client = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
            try
            {
                client.Connect(new IPEndPoint(IPAddress.Parse(m_ipAddress), m_REMOTEPORT));
            }
            catch (SocketException e)
            {
                // On a failed connect the socket is closed before the wrapped exception is thrown;
                // only SocketException is caught here.
                client.Close();
                throw new Exception("Could not connect to GARRALIA270:\r\n" + e.Message);
            }
            // A Receive that waits longer than 1000 ms throws SocketException, which passes out of
            // Exchange to the caller.
            client.ReceiveTimeout = TIMEOUT;
            return client;
        }

        /// <summary>
        /// Sends a request and reads its whole reply frame into data.
        /// </summary>
        private int Exchange(Socket client, byte[] sData, int n)
        {
            client.Send(sData, n, SocketFlags.None);
            int got = 0;
            // Reads at least the header, then raises need to the header plus the little-endian
            // 16-bit length in bytes 2 and 3, e.g. data[2]=0x10 and data[3]=0x01 give 0x0110 = 272
            // payload bytes.
            int need = SocketMessages.HEADER;
            while (got < need)
            {
                int r = client.Receive(data, got, data.Length - got, SocketFlags.None);
                // A zero-byte Receive means the peer has closed, so the loop stops and the short
                // count goes on to the handler.
                if (r == 0)
                    break;
                got += r;
                if (got >= SocketMessages.HEADER)
                    need = SocketMessages.HEADER + (data[2] | (data[3] << 8));
            }
            // got can exceed need when the device sends more in one read; the extra bytes stay in
            // data after the frame.
            return got;
        }
    }
}
