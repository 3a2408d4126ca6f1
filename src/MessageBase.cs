/*
 * Turns messages into bytes and back. A message is written as its one-byte type tag followed by
 * whatever fields a subclass appends. ReadMessage reads the tag, builds the matching class, then
 * lets that instance read the rest. A subclass with fields overrides ReadMessageInternal and
 * WriteMessage, and must read its fields in the same order and widths it writes them. The
 * protected helpers fix those widths: bools as one byte, ints as four, longs and doubles as eight,
 * all little-endian, and byte arrays and strings as a four-byte length followed by the bytes.
 */
using Base.Messanging.Messages;
using Base.Messanging.Responses;
using Base.Serialization;
using System.Buffers.Binary;
using System.IO;
using System.Threading.Tasks;

namespace Base.Messanging
{
    /// <summary>
    /// Base of every message and response. On the wire a message is its type tag, one byte,
    /// followed by the fields each class adds; every number is little-endian.
    /// </summary>
    public abstract class MessageBase
    {
        /// <summary>
        /// The tag that WriteMessage puts first; each concrete class returns one value, and the
        /// switch in ReadMessage maps that value back to the class.
        /// </summary>
        public abstract MessageType MessageType { get; }

        /// <summary>
        /// Reads the next message from the stream and returns it as the class its tag names.
        /// </summary>
        public static async ValueTask<MessageBase> ReadMessage(Stream t)
        {
            // Casting any byte to MessageType succeeds, so a byte with no member, such as 11,
            // reaches the default arm and throws InvalidDataException; an empty stream throws
            // EndOfStreamException here instead.
            var tag = (MessageType)(await Read(t, 1))[0];
            // A new MessageType member needs an arm here as well, or messages with that tag fail
            // to read.
            MessageBase message = tag switch
            {
                MessageType.Hello => new HelloMessage(),
                MessageType.Bye => new ByeMessage(),
                MessageType.Fetch => new FetchMessage(),
                MessageType.Packet => new PacketMessage(),
                MessageType.AcceptReady => new AcceptReadyMessage(),
                MessageType.AcceptUnready => new AcceptUnreadyMessage(),
                MessageType.Connect => new ConnectMessage(),
                MessageType.Eof => new EofMessage(),
                MessageType.StatMessage => new StatMessage(),
                MessageType.BallanceMessage => new BallanceMessage(),
                MessageType.PingMessage => new PingMessage(),
                MessageType.LogMessage => new LogMessage(),
                MessageType.SetNameMessage => new SetNameMessage(),
                MessageType.GetNameMessage => new GetNameMessage(),
                MessageType.UdpBind => new UdpBindMessage(),
                MessageType.AcceptContentDeliveryMessage => new AcceptContentDeliveryMessage(),
                MessageType.ContentDeliveryStatMessage => new ContentDeliveryStatMessage(),
                MessageType.ConnectMessageV2 => new ConnectMessageV2(),
                MessageType.AckMessage => new AckMessage(),
                MessageType.HelloResponse => new HelloResponse(),
                MessageType.ByeResponse => new ByeResponse(),
                MessageType.FetchResponse => new FetchResponse(),
                MessageType.PacketResponse => new PacketResponse(),
                MessageType.AcceptReadyResponse => new AcceptReadyResponse(),
                MessageType.AcceptUnreadyResponse => new AcceptUnreadyResponse(),
                MessageType.ConnectResponse => new ConnectResponse(),
                MessageType.EofResponse => new EofResponse(),
                MessageType.StatResponse => new StatResponse(),
                MessageType.BallanceResponse => new BallanceResponse(),
                MessageType.PongResponse => new PongResponse(),
                MessageType.SetNameResponse => new SetNameResponse(),
                MessageType.GetNameResponse => new GetNameResponse(),
                MessageType.AcceptContentDeliveryResponse => new AcceptContentDeliveryResponse(),
                MessageType.ContentDeliveryStatResponse => new ContentDeliveryStatResponse(),
                _ => throw new InvalidDataException($"Unknown message type {(byte)tag}"),
            };
            // The stream now sits just past the tag, which is where each class's own field reading
            // begins.
            await message.ReadMessageInternal(t);
            return message;
        }

        /// <summary>
        /// Reads the fields after the tag, which ReadMessage has already taken.
        /// </summary>
        protected virtual ValueTask ReadMessageInternal(Stream t)
        {
            // Classes whose messages consist of the tag alone keep this and read nothing.
            return ValueTask.CompletedTask;
        }

        public virtual async ValueTask WriteMessage(Stream t)
        {
            // Writes only the tag byte; any fields a subclass adds must follow it on the stream.
            await t.WriteAsync(new[] { (byte)MessageType });
        }

        /// <summary>
        /// ReadExactlyAsync fills the whole buffer or throws EndOfStreamException, so a short
        /// stream never yields a partial or zero-padded value.
        /// </summary>
        static async ValueTask<byte[]> Read(Stream t, int count)
        {
            var buffer = new byte[count];
            await t.ReadExactlyAsync(buffer);
            return buffer;
        }

        protected static async ValueTask<bool> ReadBool(Stream t)
        {
            // Any nonzero byte counts as true, while WriteBool only ever writes 1 or 0.
            return (await Read(t, 1))[0] != 0;
        }

        protected static async ValueTask<int> ReadInt(Stream t)
        {
            return BinaryPrimitives.ReadInt32LittleEndian(await Read(t, 4));
        }

        protected static async ValueTask<long> ReadLong(Stream t)
        {
            return BinaryPrimitives.ReadInt64LittleEndian(await Read(t, 8));
        }

        protected static async ValueTask<double> ReadDouble(Stream t)
        {
            return BinaryPrimitives.ReadDoubleLittleEndian(await Read(t, 8));
        }

        protected static async ValueTask<byte[]> ReadBytes(Stream t)
        {
            // The four-byte length comes first: 03 00 00 00 01 02 03 reads as the array 1, 2, 3,
            // and a length of 0 gives an empty array.
            return await Read(t, await ReadInt(t));
        }

        protected static ValueTask<string> ReadString(Stream t)
        {
            return t.ReadString();
        }

        protected static async ValueTask WriteBool(Stream t, bool value)
        {
            await t.WriteAsync(new[] { (byte)(value ? 1 : 0) });
        }

        protected static async ValueTask WriteInt(Stream t, int value)
        {
            var buffer = new byte[4];
            BinaryPrimitives.WriteInt32LittleEndian(buffer, value);
            await t.WriteAsync(buffer);
        }

        protected static async ValueTask WriteLong(Stream t, long value)
        {
            var buffer = new byte[8];
            BinaryPrimitives.WriteInt64LittleEndian(buffer, value);
            await t.WriteAsync(buffer);
        }

        protected static async ValueTask WriteDouble(Stream t, double value)
        {
            var buffer = new byte[8];
            BinaryPrimitives.WriteDoubleLittleEndian(buffer, value);
            await t.WriteAsync(buffer);
        }

        protected static async ValueTask WriteBytes(Stream t, byte[] value)
        {
            // The same length-then-bytes layout that ReadBytes expects.
            await WriteInt(t, value.Length);
            await t.WriteAsync(value);
        }

        protected static ValueTask WriteString(Stream t, string value)
        {
            return t.WriteString(value);
        }
    }
}
