/*
 * Has no payload of its own; only its MessageType identifies it.
 */
namespace Base.Messanging.Messages
{
    public class AcceptReadyMessage : MessageBase
    {
        public override MessageType MessageType => MessageType.AcceptReady;
    }
}
