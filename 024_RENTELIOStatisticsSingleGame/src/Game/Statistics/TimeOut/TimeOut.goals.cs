namespace RENTELIO.Statistics.SingleGame.Game.Statistics.TimeOut
{
    public partial class TeamTimeOutOutcome
    {
        /// <summary>
        /// Goals before or after the timeout: goals for in column 0, goals against in column 1.
        /// These are the two columns the standing indexer leaves free.
        /// </summary>
        public int this[TimeoutTimeType t, bool goalsfor]
        {
            get { return TimeOutTypes[(int)t, goalsfor ? 0 : 1]; }
            set { TimeOutTypes[(int)t, goalsfor ? 0 : 1] = value; }
        }
    }
}
