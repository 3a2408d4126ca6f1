/*
 * Inherits every field and its serialization from ConnectMessage, reporting only UdpBind as its
 * type.
 */
namespace Base.Messanging.Messages
{
    public class UdpBindMessage : ConnectMessage
    {
        public override MessageType MessageType => MessageType.UdpBind;
    }
}
