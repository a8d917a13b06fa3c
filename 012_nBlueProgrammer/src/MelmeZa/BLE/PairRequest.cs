/*
 * Pairing request handling, from RejectAll at 0 to AcceptAll at 2.
 */
namespace MelmeZa.BLE
{
    public enum PairRequest : int
    {
        RejectAll = 0,
        Prompt = 1,
        AcceptAll = 2
    }
}
