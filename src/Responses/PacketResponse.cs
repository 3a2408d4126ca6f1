/*
 * Session response typed PacketResponse; all of its serialization comes from SessionResponse.
 */
namespace Base.Messanging.Responses
{
    public class PacketResponse : SessionResponse
    {
        public override MessageType MessageType => MessageType.PacketResponse;
    }
}
