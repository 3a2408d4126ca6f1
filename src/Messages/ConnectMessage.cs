/*
 * Session message naming a target host and port, sent after the base session fields.
 */
namespace Base.Messanging.Messages
{
    public class ConnectMessage : SessionMessage
    {
        public override MessageType MessageType => MessageType.Connect;

        public string Hostname { get; set; }

        public int Port { get; set; }
        protected override async ValueTask ReadMessageInternal(Stream t)
        {
            await base.ReadMessageInternal(t);
            Hostname = await ReadString(t);
            Port = await ReadInt(t);
        }

        public override async ValueTask WriteMessage(Stream t)
        {
            // Order must mirror ReadMessageInternal (base fields, Hostname string, Port int), or
            // the reader misparses the stream.
            await base.WriteMessage(t);
            await WriteString(t, Hostname);
            await WriteInt(t, Port);
        }
    }
}
