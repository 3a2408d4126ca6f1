/*
 * Serializes a hello message after the base fields: a token, a device type narrowed to one byte
 * but sent through the int writer, then one string holding the version followed by URI-escaped
 * flags after slashes.
 */
using System.IO;
using System.Text;

namespace Base.Messanging.Messages;

public class HelloMessage : MessageBase {
    public override MessageType MessageType => MessageType.Hello;

    public DeviceType DeviceType { get; set; }
    public Version Version { get; set; }
    public string Token { get; set; }
    public List<string>? Flags { get; set; }

    protected override async ValueTask ReadMessageInternal(Stream t) {
        await base.ReadMessageInternal(t);

        Token = await ReadString(t);
        DeviceType = (DeviceType)(byte)await ReadInt(t);
        var version = await ReadString(t);
        // Empty segments are dropped and the first piece is the version; for example "1.2/a%2Fb"
        // gives Version 1.2 and one flag "a/b".
        var data = version.Split('/', StringSplitOptions.RemoveEmptyEntries);
        Version = Version.Parse(data[0]);
        // Flags that are read are appended to any existing list rather than replacing it.
        Flags ??= new List<string>();

        for(var i = 1; i < data.Length; i++)
            Flags.Add(Uri.UnescapeDataString(data[i]));
    }

    public override async ValueTask WriteMessage(Stream t) {
        await base.WriteMessage(t);

        await WriteString(t, Token);
        await WriteInt(t, (byte)DeviceType);
        var sb = new StringBuilder(Version.ToString());
        if((Flags?.Count ?? 0) > 0) {
            for(var i = 0; i < Flags.Count; i++) {
                sb.Append("/").Append(Uri.EscapeDataString(Flags[i]));
            }
        }

        await WriteString(t, sb.ToString());
    }
}
