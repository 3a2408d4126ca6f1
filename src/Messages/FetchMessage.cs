/*
 * Adds no fields of its own; only sets MessageType to Fetch.
 */
namespace Base.Messanging.Messages
{
    public class FetchMessage : MessageBase
    {
        public override MessageType MessageType => MessageType.Fetch;
    }
}
