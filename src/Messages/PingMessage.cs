/*
 * A ping message carries nothing beyond the base message fields.
 */
namespace Base.Messanging.Messages {
    public class PingMessage : MessageBase {
        public override MessageType MessageType => MessageType.PingMessage;
    }
}
