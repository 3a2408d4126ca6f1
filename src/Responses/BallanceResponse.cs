/*
 * Extends the status response with two doubles, Ballance and EarnLast30Days. They are written
 * after the base fields and read back in the same order.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Base.Messanging.Responses
{
    public class BallanceResponse : StatusResponse
    {
        public override MessageType MessageType => MessageType.BallanceResponse;
        public double Ballance { get; set; }
        public double EarnLast30Days { get; set; }

        protected override async ValueTask ReadMessageInternal(Stream t)
        {
            await base.ReadMessageInternal(t);

            // Read order must match WriteMessage; swapping these two lines would silently exchange
            // the values.
            Ballance = await ReadDouble(t);
            EarnLast30Days = await ReadDouble(t);
        }

        public override async ValueTask WriteMessage(Stream t)
        {
            await base.WriteMessage(t);

            await WriteDouble(t, Ballance);
            await WriteDouble(t, EarnLast30Days);
        }
    }
}
