/*
 * Callback signatures for reporting status text, setting up and advancing a progress bar, thread
 * completion with a message and code, transfer completion, and a parameterless request.
 */
using SDT270SerialCommunication.SDT270SerialCom.Model;
using System.Windows.Forms;

namespace SDT270SerialCommunication.SDT270SerialCom
{
    public delegate void DelegateNeedReturnCommand();

    public delegate void DelegateSetupProgressBar(int min, int max, int value);

    public delegate void DelegateThreadFinished(string msg, int code);

    public delegate void DelegateTransferCompleted(string msg);

    public delegate void DelegateUpdateProgressBar(int value);

    public delegate void DelegateUpdateStatus(string msg);
}
