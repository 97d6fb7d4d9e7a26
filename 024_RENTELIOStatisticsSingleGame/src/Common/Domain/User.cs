/*
 * Serializable record of one logon read from the game log: user id, name and time text.
 */
using System;

namespace RENTELIO.Statistics.SingleGame.Common.Domain
{
    [Serializable()]
    public class User
    {
        public int UserId { get; internal set; }
        public string Name { get; internal set; }
        public string Atdate { get; internal set; }


    }
}
