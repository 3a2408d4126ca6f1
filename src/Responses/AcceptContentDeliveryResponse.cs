/*
 * Status response that adds nothing but its own AcceptContentDeliveryResponse message type.
 */
namespace Base.Messanging.Responses
{
    public class AcceptContentDeliveryResponse : StatusResponse
    {
        public override MessageType MessageType => MessageType.AcceptContentDeliveryResponse;
    }
}
