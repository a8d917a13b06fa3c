/*
 * Pairing states numbered 0 to 6; None is zero and so the default.
 */
namespace MelmeZa.BLE
{
    public enum PairState : int
    {
        None = 0,
        Unauthenticated = 1,
        Authenticated = 2,
        Pairing = 3,
        PairingPKDis = 4,
        PairingPKReq = 5,
        Failed = 6
    }
}
