/*
 * Reads a stream from its current position to the end into memory and returns the bytes or their
 * Base64 text.
 */
using System.IO;

namespace DalroVo.Business
{
    public static class StreamExtension
    {
        public static string ConvertToBase64String(this Stream stream)
        {
            var bytes = ConvertToByteArray(stream);
            return System.Convert.ToBase64String(bytes);
        }

        public static byte[] ConvertToByteArray(this Stream stream)
        {
            byte[] bytes;

            using (MemoryStream memoryStream = new MemoryStream())
            {
                // A stream that is already at its end yields an empty array, and the source stream
                // is left open.
                stream.CopyTo(memoryStream);
                bytes = memoryStream.ToArray();
            }

            return bytes;
        }
    }
}
