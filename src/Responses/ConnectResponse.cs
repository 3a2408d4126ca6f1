/*
 * Extends the session response with a remote endpoint. The address goes out as its raw byte array
 * and the port as an int, both after the base fields and in the same order on read and write.
 */
using System;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace Base.Messanging.Responses
{
    public class ConnectResponse : SessionResponse
    {
        public override MessageType MessageType => MessageType.ConnectResponse;
        public IPAddress RemoteIp { get; set; }
        public int RemotePort { get; set; }

        protected override async ValueTask ReadMessageInternal(Stream t)
        {
            await base.ReadMessageInternal(t);

            var address = await ReadBytes(t);
            // An empty or null array leaves RemoteIp unchanged, which pairs with WriteMessage
            // sending an empty array for a null address.
            if (address != null && address.Length > 0)
            {
                RemoteIp = new IPAddress(address);
            }

            RemotePort = await ReadInt(t);
        }

        public override async ValueTask WriteMessage(Stream t)
        {
            await base.WriteMessage(t);

            // An IPv4 address gives 4 bytes and IPv6 gives 16, the lengths the IPAddress
            // constructor accepts when reading.
            await WriteBytes(t, RemoteIp != null ? RemoteIp.GetAddressBytes() : new byte[0]);
            await WriteInt(t, RemotePort);
        }
    }
}
