/*
 * Numbers the face-off file event kinds explicitly, so each stored value stays fixed.
 */
namespace RENTELIO.Statistics.SingleGame.FaceOff
{
    public enum FaceOffEvent
    {
        Players = 0,
        Period = 1,
        DeletePeriod = 2,
        PublishReport = 3,
        
        /// <summary>
        /// PublishReport is 3 here but 4 in ShotFileEvent.
        /// </summary>
        FaceOff = 4,
        ZoneChange = 5,
        TeamChange = 6,
        Icing = 7,
        ZoneEntry = 8,
    }
}
