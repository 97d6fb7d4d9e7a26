using System.Runtime.CompilerServices;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Common.Extensions
{
    public static class GKImageExtensions
    {
        /// <summary>
        /// Only the Mirrored value returns true; every other handedness returns false.
        /// </summary>
        public static bool IsMirrored(this PlayerEnums.Handed handed)
        {
            return handed == PlayerEnums.Handed.Mirrored;
        }

    }
}
