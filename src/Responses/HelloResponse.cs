/*
 * Status response typed HelloResponse, with no fields beyond StatusResponse.
 */
namespace Base.Messanging.Responses
{
    public class HelloResponse : StatusResponse
    {
        public override MessageType MessageType => MessageType.HelloResponse;
    }
}
