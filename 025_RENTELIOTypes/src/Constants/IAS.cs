/*
 * Region type and country ids, held as static fields rather than const, so they are read at run
 * time.
 */
namespace RENTELIO.Types.Constants
{
    public static class IAS
    {
        public static class Region
        {
            public static int IASRegionTypeIdCountry = 2;
            public static int IASCountryIdSwedish = 182;
            public static int IASCountryIdUnknown = 999;
        }
    }
}
