/*
 * Writes a client hello, a server reply, a connect, its reply and a data packet into one in-memory
 * stream with WriteMessage, then rewinds and reads them back one at a time with ReadMessage,
 * printing each message's type and fields.
 */
using System.Net;
using Base.Messanging;
using Base.Messanging.Messages;
using Base.Messanging.Responses;

// A client's messages and the server's replies, written into one stream and read back in turn.
var t = new MemoryStream();
await new HelloMessage { DeviceType = DeviceType.Linux, Version = new Version(1, 2), Token = "token", Flags = ["beta/2"] }.WriteMessage(t);
await new HelloResponse { Status = true, StatusMessage = "welcome" }.WriteMessage(t);
await new ConnectMessageV2 { SessionId = 1, Hostname = "localhost", Port = 8080, Features = new() { ["compression"] = "on" } }.WriteMessage(t);
await new ConnectResponse { Status = true, SessionId = 1, RemoteIp = IPAddress.Loopback, RemotePort = 8080 }.WriteMessage(t);
await new PacketMessage { SessionId = 1, Packet = [1, 2, 3] }.WriteMessage(t);
Console.WriteLine($"Wrote {t.Length} bytes");

// Writing leaves Position at the end of the stream; without this rewind the loop below would not
// run at all.
t.Position = 0;
// Each ReadMessage call consumes one message's tag and fields, so the loop ends after the fifth
// message.
while (t.Position < t.Length)
{
    var message = await MessageBase.ReadMessage(t);
    var fields = message switch
    {
        HelloMessage m => $"{m.DeviceType} {m.Version} {m.Token} flags: {string.Join(", ", m.Flags!)}",
        ConnectMessageV2 m => $"session {m.SessionId} {m.Hostname}:{m.Port} features: {string.Join(", ", m.Features!)}",
        PacketMessage m => $"session {m.SessionId} packet: {Convert.ToHexString(m.Packet!)}",
        ConnectResponse m => $"status {m.Status} session {m.SessionId} remote {m.RemoteIp}:{m.RemotePort}",
        StatusResponse m => $"status {m.Status} {m.StatusMessage}",
        _ => "",
    };
    Console.WriteLine($"{message.MessageType}: {fields}");
}
