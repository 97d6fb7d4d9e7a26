using System;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Types.Base
{
    /// <summary>
    /// Id och namn
    /// </summary>
    [System.Serializable]
    public class IdName
    {
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// Namn
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Ev beskrivning av detta kodalternativ
        /// </summary>
        [WebApiJsonIgnore]
        public string Description { get; set; }
        [WebApiJsonIgnore]
        public bool IsDefault { get; set; }
        /// <summary>
        /// Används för att lägga upp en ev sorteringsordning.
        /// </summary>
        [WebApiJsonIgnore]
        public int Sort { get; set; }

        [WebApiJsonIgnore]
        public string NameDescription
        {
            get
            {
                // Shows the description only when it adds something, e.g. Name "A", Description
                // "B" gives "A [B]".
                if (!Description.HasValue() || Description.Equals(Name))
                {
                    return Name;
                }
                return (string.Format("{0} [{1}]", Name, Description));
            }
        }

        /// <summary>
        /// Hash is the id alone; Equals is not overridden here, so equality stays by reference.
        /// </summary>
        public override int GetHashCode() => Id;
    }

    /// <summary>
    /// Typed view of the id as an enum through ToEnum.
    /// </summary>
    [System.Serializable]
    public class IdName<TEnum> : IdName
        where TEnum : struct
    {
        /// <summary>
        /// Returnerar enumtypen baserat på Id
        /// </summary>
        public TEnum Enum => Id.ToEnum<TEnum>();
    }
}
