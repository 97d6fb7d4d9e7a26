/*
 * Packs two ids and two timestamps into one Base64 key and reads them back. Key writes Id,
 * SecondId, then each timestamp as an int length followed by its bytes; Create reads the same
 * fields in the same order, so the two methods must change together.
 */
using System;
using System.IO;
using System.Linq;

namespace RENTELIO.Types.Base
{
    /// <summary>
    /// Representerar ett objekt med id och timestamp. Används i de webapi-help som kräver två nycklar för att identifiera ett objekt.
    /// </summary>
    [Serializable]
    public class KeyStores
    {
        /// <summary>
        /// Id för objekt
        /// </summary>
        public int Id { get; private set; }
        public int SecondId { get; private set; }
        /// <summary>
        /// Timestamp för objekt
        /// </summary>
        public byte[] Timestamp { get; private set; }
        public byte[] SecondTimestamp { get; private set; }

        public static KeyStores Create(string key)
        {
            var returnValue = new KeyStores();
            // Invalid Base64 throws FormatException before any field is read.
            var binaryReader = new BinaryReader(new MemoryStream(Convert.FromBase64String(key)));
            returnValue.Id = binaryReader.ReadInt32();
            returnValue.SecondId = binaryReader.ReadInt32();
            
            // Length prefixes let two timestamps of any size share one buffer; ReadBytes returns
            // fewer bytes if the data ends early.
            var nrBytes = binaryReader.ReadInt32();
            var res = binaryReader.ReadBytes(nrBytes);
            returnValue.Timestamp = res;
            nrBytes = binaryReader.ReadInt32();
            res = binaryReader.ReadBytes(nrBytes);
            returnValue.SecondTimestamp = res;

            return returnValue;
        }
        public static string Key(int idOne, byte[] timstampOne, int idTwo,  byte[] timestampTwo)
        {
            var keyStore = new KeyStores { Id = idOne, SecondId = idTwo, Timestamp = timstampOne, SecondTimestamp = timestampTwo };
            MemoryStream memoryStream = new MemoryStream();
            BinaryWriter binaryWriter = new BinaryWriter(memoryStream);
            binaryWriter.Write(keyStore.Id);
            binaryWriter.Write(keyStore.SecondId);

            // Both timestamps must be non-null, as ToArray throws on null. Example: two 8-byte
            // timestamps give 4+4+4+8+4+8 = 32 bytes, which is 44 Base64 characters.
            var bytesTimestamp = keyStore.Timestamp.ToArray();
            binaryWriter.Write(bytesTimestamp.Length);
            binaryWriter.Write(bytesTimestamp, 0, bytesTimestamp.Length);

            var bytesSecondTimestamp = keyStore.SecondTimestamp.ToArray();
            binaryWriter.Write(bytesSecondTimestamp.Length);
            binaryWriter.Write(bytesSecondTimestamp, 0, bytesSecondTimestamp.Length);

            binaryWriter.Flush();
            // Length is captured before Close, and only that many bytes of the possibly larger
            // buffer are encoded.
            var length = (int)memoryStream.Length;
            memoryStream.Close();

            var kkk = Convert.ToBase64String(memoryStream.GetBuffer(), 0, length);
            return kkk;
        }
    }
}
