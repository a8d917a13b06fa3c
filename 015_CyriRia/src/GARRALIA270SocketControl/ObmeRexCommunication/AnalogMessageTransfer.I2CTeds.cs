using System;
using System.Net.Sockets;

namespace CyriRia.GARRALIA270SocketControl.ObmeRexCommunication
{
    /// <summary>The I2C and TEDS reads of 006's older copy of this class (MisaRel).</summary>
    public partial class AnalogMessageTransfer
    {
        /// <summary>006's RMS callback: set, it receives each RMS value the thread reads.</summary>
        public GARRALIA270RMSUpdate m_DelegateUpdateRMS
        {
            set { m_DelegateMeasurementUpdateStatus = obj => value(((Entity.RMSResult)obj).p_Rms); }
        }

        /// <summary>006's finished callback: set, it is called when the RMS thread ends.</summary>
        public GARRALIA270RMSThreadFinished m_DelegateThreadFinished
        {
            set { m_DelegateMeasurementThreadFinished = (msg, code) => value(); }
        }

        /// <summary>
        /// This opens and closes its own connection. It waits up to 5 s for the reply and rejects a
        /// negative handler result. Unlike the other requests, the connect happens outside the try
        /// block.
        /// </summary>
        public int ReadIC2(int _sensor, int _inputData)
        {
            int result;

            byte[] sendData = new byte[7];

            OpenConnection(m_ipAddress);

            // The I2C reply is given 5 s, longer than the usual 1 s timeout.
            client.ReceiveTimeout = 5000;

            try
            {
                int _i;
                m_tm.CreateI2CMessage(_sensor, _inputData, ref sendData, out _i);
                client.Send(sendData, _i, SocketFlags.None);

                int reply;

                try
                {
                    reply = client.Receive(data);
                }
                catch (SocketException e)
                {
                    throw new Exception("No reply message received " + e.Message);
                }

                // The sent input data is passed in too, so the handler can match the reply to the
                // request.
                result = m_tm.HandleI2CAckMessage(_inputData, data, reply);

                if (result < 0)
                {
                    throw new Exception("No correct reply message ");
                }
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                CloseConnection();
            }

            return result;
        }

        public int ReadTeds()
        {
            int result;

            byte[] sendData = new byte[6];

            OpenConnection(m_ipAddress);

            // TEDS allows only 250 ms for the reply, so a slow answer raises "No reply message
            // received".
            client.ReceiveTimeout = 250;

            try
            {
                int _i;
                m_tm.CreateTedsMessage(ref sendData, out _i);
                client.Send(sendData, _i, SocketFlags.None);

                int reply;

                try
                {
                    reply = client.Receive(data);
                }
                catch (SocketException e)
                {
                    throw new Exception("No reply message received " + e.Message);
                }

                result = m_tm.HandleTedsAckMessage(data, reply);

                if (result < 0)
                {
                    throw new Exception("No correct reply message ");
                }
            }
            catch (SocketException e)
            {
                throw new Exception(e.Message);
            }
            finally
            {
                CloseConnection();
            }

            return result;
        }
    }
}
