/*
 * Describes how a game's periods are laid out: regular periods, overtime and a shootout, with
 * lengths in seconds. The default setup is three 20-minute regular periods and one 10-minute
 * overtime.
 */
namespace RENTELIO.Selderex.Client.GameClock.Types.Setup
{
    public class Periods
    {
        public Regular Regular { get; private set; }
        public OT OT { get; private set; }
        public GWS GWS { get; private set; }

        public Periods(Regular r, OT ot, GWS gws)
        {
            this.Regular = r;
            this.OT = ot;
            this.GWS = gws;
        }

        public Periods()
        {
            this.Regular = new Regular();
            this.OT = new OT();
            this.GWS = new GWS();
        }

        public static Periods CreateDefaultSetup()
        {
            var ret = new Periods();
            ret.Regular.Count = 3;
            ret.Regular.Length = 20 * 60;  //in sec
            ret.OT.Allow = true;
            ret.OT.Count = 1;
            ret.OT.Length = 10 * 60;  //in sec
            return ret;
        }
    }

    public class Regular
    {
        public int Count { get; set; }
        public int Length { get; set; }
    }

    public class OT
    {
        /// <summary>
        /// A Count of 0 makes every period after the regular ones overtime when Allow is set; the
        /// default setup uses 1.
        /// </summary>
        public bool Unlimited { get { return Count == 0; } }
        public bool Allow { get; set; }
        public int Count { get; set; }
        public int Length { get; set; }
    }

    public class GWS
    {
        /// <summary>
        /// The setter is private and the constructor sets false, so shootout periods are never
        /// allowed by the code shown.
        /// </summary>
        public bool Allow { get; private set; }
        public GWS()
        {
            Allow = false; //Not implemented
        }
    }
}
