/*
 * Adds one accept flag after the base message fields. Reading and writing handle it in the same
 * order, so a written message reads back intact.
 */
using System.IO;
using System.Threading.Tasks;

namespace Base.Messanging.Messages
{
    public class AcceptContentDeliveryMessage : MessageBase
    {
        public bool Accept { get; set; }

        public override MessageType MessageType => MessageType.AcceptContentDeliveryMessage;

        protected override async ValueTask ReadMessageInternal(Stream t)
        {
            await base.ReadMessageInternal(t);
            // The flag follows the base fields, matching WriteMessage; reading it first would
            // misalign the stream.
            Accept = await ReadBool(t);
        }

        public override async ValueTask WriteMessage(Stream t)
        {
            await base.WriteMessage(t);
            await WriteBool(t, Accept);
        }
    }
}
