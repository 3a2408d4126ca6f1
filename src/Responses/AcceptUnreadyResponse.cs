/*
 * Status response that adds nothing but its own AcceptUnreadyResponse message type.
 */
namespace Base.Messanging.Responses
{
    public class AcceptUnreadyResponse : StatusResponse
    {
        public override MessageType MessageType => MessageType.AcceptUnreadyResponse;
    }
}
