/*
 * Response carrying a single name string, serialized after the fields MessageBase handles.
 */
using System;
using System.IO;
using System.Threading.Tasks;

namespace Base.Messanging.Responses
{
    public class GetNameResponse : MessageBase
    {
        public override MessageType MessageType => MessageType.GetNameResponse;
        public string Name { get; set; }
        protected override async ValueTask ReadMessageInternal(Stream stream)
        {
            await base.ReadMessageInternal(stream);
            Name = await ReadString(stream);
        }
        public override async ValueTask WriteMessage(Stream stream)
        {
            await base.WriteMessage(stream);
            // A null Name is sent as an empty string, so WriteString is never passed null.
            await WriteString(stream, Name ?? string.Empty);
        }
    }
}
