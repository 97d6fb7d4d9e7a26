/*
 * Five goalkeeper styles, each carrying a DescriptionAttribute with readable text that
 * System.ComponentModel can read back.
 */
using System.ComponentModel;

namespace RENTELIO.Selderex.Client.Common.CommonTypes.Positions
{
    public enum GKStyle
    {
        [Description("Standing")]
        Stand,
        [Description("Butterfly")]
        Butterfly,
        [Description("Onepad Left")]
        OnePadLeft,
        [Description("Onepad Right")]
        OnePadRight,
        [Description("Laying")]
        Laying
    }
}
