/*
 * Status response typed SetNameResponse, adding no fields beyond StatusResponse.
 */
namespace Base.Messanging.Responses
{
    public class SetNameResponse : StatusResponse
    {
        public override MessageType MessageType => MessageType.SetNameResponse;
    }
}
