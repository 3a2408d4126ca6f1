/*
 * Message typed FetchResponse that adds no fields or serialization beyond MessageBase.
 */
namespace Base.Messanging.Responses
{
    public class FetchResponse : MessageBase
    {
        public override MessageType MessageType => MessageType.FetchResponse;


    }
}
