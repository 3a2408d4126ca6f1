/*
 * Checks the message format by round trip. WriteAndReadBack writes messages into one memory
 * stream, rewinds it and reads until the end, so each test compares what came back with what went
 * in. One test builds every concrete message class by reflection to prove that each tag returns
 * its own class and that every MessageType member has a class. The others check field values,
 * default values, the exact byte layout, and the exceptions for an unknown tag and for a stream
 * that ends early.
 */
using System.Net;
using Base.Messanging;
using Base.Messanging.Messages;
using Base.Messanging.Responses;
using Xunit;

namespace Base.Tests
{
    public class MessageTests
    {
        static async Task<List<MessageBase>> WriteAndReadBack(params MessageBase[] messages)
        {
            var t = new MemoryStream();
            foreach (var message in messages)
                await message.WriteMessage(t);
            // Reading must start at the first written byte; the loop then relies on each read
            // consuming exactly one message.
            t.Position = 0;
            var read = new List<MessageBase>();
            while (t.Position < t.Length)
                read.Add(await MessageBase.ReadMessage(t));
            return read;
        }

        [Fact]
        public async Task EveryMessageTypeReadsBackAsItsOwnClass()
        {
            // Every non-abstract subclass in the message assembly is built with its parameterless
            // constructor, so a new message class is picked up here without editing the test.
            var messages = typeof(MessageBase).Assembly.GetTypes()
                .Where(type => type.IsSubclassOf(typeof(MessageBase)) && !type.IsAbstract)
                .Select(type => (MessageBase)Activator.CreateInstance(type)!)
                .ToArray();
            foreach (var message in messages)
            {
                // Only string and Version properties get values; every other property stays at its
                // default.
                foreach (var property in message.GetType().GetProperties())
                {
                    if (property.PropertyType == typeof(string))
                        property.SetValue(message, "x");
                    if (property.PropertyType == typeof(Version))
                        property.SetValue(message, new Version(1, 0));
                }
            }

            var read = await WriteAndReadBack(messages);

            // Same types in the same order means each tag read back names the class that wrote it,
            // and ReadMessage has an arm for each class.
            Assert.Equal(messages.Select(m => m.GetType()), read.Select(m => m.GetType()));
            // Both lists are sorted before they are compared, so each MessageType member must be
            // reported by exactly one class, with none left out and none shared.
            Assert.Equal(Enum.GetValues<MessageType>().Order(), messages.Select(m => m.MessageType).Order());
        }

        [Fact]
        public async Task MessageFieldsReadBackInOrder()
        {
            var read = await WriteAndReadBack(
                new HelloMessage { DeviceType = DeviceType.Android, Version = new Version(1, 2, 3), Token = "tok", Flags = ["a/b", "c d"] },
                new ConnectMessageV2 { SessionId = 5, Hostname = "host", Port = 443, Features = new() { ["k"] = "v", ["x"] = "" } },
                new PacketMessage { SessionId = 6, Packet = [1, 2, 3] },
                new PacketMessage { SessionId = 7 },
                new LogMessage { LogSeverityLevel = LogSeverityLevel.Error, Message = "ошибка" },
                new SetNameMessage { Name = "name" },
                new SetNameMessage(),
                new AckMessage { SessionId = 8, AckBytes = long.MaxValue },
                new AcceptContentDeliveryMessage { Accept = true });

            var hello = Assert.IsType<HelloMessage>(read[0]);
            Assert.Equal((DeviceType.Android, new Version(1, 2, 3), "tok"), (hello.DeviceType, hello.Version, hello.Token));
            Assert.Equal(["a/b", "c d"], hello.Flags!);
            var connect = Assert.IsType<ConnectMessageV2>(read[1]);
            Assert.Equal((5, "host", 443), (connect.SessionId, connect.Hostname, connect.Port));
            Assert.Equal(new Dictionary<string, string> { ["k"] = "v", ["x"] = "" }, connect.Features);
            var packet = Assert.IsType<PacketMessage>(read[2]);
            Assert.Equal(6, packet.SessionId);
            Assert.Equal(new byte[] { 1, 2, 3 }, packet.Packet);
            // A PacketMessage written with no Packet is expected to read back an empty array, not
            // null.
            Assert.Empty(((PacketMessage)read[3]).Packet!);
            var log = Assert.IsType<LogMessage>(read[4]);
            Assert.Equal((LogSeverityLevel.Error, "ошибка"), (log.LogSeverityLevel, log.Message));
            Assert.Equal("name", ((SetNameMessage)read[5]).Name);
            // Likewise, a SetNameMessage with no Name reads back as an empty string.
            Assert.Equal("", ((SetNameMessage)read[6]).Name);
            var ack = Assert.IsType<AckMessage>(read[7]);
            Assert.Equal((8, long.MaxValue), (ack.SessionId, ack.AckBytes));
            Assert.True(((AcceptContentDeliveryMessage)read[8]).Accept);
        }

        [Fact]
        public async Task ResponseFieldsReadBackInOrder()
        {
            var read = await WriteAndReadBack(
                new HelloResponse { Status = true, StatusMessage = "ok" },
                new ByeResponse(),
                new ConnectResponse { Status = true, SessionId = 3, RemoteIp = IPAddress.Parse("127.0.0.1"), RemotePort = 8080 },
                new ConnectResponse { SessionId = 4, RemotePort = 9 },
                new StatResponse { InboundTraffic = 1, OutgoingTraffic = 2, RequestsCount = 3 },
                new BallanceResponse { Ballance = 12.5, EarnLast30Days = -0.25 },
                new ContentDeliveryStatResponse { BillingHours = 7, BillingMinutes = 59 },
                new GetNameResponse { Name = "me" });

            var hello = (HelloResponse)read[0];
            Assert.Equal((true, "ok"), (hello.Status, hello.StatusMessage));
            var bye = (ByeResponse)read[1];
            // A ByeResponse with nothing set reads back as false with an empty message.
            Assert.Equal((false, ""), (bye.Status, bye.StatusMessage));
            var connect = (ConnectResponse)read[2];
            Assert.Equal((true, 3, IPAddress.Parse("127.0.0.1"), 8080), (connect.Status, connect.SessionId, connect.RemoteIp, connect.RemotePort));
            var noAddress = (ConnectResponse)read[3];
            // A ConnectResponse with no RemoteIp is expected to read back null for it, while its
            // other fields stay intact.
            Assert.Equal((4, null, 9), (noAddress.SessionId, noAddress.RemoteIp, noAddress.RemotePort));
            var stat = (StatResponse)read[4];
            Assert.Equal((1L, 2L, 3L), (stat.InboundTraffic, stat.OutgoingTraffic, stat.RequestsCount));
            var ballance = (BallanceResponse)read[5];
            Assert.Equal((12.5, -0.25), (ballance.Ballance, ballance.EarnLast30Days));
            var delivery = (ContentDeliveryStatResponse)read[6];
            Assert.Equal((7, 59), (delivery.BillingHours, delivery.BillingMinutes));
            Assert.Equal("me", ((GetNameResponse)read[7]).Name);
        }

        [Fact]
        public async Task WireLayoutIsTagThenLittleEndianFields()
        {
            var t = new MemoryStream();
            await new ConnectMessage { SessionId = 2, Hostname = "hé", Port = 0x0100 }.WriteMessage(t);
            await new AcceptContentDeliveryResponse { Status = true, StatusMessage = "" }.WriteMessage(t);

            // Traced: 7 is the Connect tag, 2 0 0 0 the session id, and 3 0 0 0 the UTF-8 length
            // of "hé" ('h' plus the two bytes of é). Then 0 1 0 0 is the port 0x0100 as a
            // four-byte little-endian int. After that, 114 is the AcceptContentDeliveryResponse
            // tag, 1 its true status, and 0 0 0 0 the length of its empty message.
            Assert.Equal(new byte[] { 7, 2, 0, 0, 0, 3, 0, 0, 0, (byte)'h', 0xC3, 0xA9, 0, 1, 0, 0, 114, 1, 0, 0, 0, 0 }, t.ToArray());
        }

        [Fact]
        public async Task UnknownTagAndCutOffStreamFail()
        {
            // 11 has no MessageType member, so the default arm throws.
            await Assert.ThrowsAsync<InvalidDataException>(async () => await MessageBase.ReadMessage(new MemoryStream([11])));

            var t = new MemoryStream();
            await new StatResponse { StatusMessage = "long enough" }.WriteMessage(t);
            // Dropping the last three bytes leaves the message incomplete, so reading its fields
            // runs out and ReadExactlyAsync throws EndOfStreamException.
            var cut = new MemoryStream(t.ToArray()[..^3]);
            await Assert.ThrowsAsync<EndOfStreamException>(async () => await MessageBase.ReadMessage(cut));
            // An empty stream fails already on the tag byte.
            await Assert.ThrowsAsync<EndOfStreamException>(async () => await MessageBase.ReadMessage(new MemoryStream()));
        }
    }
}
