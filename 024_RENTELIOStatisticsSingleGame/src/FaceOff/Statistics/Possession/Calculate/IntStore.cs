/*
 * Holds one integer per team and advantage in a 3 by 4 grid indexed by the enums' integer values.
 * Cells start at zero, and values outside that range throw IndexOutOfRangeException.
 */
namespace RENTELIO.Statistics.SingleGame.FaceOff.Statistics.Possession.Calculate
{
    internal class IntStore
    {
        public int this[PossessionTeam team, PossessionTeamAdv adv]
        {
            get { return _Values[(int)team, (int)adv]; }
            set{ _Values[(int)team, (int)adv] = value; }
        }

        private int[,] _Values = new int[3, 4];
    }
}
