/*
 * Keeps one row's US and Audio readings and mirrors them into four text boxes handed in by the
 * form. setValue stores a channel's value, compensation and status, then colors and fills that
 * channel's two boxes. resetValue puts the numbers, statuses and boxes back to their starting
 * state. Every box write goes through the SafeThread setters rather than the boxes themselves, and
 * getStatus and Measured read only the stored statuses, never the boxes.
 */
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using MimeLia.Helpers;
using SinuTestCommunication;
using SafeThread = SharedFormsClasses.Controls.SafeThread;

namespace MimeLia.Services
{
    /// <summary>
    /// One row (one signal level) of the calibration or verification table: the level read and
    /// the compensation of the US (black) and Audio (red) channels, shown in their text boxes,
    /// with the row's judgement per channel.
    /// </summary>
    public class CalibrationValues
    {
        /// <summary>
        /// References to the form's boxes, fixed at construction; this class never creates or
        /// disposes them.
        /// </summary>
        private readonly TextBox m_usValue, m_usComp, m_audioValue, m_audioComp;

        public float ValueUS { get; private set; }
        public float ValueAudio { get; private set; }
        public float CompensationUS { get; private set; }
        public float CompensationAudio { get; private set; }
        /// <summary>
        /// Starting at csNothingToDo makes a new row count as not measured until setValue runs for
        /// that channel.
        /// </summary>
        public CompensationHelper.CompensationHelperStatus StatusUS { get; private set; } = CompensationHelper.CompensationHelperStatus.csNothingToDo;
        public CompensationHelper.CompensationHelperStatus StatusAudio { get; private set; } = CompensationHelper.CompensationHelperStatus.csNothingToDo;

        /// <summary>Both channels were read.</summary>
        public bool Measured
        {
            // One channel read is not enough: with US set and Audio still csNothingToDo, this
            // gives false.
            get { return StatusUS != CompensationHelper.CompensationHelperStatus.csNothingToDo && StatusAudio != CompensationHelper.CompensationHelperStatus.csNothingToDo; }
        }

        /// <summary>
        /// Argument order decides the wiring: the first two boxes belong to US and the last two to
        /// Audio. Nulls are not checked here.
        /// </summary>
        public CalibrationValues(TextBox usValue, TextBox usComp, TextBox audioValue, TextBox audioComp)
        {
            m_usValue = usValue;
            m_usComp = usComp;
            m_audioValue = audioValue;
            m_audioComp = audioComp;
        }

        /// <summary>
        /// Every method below handles any channel other than Channel.US as Audio.
        /// </summary>
        private static bool IsUS(SinuTestCommunicationClass.Channel channel)
        {
            return channel == SinuTestCommunicationClass.Channel.US;
        }

        public void setBindingColor(SinuTestCommunicationClass.Channel channel, Color back, Color fore)
        {
            TextBox box = IsUS(channel) ? m_usValue : m_audioValue;
            SafeThread.SetBackColor(box, back);
            SafeThread.SetForeColor(box, fore);
        }

        public void setBindingValue(SinuTestCommunicationClass.Channel channel, string text)
        {
            SafeThread.SetText(IsUS(channel) ? m_usValue : m_audioValue, text);
        }

        public void setCompensationBindingColor(SinuTestCommunicationClass.Channel channel, Color back, Color fore)
        {
            TextBox box = IsUS(channel) ? m_usComp : m_audioComp;
            SafeThread.SetBackColor(box, back);
            SafeThread.SetForeColor(box, fore);
        }

        public void setBindingCompensation(SinuTestCommunicationClass.Channel channel, string text)
        {
            SafeThread.SetText(IsUS(channel) ? m_usComp : m_audioComp, text);
        }

        /// <summary>Keeps a reading of the channel and shows it, green when calibrated, orange to calibrate, red rejected.</summary>
        public void setValue(SinuTestCommunicationClass.Channel channel, float rms, float compensation, CompensationHelper.CompensationHelperStatus status)
        {
            if (IsUS(channel))
            {
                ValueUS = rms;
                CompensationUS = compensation;
                StatusUS = status;
            }
            else
            {
                ValueAudio = rms;
                CompensationAudio = compensation;
                StatusAudio = status;
            }
            // csCalibrate gives Honeydew and csToCalibrate gives OldLace; every other status,
            // csRejected and csNothingToDo alike, gives MistyRose. Only csRejected turns the text
            // DarkRed, so a csNothingToDo reading shows MistyRose with normal text.
            Color back = status == CompensationHelper.CompensationHelperStatus.csCalibrate ? Color.Honeydew
                : status == CompensationHelper.CompensationHelperStatus.csToCalibrate ? Color.OldLace : Color.MistyRose;
            Color fore = status == CompensationHelper.CompensationHelperStatus.csRejected ? Color.DarkRed : SystemColors.WindowText;
            setBindingColor(channel, back, fore);
            setCompensationBindingColor(channel, back, fore);
            // Invariant culture keeps a period as the decimal sign on any machine: rms 12.3456
            // shows as "12.35" and compensation 1.23456 as "1.235".
            setBindingValue(channel, rms.ToString("0.00", CultureInfo.InvariantCulture));
            setBindingCompensation(channel, compensation.ToString("0.000", CultureInfo.InvariantCulture));
        }

        public void resetValue()
        {
            // Chained assignment: all four numbers become 0 before the boxes are refreshed to
            // match.
            ValueUS = ValueAudio = CompensationUS = CompensationAudio = 0;
            StatusUS = StatusAudio = CompensationHelper.CompensationHelperStatus.csNothingToDo;
            // The boxes go back to Control gray with the same zero texts that setValue's formats
            // would produce for 0.
            foreach (SinuTestCommunicationClass.Channel c in new[] { SinuTestCommunicationClass.Channel.US, SinuTestCommunicationClass.Channel.Audio })
            {
                setBindingColor(c, SystemColors.Control, SystemColors.WindowText);
                setCompensationBindingColor(c, SystemColors.Control, SystemColors.WindowText);
                setBindingValue(c, "0.00");
                setBindingCompensation(c, "0.000");
            }
        }

        /// <summary>The row's judgement: rejected if a channel is, else to calibrate if a channel is, else calibrated.</summary>
        public CompensationHelper.CompensationHelperStatus getStatus()
        {
            // Order matters here. A rejected channel wins over everything, and a channel never
            // read (csNothingToDo) also yields csRejected, so this method never returns
            // csNothingToDo. Only after that does csToCalibrate win over csCalibrate. Example: US
            // csToCalibrate with Audio csCalibrate gives csToCalibrate, while US csCalibrate with
            // Audio unread gives csRejected.
            if (StatusUS == CompensationHelper.CompensationHelperStatus.csRejected || StatusAudio == CompensationHelper.CompensationHelperStatus.csRejected)
                return CompensationHelper.CompensationHelperStatus.csRejected;
            if (StatusUS == CompensationHelper.CompensationHelperStatus.csNothingToDo || StatusAudio == CompensationHelper.CompensationHelperStatus.csNothingToDo)
                return CompensationHelper.CompensationHelperStatus.csRejected;
            if (StatusUS == CompensationHelper.CompensationHelperStatus.csToCalibrate || StatusAudio == CompensationHelper.CompensationHelperStatus.csToCalibrate)
                return CompensationHelper.CompensationHelperStatus.csToCalibrate;
            return CompensationHelper.CompensationHelperStatus.csCalibrate;
        }
    }
}
