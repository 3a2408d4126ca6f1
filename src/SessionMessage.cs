using System;
using System.IO;
using System.Threading.Tasks;

namespace Base.Messanging
{
    /// <summary>
    /// Abstract base that adds a SessionId to each derived message.
    /// </summary>
    public abstract class SessionMessage : MessageBase
    {
        public int SessionId { get; set; }

        protected override async ValueTask ReadMessageInternal(Stream t)
        {
            await base.ReadMessageInternal(t);

            // Because subclasses call the base first, SessionId comes right after the MessageBase
            // fields and before any subclass fields.
            SessionId = await ReadInt(t);
        }

        public override async ValueTask WriteMessage(Stream t)
        {
            await base.WriteMessage(t);

            await WriteInt(t, SessionId);
        }
    }
}
