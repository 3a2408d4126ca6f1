/*
 * Abstract base for replies that carry a success flag and a text message after the MessageBase
 * fields. Subclasses call base first and then append their own fields.
 */
using Base.Messanging.Messages;
using System.IO;
using System.Threading.Tasks;

namespace Base.Messanging.Responses
{
    public abstract class StatusResponse : MessageBase
    {
        public bool Status { get; set; }
        public string StatusMessage { get; set; }

        protected override async ValueTask ReadMessageInternal(Stream t)
        {
            await base.ReadMessageInternal(t);

            Status = await ReadBool(t);
            StatusMessage = await ReadString(t);
        }

        public override async ValueTask WriteMessage(Stream t)
        {
            await base.WriteMessage(t);

            await WriteBool(t, Status);
            // A null message is written as "", so reading it back gives an empty string, not null.
            await WriteString(t, StatusMessage ?? "");
        }
    }
}
