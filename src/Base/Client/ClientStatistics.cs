/*
 * Three settable 64-bit counters for inbound traffic, outgoing traffic and request count.
 */
namespace Base.Client
{
    public class ClientStatistics
    {
        public long InboundTraffic { get; set; }
        public long OutgoingTraffic { get; set; }
        public long RequestsCount { get; set; }
    }
}
