/*
 * Abstract status response that appends a session id, inherited by the session-bound responses.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Base.Messanging.Responses
{
    public abstract class SessionResponse : StatusResponse
    {
        public int SessionId { get; set; }
        protected override async ValueTask ReadMessageInternal(Stream stream)
        {
            await base.ReadMessageInternal(stream);
            // Read after the base fields to mirror WriteMessage, which writes SessionId last.
            SessionId = await ReadInt(stream);
        }
        public override async ValueTask WriteMessage(Stream stream)
        {
            await base.WriteMessage(stream);
            await WriteInt(stream, SessionId);
        }
    }
}
