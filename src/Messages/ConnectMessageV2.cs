/*
 * Extends the connect message with an optional string map, appended after all connect fields as a
 * count then key/value string pairs.
 */
namespace Base.Messanging.Messages
{
    public class ConnectMessageV2 : ConnectMessage
    {
        public override MessageType MessageType => MessageType.ConnectMessageV2;

        public Dictionary<string, string>? Features { get; set; }
        protected override async ValueTask ReadMessageInternal(Stream t)
        {
            await base.ReadMessageInternal(t);
            var size = await ReadInt(t);

            // Always a new dictionary, so a count of 0 gives an empty map, not null; a repeated
            // key keeps its last value.
            Features = new Dictionary<string, string>();
            for (int i = 0; i < size; i++)
            {
                var key = await ReadString(t);
                var value = await ReadString(t);

                Features[key] = value;
            }
        }

        public override async ValueTask WriteMessage(Stream t)
        {
            await base.WriteMessage(t);
            // A null map is written as count 0 and so reads back as an empty dictionary.
            await WriteInt(t, Features?.Count ?? 0);
            if (Features != null)
            {
                foreach (var item in Features)
                {
                    await WriteString(t, item.Key);
                    await WriteString(t, item.Value);
                }
            }
        }
    }
}
