using System.Runtime.CompilerServices;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Common.Extensions
{
    public static class GKImageExtensions
    {
        /// <summary>
        /// Only R (the keeper image drawn mirrored) returns true; every other handedness returns false.
        /// </summary>
        public static bool IsMirrored(this PlayerEnums.Handed handed)
        {
            return handed == PlayerEnums.Handed.R;
        }

    }
}
