/*
 * Face-off won/lost counter; Total adds the two on each read, e.g. 7 and 5 give 12.
 */
namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics
{
    public class FOStat
    {
        public int Won { get; set; }
        public int Lost { get; set; }
        
        public int Total { get { return Won + Lost; } }
    }
}
