/*
 * Status response that adds nothing but its own ByeResponse message type.
 */
namespace Base.Messanging.Responses
{
    public class ByeResponse : StatusResponse
    {
        public override MessageType MessageType => MessageType.ByeResponse;
    }
}
