/*
 * Game setup that adds a list of face-off zones, which starts empty.
 */
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.FOLight.Domain.Setup
{
    public class Setup : GameSetupBase
    {
        public Zones Zones { get; set; }

        public Setup()
        {
            Zones = new Zones();
        }

    }
}
