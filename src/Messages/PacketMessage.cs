/*
 * Adds a raw byte payload after the session message fields.
 */
using System.IO;

namespace Base.Messanging.Messages;

public class PacketMessage : SessionMessage {
    public override MessageType MessageType => MessageType.Packet;
    public byte[]? Packet { get; set; }

    protected override async ValueTask ReadMessageInternal(Stream t) {
        await base.ReadMessageInternal(t);

        Packet = await ReadBytes(t);
    }

    public override async ValueTask WriteMessage(Stream t) {
        await base.WriteMessage(t);
        // A null payload is written as an empty byte array.
        await WriteBytes(t, Packet??[]);
    }
}
