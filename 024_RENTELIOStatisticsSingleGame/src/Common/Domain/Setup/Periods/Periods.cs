/*
 * Groups one setup's regular, overtime and GWS settings and renders them as a short label. The
 * parameterless constructor creates empty parts so PeriodExtension.Parse can fill them in place.
 * The other constructor takes ready-made parts.
 */
using System.Text;

namespace RENTELIO.Statistics.SingleGame.Common.Domain.Setup.Periods
{
    public class Periods
    {
        /// <summary>
        /// Lengths are in seconds, since DisplayName divides by 60 to show minutes. An OT length of
        /// 300 and a GWS count of 3 add no suffix to the label.
        /// </summary>
        private const int DefaultOTLength = 300;
        private const int DefaultGWSCount = 3;

        public int? Id { get; set; }

        public Regular Regular { get; private set; }
        public OT OT { get; private set; }
        public GWS GWS { get; private set; }

        /// <summary>
        /// Example: Regular Count 3 and Length 1200 give "3x20 min". Adding OT Count 1, Length 300
        /// and GWS Count 3 gives "3x20 min, OT+GWS". Without GWS it is "3x20 min+OT", and OT Count
        /// 2 with Length 600 gives "3x20 min+2xOT(10)".
        /// </summary>
        public string DisplayName
        {
            get
            {
                var result = new StringBuilder();
                // Integer division drops the remainder, so a Length of 90 shows as 1 min.
                result.AppendFormat("{0}x{1} min", Regular.Count, Regular.Length / 60);
                if (OT.Allow)
                {
                    // Unlimited overtime prints only ", Play Off", with no count or length suffix.
                    if (OT.Unlimited)
                        result.AppendFormat(", Play Off");
                    else
                    {
                        result.AppendFormat("{0}", GWS.Allow ? ", " : "+");
                        if (OT.Count > 1)
                            result.AppendFormat("{0}x", OT.Count);
                        result.AppendFormat("OT");
                        if(OT.Length != DefaultOTLength)
                            result.AppendFormat("({0})", OT.Length / 60);
                    }
                }

                if (GWS.Allow)
                {
                    result.AppendFormat("+GWS");
                    if (GWS.Count != DefaultGWSCount)
                        result.AppendFormat("({0})", GWS.Count);
                }

                return result.ToString();
            }
        }

        public Periods(Regular r, OT ot, GWS gws)
        {
            Regular = r;
            OT = ot;
            GWS = gws;
        }

        public Periods()
        {
            Regular = new Regular();
            OT = new OT();
            GWS = new GWS();
        }


    }
}
