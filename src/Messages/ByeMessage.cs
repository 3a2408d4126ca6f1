/*
 * Adds no fields of its own; only sets MessageType to Bye.
 */
namespace Base.Messanging.Messages
{
    public class ByeMessage : MessageBase
    {
        public override MessageType MessageType => MessageType.Bye;
    }
}
