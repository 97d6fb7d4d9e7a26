/*
 * Carries the data for drawing a goalkeeper image: visibility, keeper and puck positions, and a
 * mirror flag.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes.Positions;
using RENTELIO.Selderex.Client.Common.Extensions;

namespace RENTELIO.Selderex.Client.Common.Contracts.ImageCreator
{
    public class GKImageDTO
    {
        private PlayerEnums.Handed GKHanded;

        public GKImageDTO(PlayerEnums.Handed handed)
        {
            GKHanded = handed;
        }

        public bool GKVisible { get; set; }
        public GoalKeeperPosition GKPosition { get; set; }

        public XYPosition PuckPosition { get; set; }

        /// <summary>
        /// Computed on each read from the handedness fixed at construction.
        /// </summary>
        public bool IsMirrored => GKImageExtensions.IsMirrored(GKHanded);

    }


}
