/*
 * Counts counter-attack situations by kind. Each count is raised only through its internal
 * increment method, one step at a time.
 */
namespace RENTELIO.Statistics.SingleGame.Shots.Statistics
{
	public class CounterAttack
	{
		public int Total
		{
			// Total sums the breakaway count and all six numbered situations. For example, 2
			// breakaways, 1 two-on-one and 1 three-on-two give 4.
			get { return BreakAway + Goals1on1 + Goals2on1 + Goals2on2 + Goals3on1 + Goals3on2 + Goals3on3; }
		}
		public int BreakAway { get; private set; }
		internal void IncBreakAway()
		{
			BreakAway++;
		}
		public int Goals1on1 { get; private set; }
		internal void Inc1on1()
		{
			Goals1on1++;
		}
		public int Goals2on1 { get; private set; }
		internal void Inc2on1()
		{
			Goals2on1++;
		}
		public int Goals3on1 { get; private set; }
		internal void Inc3on1()
		{
			Goals3on1++;
		}
		public int Goals2on2 { get; private set; }
		internal void Inc2on2()
		{
			Goals2on2++;
		}

		public int Goals3on2 { get; private set; }
		internal void Inc3on2()
		{
			Goals3on2++;
		}
		public int Goals3on3 { get; private set; }

		internal void Inc3on3()
		{
			Goals3on3++;
		}
	}
}
