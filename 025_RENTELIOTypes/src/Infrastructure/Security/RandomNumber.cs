using System;
using System.Security.Cryptography;

namespace RENTELIO.Types.Infrastructure.Security
{
    public sealed class RandomNumber
    {
        static RNGCryptoServiceProvider _Random = new RNGCryptoServiceProvider();
        static byte[] bytes = new byte[4];

        private RandomNumber() { }

        /// <summary>
        /// Get random number between 0 and the value <paramref name="max"/>
        /// </summary>
        public static int Next(int max)
        {
            // max must be positive; the result lies in 0 to max-1, e.g. Next(6) returns 0 through
            // 5.
            if (max <= 0)
            {
                throw new ArgumentOutOfRangeException("max");
            }
            _Random.GetBytes(bytes);
            //Reduce to a value whose magnitude is below max
            int value = BitConverter.ToInt32(bytes, 0) % max;

            //Convert to non negative value
            if (value < 0) value = -value;
            return value;
        }
    }
}
