/*
 * Packs an int id and a byte timestamp into one Base64 string and unpacks it again. Create(int,
 * byte[]) writes the id as 4 little-endian bytes followed by the raw timestamp bytes;
 * Create(string) reverses this, taking the first 4 bytes as the id and all remaining bytes as the
 * timestamp. GetId reads only the id.
 */
using System;
using System.IO;
using System.Linq;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Types.Base
{
    /// <summary>
    /// Representerar ett objekt med id och timestamp
    /// </summary>
    [System.Serializable]
    public class Key
    {
        /// <summary>
        /// Id för objekt
        /// </summary>
        public int Id { get; private set; }

        /// <summary>
        /// Timestamp för objekt
        /// </summary>
        public byte[] Timestamp { get; private set; }

        /// <summary>
        /// Nyckel i sträng-format. Används vid kommunikation med klient
        /// </summary>
        public string KeyString { get; private set; }

        public string KeyStringUrl => KeyString?.Base64ToValidUrlString();

        private Key(int id, byte[] timestamp)
        {
            this.Id = id;
            this.Timestamp = timestamp;

            // With no timestamp, Id is still set, but KeyString and KeyStringUrl stay null.
            if (timestamp == null)
            {
                return;
            }

            var vStream = new MemoryStream();
            var vBinaryWriter = new BinaryWriter(vStream);
            vBinaryWriter.Write(this.Id);
            // Example: id 1 with an 8-byte timestamp gives 12 bytes, which Base64 encodes as 16
            // characters.
            vBinaryWriter.Write(Timestamp.ToArray(), 0, this.Timestamp.Length);
            vBinaryWriter.Flush();

            // Length is read before Close because a closed MemoryStream throws on Length;
            // GetBuffer can include spare capacity, so only the first length bytes are encoded.
            var length = (int)vStream.Length;
            vBinaryWriter.Close();

            KeyString = Convert.ToBase64String(vStream.GetBuffer(), 0, length);

        }

        private Key(string key)
        {
            this.KeyString = key;
            var vkey = Convert.FromBase64String(this.KeyString);

            var memstream = new MemoryStream(vkey);
            var vBinaryReader = new BinaryReader(memstream);
            this.Id = vBinaryReader.ReadInt32();

            // Everything after the 4 id bytes becomes the timestamp, so a key of exactly 4 bytes
            // yields an empty timestamp.
            var vByteArray = vBinaryReader.ReadBytes(vkey.Length - 4);
            this.Timestamp = vByteArray;
        }

        /// <summary>
        /// Läser ut endast id delen i nyckeln.
        /// </summary>
        public static int GetId(string keystring)
        {
            // Blank input returns 0, the id IdObject treats as new; invalid Base64 throws
            // FormatException and fewer than 4 bytes throws EndOfStreamException.
            if (string.IsNullOrWhiteSpace(keystring))
            {
                return 0;
            }
            var vkey = Convert.FromBase64String(keystring);
            var memstream = new MemoryStream(vkey);
            var vBinaryReader = new BinaryReader(memstream);
            return vBinaryReader.ReadInt32();
        }

        public static Key Create(string keystring) => new Key(keystring);

        public static Key Create(int id, byte[] timestamp)
            => new Key(id, timestamp);
    }
}
