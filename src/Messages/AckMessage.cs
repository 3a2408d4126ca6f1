/*
 * Carries a count of acknowledged bytes, placed after the session base fields when written and
 * read.
 */
namespace Base.Messanging.Messages
{
    public class AckMessage : SessionMessage
    {
        public override MessageType MessageType => MessageType.AckMessage;

        /// <summary>
        /// The total of bytes acknowledged by this operation
        /// </summary>
        public long AckBytes { get; set; }

        protected override async ValueTask ReadMessageInternal(Stream t)
        {
            await base.ReadMessageInternal(t);
            // Read after the base fields to match WriteMessage, which writes the base part before
            // AckBytes.
            AckBytes = await ReadLong(t);
        }

        public override async ValueTask WriteMessage(Stream t)
        {
            await base.WriteMessage(t);
            await WriteLong(t, AckBytes);
        }
    }
}
