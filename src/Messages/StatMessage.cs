/*
 * Adds no fields to the base; only its StatMessage type sets it apart.
 */
namespace Base.Messanging.Messages
{
    public class StatMessage : MessageBase
    {
        public override MessageType MessageType => MessageType.StatMessage;
    }
}
