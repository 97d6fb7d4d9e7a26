/*
 * Produces ZoneType objects, either from the statistics library's Zone or as a fresh copy of an
 * existing ZoneType, setting the same six fields in both cases.
 */
using RENTELIO.Statistics.SingleGame.FaceOff.Domain.Setup;
using RENTELIO.Selderex.Client.FaceOff.Types;

namespace RENTELIO.Selderex.Client.FaceOff.Types
{
    public static class ZoneExtensions
    {
        public static ZoneType Translate(this Zone z)
        {
            return new ZoneType()
            {
                Description = z.Description,
                Id = z.Id,
                Name = z.Name,
                Sort = z.Sort,
                Code = z.Code,
                Enum = z.Enum
            };
        }

        /// <summary>
        /// The copy is a new object, so changing its Enum neither touches nor notifies the source
        /// zone.
        /// </summary>
        public static ZoneType Construct(this ZoneType z)
        {
            return new ZoneType()
            {
                Code = z.Code,
                Description = z.Description,
                Id = z.Id,
                Name = z.Name,
                Sort = z.Sort,
                Enum = z.Enum,
            };
        }
    }
}
