/*
 * Extends the status reply with three 64-bit counters placed after the status fields. Both read
 * and write call the base first and then handle the counters in one fixed order: inbound,
 * outgoing, requests.
 */
using Base.Messanging.Messages;
using System.Threading.Tasks;
using System.IO;

namespace Base.Messanging.Responses
{
    public class StatResponse : StatusResponse
    {
        public override MessageType MessageType => MessageType.StatResponse;

        public long InboundTraffic { get; set; }
        public long OutgoingTraffic { get; set; }
        public long RequestsCount { get; set; }

        protected override async ValueTask ReadMessageInternal(Stream t)
        {
            await base.ReadMessageInternal(t);

            // This order must match WriteMessage exactly, or values land in the wrong counters.
            InboundTraffic = await ReadLong(t);
            OutgoingTraffic = await ReadLong(t);
            RequestsCount = await ReadLong(t);
        }

        public override async ValueTask WriteMessage(Stream t)
        {
            await base.WriteMessage(t);

            await WriteLong(t, InboundTraffic);
            await WriteLong(t, OutgoingTraffic);
            await WriteLong(t, RequestsCount);
        }
    }
}
