using System;

namespace RENTELIO.Types.Base
{
    /// <summary>
    /// Attribut som ignoreras när ett objekt serialiseras för webapi
    /// </summary>
    public class WebApiJsonIgnoreAttribute : Attribute
    {
    }
}
