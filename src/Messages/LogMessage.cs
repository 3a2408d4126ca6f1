/*
 * Serializes a log entry after the base message fields: the severity narrowed to one byte but
 * written through the int writer, then the message text, which reading takes back in the same
 * order.
 */
using System.IO;

namespace Base.Messanging.Messages {
    public class LogMessage : MessageBase {
        public override MessageType MessageType => MessageType.LogMessage;

        public LogSeverityLevel LogSeverityLevel { get; set; }
        public string Message { get; set; }

        protected override async ValueTask ReadMessageInternal(Stream t) {
            await base.ReadMessageInternal(t);

            // This read order must match the write order in WriteMessage.
            LogSeverityLevel = (LogSeverityLevel)(byte)await ReadInt(t);
            Message = await ReadString(t);
        }

        public override async ValueTask WriteMessage(Stream t) {
            await base.WriteMessage(t);

            await WriteInt(t, (byte)LogSeverityLevel);
            await WriteString(t, Message);
        }
    }
}
