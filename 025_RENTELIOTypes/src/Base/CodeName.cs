/*
 * Code-and-name pairs identified by a string Code; the generic form reads Code back as a TEnum
 * value through ToEnum.
 */
using System;

namespace RENTELIO.Types.Base
{
    public class CodeName
    {
        public string Code { get; set; }
        public string Name { get; set; }
        [WebApiJsonIgnore]
        public string Description { get; set; }
        [WebApiJsonIgnore]
        public bool IsDefault { get; set; }
        [WebApiJsonIgnore]
        public int Sort { get; set; }

        /// <summary>
        /// Hashing uses Code alone, so two items with equal Code hash alike and a null Code throws
        /// NullReferenceException here.
        /// </summary>
        public override int GetHashCode() => Code.GetHashCode();
    }

    public class CodeName<TEnum> : CodeName
        where TEnum : struct
    {
        /// <summary>
        /// Returnerar enumtypen baserat på Code
        /// </summary>
        public TEnum Enum => Code.ToEnum<TEnum>();
    }
}
