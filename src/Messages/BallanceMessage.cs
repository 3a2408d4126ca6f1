/*
 * Adds no fields of its own; only sets MessageType to BallanceMessage.
 */
namespace Base.Messanging.Messages
{
    public class BallanceMessage : MessageBase
    {
        public override MessageType MessageType => MessageType.BallanceMessage;
    }
}
