using System;
using System.Collections.Generic;
using System.Linq;

namespace RENTELIO.Types.Enums
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Every member of the enum, in the order of their values (as for pick lists).
        /// </summary>
        public static List<TEnum> GetEnumList<TEnum>()
            where TEnum : struct, Enum
        {
            return Enum.GetValues(typeof(TEnum)).Cast<TEnum>().ToList();
        }
    }
}
