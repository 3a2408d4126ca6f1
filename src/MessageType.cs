/*
 * Fixes the tag byte that each message class writes first and that ReadMessage switches on.
 * Renumbering a member changes the bytes on the wire, and each member needs both a class and a
 * ReadMessage arm.
 */
namespace Base.Messanging
{
    /// <summary>
    /// The one-byte tag that starts every message on the wire: client to server below 100,
    /// server to client from 101.
    /// </summary>
    public enum MessageType : byte
    {
        Hello = 1,
        Bye = 2,
        Fetch = 3,
        Packet = 4,
        AcceptReady = 5,
        AcceptUnready = 6,
        Connect = 7,
        Eof = 8,
        StatMessage = 9,
        BallanceMessage = 10,
        /// <summary>
        /// No member takes the value 11, so ReadMessage rejects that byte with
        /// InvalidDataException.
        /// </summary>
        PingMessage = 12,
        LogMessage = 13,
        SetNameMessage = 14,
        GetNameMessage = 15,
        UdpBind = 16,
        AcceptContentDeliveryMessage = 17,
        ContentDeliveryStatMessage = 18,
        ConnectMessageV2 = 19,
        AckMessage = 20,

        HelloResponse = 101,
        ByeResponse = 102,
        FetchResponse = 103,
        PacketResponse = 104,
        AcceptReadyResponse = 105,
        AcceptUnreadyResponse = 106,
        ConnectResponse = 107,
        EofResponse = 108,
        StatResponse = 109,
        BallanceResponse = 110,
        PongResponse = 111,
        SetNameResponse = 112,
        GetNameResponse = 113,
        AcceptContentDeliveryResponse = 114,
        ContentDeliveryStatResponse = 115,
    }
}
