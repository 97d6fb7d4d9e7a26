/*
 * Gzip-compresses byte arrays and strings and restores them with MemoryStream and GZipStream. The
 * string overloads encode first (UTF-8 by default) and then call the byte compressor.
 * DecompressAsString decompresses and then decodes, so both sides must use the same encoding. Null
 * input gives null. Empty input gives an empty result rather than a gzip header, so an empty array
 * round-trips as empty.
 */
using System;
using System.IO;
using System.IO.Compression;
using System.Text;

namespace RENTELIO.Base.Extensions
{
    public static class CompressExtension
    {
        public static byte[] Compress(this byte[] arr)
        {
            if (arr == null)
            {
                return null;
            }

            if (arr.Length == 0)
            {
                return new byte[0];
            }

            var ms = new MemoryStream();
            var z = new GZipStream(ms, CompressionMode.Compress);
            z.Write(arr, 0, arr.Length);
            // Closing the gzip stream writes its last block and trailer; calling ToArray before
            // this would return incomplete data. ToArray still works on the closed MemoryStream.
            z.Close();
            return ms.ToArray();
        }

        public static byte[] DeCompress(this byte[] arr)
        {
            if (arr == null)
            {
                return null;
            }

            if (arr.Length == 0)
            {
                return new byte[0];
            }

            var z = new GZipStream(new MemoryStream(arr), CompressionMode.Decompress);
            var outputStream = new MemoryStream();
            z.CopyTo(outputStream);
            outputStream.Close();
            return outputStream.ToArray();
        }

        public static byte[] Compress(this string s, Encoding encoding)
        {
            if (s == null)
            {
                return null;
            }

            var arr = encoding.GetBytes(s);
            if (arr.Length == 0)
            {
                return new byte[0];
            }

            return Compress(arr);
        }

        public static byte[] Compress(this string s)
        {
            return Compress(s, Encoding.UTF8);
        }

        public static string DecompressAsString(this byte[] arr, Encoding encoding)
        {
            if (arr == null)
            {
                return null;
            }

            if (arr.Length == 0)
            {
                return string.Empty;
            }

            return encoding.GetString(DeCompress(arr));
        }

        public static string DecompressAsString(this byte[] arr)
        {
            return DecompressAsString(arr, Encoding.UTF8);
        }
    }
}
