/*
 * Message typed PongResponse with no fields beyond those MessageBase handles.
 */
namespace Base.Messanging.Responses
{
    public class PongResponse : MessageBase
    {
        public override MessageType MessageType => MessageType.PongResponse;
    }
}
