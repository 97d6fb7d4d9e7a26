/*
 * Turns API definition enums into id strings and API-kind flags.
 */
namespace RENTELIO.Base.Enums
{
    public static class SecurityEnumExtensions
    {
        public static string ToIdString(this SecurityEnums.EAPIDefinitionEndpointEnum e) => ((int)e).ToString();
        public static bool IsXmlApi(this SecurityEnums.EAPIDefinitionEnum e) => e == SecurityEnums.EAPIDefinitionEnum.XMLApi;
        /// <summary>
        /// Every definition except WidgetsApi and XMLApi counts as JSON, including newly added
        /// members.
        /// </summary>
        public static bool IsJsonApi(this SecurityEnums.EAPIDefinitionEnum e) => e != SecurityEnums.EAPIDefinitionEnum.WidgetsApi && e != SecurityEnums.EAPIDefinitionEnum.XMLApi;
    }

}
