/*
 * Adds no fields of its own; only sets MessageType to ContentDeliveryStatMessage.
 */
namespace Base.Messanging.Messages
{
    public class ContentDeliveryStatMessage : MessageBase
    {
        public override MessageType MessageType => MessageType.ContentDeliveryStatMessage;
    }
}
