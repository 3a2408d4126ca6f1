using System.Buffers.Binary;
using System.IO;
using System.Text;
using System.Threading.Tasks;

namespace Base.Serialization
{
    /// <summary>
    /// The wire form of a string: its UTF-8 byte length as a little-endian int, then the bytes.
    /// </summary>
    public static class StreamExtensions
    {
        public static async ValueTask<string> ReadString(this Stream t)
        {
            var length = new byte[4];
            await t.ReadExactlyAsync(length);
            var bytes = new byte[BinaryPrimitives.ReadInt32LittleEndian(length)];
            await t.ReadExactlyAsync(bytes);
            return Encoding.UTF8.GetString(bytes);
        }

        public static async ValueTask WriteString(this Stream t, string value)
        {
            var bytes = Encoding.UTF8.GetBytes(value);
            var length = new byte[4];
            BinaryPrimitives.WriteInt32LittleEndian(length, bytes.Length);
            await t.WriteAsync(length);
            await t.WriteAsync(bytes);
        }
    }
}
