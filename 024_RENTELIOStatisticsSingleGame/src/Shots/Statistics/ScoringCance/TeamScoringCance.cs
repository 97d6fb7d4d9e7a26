/*
 * Counts one team's scoring chances by chance type, rink zone, period and player. Calculate does
 * all its work in its constructor: it first creates one period entry per distinct period number in
 * the stored chances, then walks every stored chance. For each one it mirrors the shot position so
 * all shots face the same side, scales it from a 60 by 30 grid to a 1280 by 640 drawing area,
 * picks the zone and increments team and player counters. ChanceZone keeps those counters in a
 * small grid indexed by chance type and zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Shots.Domain;
using RENTELIO.Statistics.SingleGame.Shots.Domain.Actions;
using RENTELIO.Base.Types;

namespace RENTELIO.Statistics.SingleGame.Shots.Statistics.ScoringCance
{
    /// <summary>
    /// A mutable X/Y pair in doubles, used both for grid positions and for scaled drawing
    /// positions.
    /// </summary>
    class DrawPosition { 
        public DrawPosition(Position pos) {
            X = pos.X;
            Y = pos.Y;
        }

        public DrawPosition(double x, double y) {
            X = x;
            Y = y;
        }

        public double X { get; set; }
        public double Y { get; set; } 
    }

    class Calculate
    {
        /// <summary>
        /// All shot positions are normalized towards this side before the zone is chosen.
        /// </summary>
        private const TeamEnums.Side ExpectedSide = TeamEnums.Side.Left;

        public ChanceTypeStore Store {
            get;
            set;
        }

        public GameEnums.HomeGuest Team{
            get;
            set;
        }

        public List<TeamChancePeriod> PeriodChances {
            get;
            set;
        }

        /// <summary>
        /// CreatePeriods must run before Run, because Run looks up each chance's period and uses
        /// the result without a null check.
        /// </summary>
        public Calculate(ChanceTypeStore store, GameEnums.HomeGuest team)
        {
            Store = store;
            this.Team = team;
            this.PeriodChances = new List<TeamChancePeriod>();
            CreatePeriods();
            Run();
        }

        void CreatePeriods() 
        {
            
            // Lists that are null are skipped, and Distinct makes each period number appear once,
            // so later SingleOrDefault lookups by period cannot find duplicates.
            Store.store.Where(x => x.Value != null).SelectMany(x => x.Value.Select(p => p.PeriodNo)).Distinct().ToList().ForEach(x => PeriodChances.Add(new TeamChancePeriod(x)));
        }

        void Run()
        {
            // The zone limits in GetZone are computed from this drawing size.
            double currWidth = 1280;
            double currHeight = 640;


            DrawPosition fixedPosition;

            foreach (ScoringChanceType chanceType in Store.store.Keys.ToList())
            {
                foreach (var chanceStore in Store.store[chanceType])
                {
                    { 

                        TeamChancePeriod teamChances = PeriodChances.SingleOrDefault(x => x.PeriodNo == chanceStore.PeriodNo);
                        var plrChancelist = teamChances.PlayerChances;

                        var teamTotChances = teamChances.TeamChances;
                        // Team totals for a period are created on the first chance in that period.
                        if (teamTotChances == null)
                        {
                            teamChances.TeamChances = new TeamChances(Store.Team);
                            teamTotChances = teamChances.TeamChances;
                        }
                        
                        var player = chanceStore.Player;



                        // Example: a shot at (55, 15) on the Left side keeps X = 55, Y becomes 30
                        // - 15 = 15, and scaling gives (1173.3, 320), which GetZone puts in zone
                        // A.
                        fixedPosition = new DrawPosition(chanceStore.ShotPosition);
                        var newSideX = GetFixedSideXPos(fixedPosition, chanceStore.Side, ExpectedSide);
                        var newSideY = GetFixedSideYPos(fixedPosition, chanceStore.Side, ExpectedSide);

                        fixedPosition = new DrawPosition(newSideX.Value, newSideY.Value);
                        fixedPosition = ConvertToDrawingPos(fixedPosition, currWidth, currHeight);
                        var zone = GetZone(fixedPosition, currWidth, currHeight);

                        // A player's counters are created on the player's first chance in that
                        // period.
                        var plrChances = plrChancelist.SingleOrDefault(x => x.Player.Id == player.Id);
                        if (plrChances == null)
                        {
                            plrChances = new PlayerChances(player);
                            plrChancelist.Add(plrChances);
                        }

                        ChanceZone chanceZone = teamTotChances.Chances;
                        // The team counts each chance twice: once in its zone cell and once in the
                        // type's Unset cell, which acts as the per-type total.
                        chanceZone[chanceType, zone]++;
                        teamTotChances.Chances[chanceType]++;

                        ChanceZone plrChanceZone = plrChances.Chances;
                        // Players only get the zone cell, not the per-type total.
                        plrChanceZone[chanceType, zone]++;
                    }
                }
            }
        }

        /// <summary>
        /// With 1280 by 640 the limits are 360, 1190, 825, 1065 and 970, and the slope is -280 /
        /// 365 ≈ -0.767. The band between yover and ynede spans the full height at x = 825 and
        /// narrows to about 280 to 360 at x = 1190. Inside it, x ≥ 1060 gives A, x ≥ 965 gives B
        /// and x ≥ 825 gives C. Anything else, including points beyond x = 1190, gives D.
        /// </summary>
        GameEnums.ScoringChanceZone GetZone(DrawPosition ev , double rinkWidth, double rinkHeight)
        {
            int upperRightCornerWidthDist = (int)(0.5625 * rinkHeight);
            int rightWidthDist = (int)(rinkWidth - (0.070312500 * rinkWidth));
            int goalLineWidthDist = (int)((rinkWidth) - (0.35546875 * (rinkWidth)));
            int midHighDangerWidthDist = (int)((rinkWidth) - (0.16796875 * (rinkWidth)));
            int lowHighDangerWidthDist = (int)((rinkWidth) - (0.2421875 * (rinkWidth)));


            double kone = (upperRightCornerWidthDist - rinkHeight) / (rightWidthDist - goalLineWidthDist);
            double yskaella = Math.Abs(goalLineWidthDist * kone) + rinkHeight;
            double yover = rinkHeight - (kone * ev.X + yskaella);
            double ynede = (kone * ev.X) + yskaella;

            double x = ev.X;
            double y = ev.Y;

            // The 5-pixel margins widen zones A and B to the left and pull the lower band edge up.
            if (y > yover && y < (ynede - 5) && x <= rightWidthDist)
            {
                if (x >= (midHighDangerWidthDist - 5))
                    return GameEnums.ScoringChanceZone.A;

                if (x >= lowHighDangerWidthDist - 5)
                    return GameEnums.ScoringChanceZone.B;

                if (x >= goalLineWidthDist)
                    return GameEnums.ScoringChanceZone.C;
            }


            return GameEnums.ScoringChanceZone.D;
        }

        /// <summary>
        /// Treats positions as lying on a 60 by 30 grid, e.g. (45, 15) becomes (960, 320) at 1280
        /// by 640.
        /// </summary>
        DrawPosition ConvertToDrawingPos(DrawPosition pos, double currWidth, double currHeight)
        {
            double newX = (pos.X / 60.0) * currWidth;
            double newY = (pos.Y / 30.0) * currHeight;

            return new DrawPosition(newX, newY);
        }

        bool NeedToInvertPosition(DrawPosition p, TeamEnums.Side currentSide, TeamEnums.Side expectedSide)
        {
            return currentSide != expectedSide;
        }

        /// <summary>
        /// X is mirrored (60 - X) only when the shot's side differs from the expected side; for
        /// example, X = 10 on the other side becomes 50.
        /// </summary>
        double? GetFixedSideXPos(DrawPosition p, TeamEnums.Side currentSide, TeamEnums.Side expectedSide)
        {
            if (p == null)
                return null;

            if (NeedToInvertPosition(p, currentSide, expectedSide))
                return 60.0 - p.X;

            return p.X;
        }

        /// <summary>
        /// Y is mirrored (30 - Y) when the side matches the expected side and left as is otherwise,
        /// the reverse of the X rule.
        /// </summary>
        double? GetFixedSideYPos(DrawPosition p, TeamEnums.Side currentSide, TeamEnums.Side expectedSide)
        {
            if (p == null)
                return null;

            if (!NeedToInvertPosition(p, currentSide, expectedSide))
                return 30.0 - p.Y;

            return p.Y;
        }
    }

    /// <summary>
    /// Holds the per-period counters for the whole team.
    /// </summary>
    class TeamChances
    {
        Domain.Team Team {
            get;set;
        }

        public TeamChances(Domain.Team team)
        {
            this.Chances = new ChanceZone();
        }

        public ChanceZone Chances
        {
            get;set;
        }
    }

    class PlayerChances
    {
        public Domain.Player Player {
            get;set;
        }
        public PlayerChances(Domain.Player plr)
        {
            Chances = new ChanceZone();
            this.Player = plr;
        }

        public ChanceZone Chances {
            get;
            set;
        }
    }

    /// <summary>
    /// Groups one period's team counters with the counters of each player who had a chance in it.
    /// </summary>
    class TeamChancePeriod {
        public int PeriodNo {
            get;set;
        }

		public TeamChancePeriod(int period)
        {
            this.PeriodNo = period;
            this.PlayerChances = new List<PlayerChances>();
        }

        public TeamChances TeamChances {
            get;set;
        }

        public List<PlayerChances> PlayerChances {
            get;set;
        }
    }

    /// <summary>
    /// Both enum values are cast directly to array indexes, so any value outside 0 to 4 throws
    /// IndexOutOfRangeException.
    /// </summary>
    class ChanceZone {
        int[,] _Values = new int[5,5];

        public int this[ScoringChanceType type, GameEnums.ScoringChanceZone zone] {
            get { return _Values[(int)type, (int)zone]; }
            set { _Values[(int)type, (int)zone] = value; }
        }

        /// <summary>
        /// Reads and writes the Unset zone cell, which Run uses as the per-type total.
        /// </summary>
        public int this[ScoringChanceType adv] {
            get { return this[adv, GameEnums.ScoringChanceZone.Unset]; }
            set { _Values[(int)adv, (int)GameEnums.ScoringChanceZone.Unset] = value; }
        }
    }

    /// <summary>
    /// One recorded chance, with its period, player, raw grid position and the side the team was
    /// attacking.
    /// </summary>
    class ChanceStore
    {
        public int PeriodNo{
            get; set;
        }

        public Domain.Player Player {
            get;
            set;
        }

        public Position ShotPosition
        {
            get;
            set;
        }

        public TeamEnums.Side Side
        {
            get;set;
        }

        public ChanceStore(Domain.Player plr, Position pos, TeamEnums.Side side)
        {
            this.Player = plr;
            ShotPosition = pos;
            Side = side;
        }
    }
}
