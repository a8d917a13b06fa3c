using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using MuxBoardControl.MuxBoard;
using Xunit;

namespace MuxBoardControl.Tests
{
    /// <summary>
    /// A serial kit pair /dev/ttyUSB31 <-> /tmp/vport31 with the Mux board stand-in served in-process on
    /// the device end, and the part's MuxBoardCommunication opened on the program end.
    /// </summary>
    [CollectionDefinition("board")]
    public class BoardCollection : ICollectionFixture<BoardFixture> { }

    public sealed class BoardFixture : IDisposable
    {
        public const string Port = "/dev/ttyUSB31";
        public readonly MuxBoardStandIn.MuxBoard Board = new MuxBoardStandIn.MuxBoard();
        public readonly MuxBoardCommunication Comm;
        public readonly StringWriter Log = new StringWriter();
        private readonly Process m_socat;

        public BoardFixture()
        {
            // Links left by an earlier run that was stopped hard would be taken for the new pair.
            File.Delete(Port);
            File.Delete("/tmp/vport31");
            m_socat = Process.Start(new ProcessStartInfo("socat",
                "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=/tmp/vport31") { UseShellExecute = false });
            try
            {
                for (int i = 0; i < 50 && !(File.Exists(Port) && File.Exists("/tmp/vport31")); i++)
                    Thread.Sleep(100);
                FileStream line = new FileStream("/tmp/vport31", FileMode.Open, FileAccess.Read, FileShare.ReadWrite, 1);
                FileStream answers = new FileStream("/tmp/vport31", FileMode.Open, FileAccess.Write, FileShare.ReadWrite, 1);
                new Thread(() => { try { Board.Serve(line, answers, TextWriter.Synchronized(Log)); } catch (Exception) { } }) { IsBackground = true }.Start();
                Comm = new MuxBoardCommunication();
                if (Comm.Open(Port) != 0)
                    throw new Exception("could not open " + Port);
            }
            catch
            {
                Dispose();
                throw;
            }
        }

        public void Dispose()
        {
            // SIGTERM lets socat remove its links.
            if (!m_socat.HasExited)
                Process.Start("kill", m_socat.Id.ToString()).WaitForExit();
            if (Comm != null)
                Comm.Close();
        }
    }
}
