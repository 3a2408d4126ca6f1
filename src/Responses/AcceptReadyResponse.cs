/*
 * Status response that adds nothing but its own AcceptReadyResponse message type.
 */
namespace Base.Messanging.Responses
{
    public class AcceptReadyResponse : StatusResponse
    {
        public override MessageType MessageType => MessageType.AcceptReadyResponse;
    }
}
