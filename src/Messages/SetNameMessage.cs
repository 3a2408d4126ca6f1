/*
 * Carries a name between client and server: the base message fields go on the stream first, then
 * the name as one string, and reading takes them back in the same order.
 */
using Base.Serialization;
using System.IO;
using System.Threading.Tasks;

namespace Base.Messanging.Messages
{
    /// <summary>
    /// Client message about change the authorize name
    /// </summary>
    public class SetNameMessage : MessageBase
    {
        public override MessageType MessageType => MessageType.SetNameMessage;

        public string? Name { get; set; }

        protected async override ValueTask ReadMessageInternal(Stream t)
        {
            // Base fields must be consumed first so the stream is positioned at the name.
            await base.ReadMessageInternal(t);

            Name = await t.ReadString();
        }

        public async override ValueTask WriteMessage(Stream t)
        {
            await base.WriteMessage(t);

            // A null name is sent as an empty string, so it reads back as empty, not null.
            await t.WriteString(Name ?? string.Empty);
        }
    }
}
