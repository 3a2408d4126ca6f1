/*
 * Status response that also carries billing hours and minutes, read and written after the fields
 * handled by StatusResponse.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Base.Messanging.Responses
{
    public class ContentDeliveryStatResponse : StatusResponse
    {
        public override MessageType MessageType => MessageType.ContentDeliveryStatResponse;
        public int BillingHours { get; set; }
        public int BillingMinutes { get; set; }
        protected override async ValueTask ReadMessageInternal(Stream stream)
        {
            await base.ReadMessageInternal(stream);
            // Fields are read in the same order WriteMessage writes them: base fields first, then
            // hours, then minutes. Changing only one side's order breaks round trips.
            BillingHours = await ReadInt(stream);
            BillingMinutes = await ReadInt(stream);
        }
        public override async ValueTask WriteMessage(Stream stream)
        {
            await base.WriteMessage(stream);
            await WriteInt(stream, BillingHours);
            await WriteInt(stream, BillingMinutes);
        }
    }
}
