// Stand-in for the SinuTest calibration bench (no bench here): a SinuTest board whose output is
// wired to a Keithley multimeter's input. The meter reads the board's output voltage, computed from
// the board's state after every frame it answers.
using System;
using Stubs.Keithley;

namespace SinuTestBenchStandIn
{
    public class SinuTestBench : IDisposable
    {
        // Output at attenuation 0 with the potmeters at 0: 0.3 V RMS (about 109.5 dBµV).
        public const double FullScaleVolts = 0.3;
        // The potmeters attenuate: the tune pots (2, and 4 on the bypass path) 0.02 dB a step, the
        // fine-tune pots (1, and 3 on the bypass path) 0.002 dB a step.
        public const double TuneDbPerStep = 0.02;
        public const double FineDbPerStep = 0.002;
        // The bypass path (processing bit 0x04, the 70 dBµV range) is 30 dB lower.
        public const double BypassDb = 30;

        public SinuTestStandIn.SinuTestBoard Board { get; private set; }
        /// <summary>The meters on the board's output, one per port; Meter is the first.</summary>
        public KeithleyStandIn[] Meters { get; private set; }
        public KeithleyStandIn Meter { get { return Meters[0]; } }
        private SinuTestStandIn.SinuTestServer m_server;

        /// <summary>Serves the board on sinutestPort and a meter on each keithleyPort (device ends of serial kit pairs).</summary>
        public SinuTestBench(string sinutestPort, params string[] keithleyPorts)
        {
            Board = new SinuTestStandIn.SinuTestBoard();
            // 001's board revision: function 11 reads the Keithley ID
            Board.Function11Mode = SinuTestStandIn.SinuTestBoard.Function11.KeithleyId;
            Meters = new KeithleyStandIn[keithleyPorts.Length];
            for (int i = 0; i < Meters.Length; i++)
                Meters[i] = new KeithleyStandIn { InputVolts = OutputVolts(Board) };
            m_server = new SinuTestStandIn.SinuTestServer(sinutestPort, Board);
            m_server.Log = line =>
            {
                foreach (KeithleyStandIn meter in Meters)
                    meter.InputVolts = OutputVolts(Board);
                if (Log != null) Log(line);
            };
            m_server.Start();
            for (int i = 0; i < Meters.Length; i++)
                Meters[i].Serve(keithleyPorts[i]);
        }

        /// <summary>Each frame in and out, e.g. for a console.</summary>
        public Action<string> Log;

        /// <summary>
        /// Attenuation byte as the engineering panel sets it: bits 1, 2, 4, 8, 16 dB and three 32 dB steps.
        /// </summary>
        public static double AttenuationDb(byte attenuation)
        {
            int db = attenuation & 0x1F;
            for (int bit = 0x20; bit <= 0x80; bit <<= 1)
                if ((attenuation & bit) != 0)
                    db += 32;
            return db;
        }

        /// <summary>RMS voltage on the board's output for its present state.</summary>
        public static double OutputVolts(SinuTestStandIn.SinuTestBoard board)
        {
            bool bypass = (board.Processing & 0x04) != 0;
            double db = AttenuationDb(board.Attenuation);
            if (bypass)
                db += BypassDb + TuneDbPerStep * board.Potmeters[4] + FineDbPerStep * board.Potmeters[3];
            else
                db += TuneDbPerStep * board.Potmeters[2] + FineDbPerStep * board.Potmeters[1];
            return FullScaleVolts * Math.Pow(10, -db / 20);
        }

        public void Dispose()
        {
            m_server.Dispose();
        }
    }
}
