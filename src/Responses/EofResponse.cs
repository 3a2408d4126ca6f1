/*
 * Session response typed EofResponse; it adds no fields beyond SessionResponse.
 */
namespace Base.Messanging.Responses
{
    public class EofResponse : SessionResponse
    {
        public override MessageType MessageType => MessageType.EofResponse;
    }
}
