using System;
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;

namespace RENTELIO.Statistics.SingleGame.Game.Statistics
{
    /// <summary>
    /// Class only used to encapsulate statistics per player
    /// </summary>
    public class PlayerBase
    {
        /// <summary>
        /// Text shown when a percentage or average has no denominator.
        /// </summary>
        public const string NAString = "N/A";

        public Domain.Player Player { get; private set; }

        #region Points

        public int GP { get; private set; }
        internal void IncGP(int c = 1) { this.GP += c; }
        internal void SetGP(int c) { this.GP = c; }

        /// <summary>
        /// Goal
        /// 
        /// Event Category: GL
        /// 
        /// </summary>
        public int Goals { get; private set; }
        internal void IncGoals(int c = 1) { this.Goals += c; }
        internal void SetGoals(int c) { this.Goals = c; }

        /// <summary>
        /// Assists
        /// 
        /// Event Category: PP
        /// </summary>
        public int Assists { get; private set; }
        internal void IncAssists(int c = 1) { this.Assists += c; }
        internal void SetAssists(int c) { this.Assists = c; }

        /// <summary>
        /// Total Points
        /// 
        /// Event Category-Desc: GL or PP
        /// </summary>
        public int TotalPoints { get { return this.Goals + this.Assists; } }

        /// <summary>
        /// Power Play Goal
        /// 
        /// Event Category: GL
        /// 
        /// </summary>
        public int PPGF { get; private set; }
        internal void IncPPGF(int c = 1) { this.PPGF += c; }
        internal void SetPPGF(int c) { this.PPGF = c; }

        /// <summary>
        /// Power Play Assist
        /// 
        /// Event Category: PP
        /// </summary>
        public int PPAssist { get; private set; }
        internal void IncPPAssist(int c = 1) { this.PPAssist += c; }
        internal void SetPPAssist(int c) { this.PPAssist = c; }

        /// <summary>
        /// Power Play Total Points
        /// 
        /// Event Category-Desc: GL or PP
        /// </summary>
        public int PPTotalPoints { get { return this.PPGF + this.PPAssist; } }

        /// <summary>
        /// Shorthanded Goal
        /// 
        /// Event Category: GL
        /// 
        /// </summary>
        public int SHGF { get; private set; }
        internal void IncSHGF(int c = 1) { this.SHGF += c; }
        internal void SetSHGF(int c) { this.SHGF = c; }

        /// <summary>
        /// Shorthanded Assist
        /// 
        /// Event Category: PP
        /// </summary>
        public int SHAssist { get; private set; }
        internal void IncSHAssist(int c = 1) { this.SHAssist += c; }
        internal void SetSHAssist(int c) { this.SHAssist = c; }

        /// <summary>
        /// Shorthanded Total Points
        /// 
        /// Event Category-Desc: GL or PP
        /// </summary>
        public int SHTotalPoints { get { return this.SHGF + this.SHAssist; } }


        /// <summary>
        /// Plus - Equal
        /// 
        /// Event Category-Desc: GL or PP and PlusMinus-Code eq (no count if PP)
        /// </summary>
        public int PoPEQ { get; private set; }
        internal void IncPoPEQ(int c = 1) { this.PoPEQ += c; }
        internal void SetPoPEQ(int c) { this.PoPEQ = c; }


        /// <summary>
        /// PlusMinus: PlayerOn SH1 - Plus
        /// </summary>
        public int PoPSH1 { get; private set; }
        internal void IncPoPSH1(int c = 1) { this.PoPSH1 += c; }

        /// <summary>
        /// PlusMinus: PlayerOn SH2 - Plus
        /// </summary>
        public int PoPSH2 { get; private set; }
        internal void IncPoPSH2(int c = 1) { this.PoPSH2 += c; }

        /// <summary>
        /// PlusMinus: PlayerOn PP1 - Plus
        /// </summary>
        public int PoPPP1 { get; private set; }
        internal void IncPoPPP1(int c = 1) { this.PoPPP1 += c; }

        /// <summary>
        /// PlusMinus: PlayerOn PP2 - Plus
        /// </summary>
        public int PoPPP2 { get; private set; }
        internal void IncPoPPP2(int c = 1) { this.PoPPP2 += c; }

        ///////////////////////////////


        /// <summary>
        /// Minus - Equal
        /// 
        /// Event Category-Desc: GL or PP and PlusMinus-Code eq (no count if PP)
        /// </summary>
        public int NePEQ { get; private set; }
        internal void IncNePEQ(int c = 1) { this.NePEQ += c; }
        internal void SetNEPEQ(int c) { this.NePEQ = c; }


        /// <summary>
        /// PlusMinus: PlayerOn SH1 - Negative
        /// </summary>
        public int NePSH1 { get; private set; }
        internal void IncNePSH1(int c = 1) { this.NePSH1 += c; }

        /// <summary>
        /// PlusMinus: PlayerOn SH2 - Negative
        /// </summary>
        public int NePSH2 { get; private set; }
        internal void IncNePSH2(int c = 1) { this.NePSH2 += c; }

        /// <summary>
        /// PlusMinus: PlayerOn PP1 - Negative
        /// </summary>
        public int NePPP1 { get; private set; }
        internal void IncNePPP1(int c = 1) { this.NePPP1 += c; }

        /// <summary>
        /// PlusMinus: PlayerOn PP2 - Negative
        /// </summary>
        public int NePPP2 { get; private set; }
        internal void IncNePPP2(int c = 1) { this.NePPP2 += c; }

        #endregion

        /// <summary>
        /// PlayerOn Plus
        /// </summary>
        public int Plus { get { return (this.PoPEQ + this.PoPSH1 + this.PoPSH2); } }

        /// <summary>
        /// PlayerOn Minus
        /// </summary>
        public int Minus { get { return (this.NePEQ + this.NePSH1 + this.NePSH2); } }

        /// <summary>
        /// PlayerOn Plus - Minus
        /// </summary>
        public int PlusMinus { get { return this.Plus - this.Minus; } }


        /// <summary>
        /// Count of Penalty
        /// </summary>
        public int PenaltiesCount
        {
            // Counts penalties only, not minutes; each kind adds one per call.
            get { return this.PMinor + this.PMajor + this.P10 + this.PGM + this.PMatch; }
        }

        /// <summary>
        /// Penalty In Second
        /// </summary>
        public int PIS { get; private set; }
        internal void IncPIS(int sec) { this.PIS += sec; }
        internal void SetPis(int sec) { this.PIS = sec; }

        /// <summary>
        /// Penalty In Minutes - Final Display
        /// </summary>
        public string PIMDisplay
        {
            get
            {
                // With non-whole-minute penalties the seconds are formatted as such; otherwise
                // integer division drops leftover seconds, e.g. 150 seconds shows 2.
                if (this.Player.Team.Game.Setup.PenaltyGroup.HasNonEvenMinutePenalty)
                    return this.PIS.ToPimUnEvenDisplay();

                // Integer division truncates toward zero.
                return (this.PIS / 60).ToString();
            }
        }

        ///<summary>
        /// Penalty - Minor[2 min]
        /// 
        /// Event Category: 4
        ///</summary>
        public int PMinor { get; set; }
        internal void IncPMinor() { this.PMinor++; }

        ///<summary>
        /// Penalty - Major[5 min]
        /// 
        /// Event Category: 5
        ///</summary>
        public int PMajor { get; private set; }
        internal void IncPMajor() { this.PMajor++; }

        ///<summary>
        /// Penalty - 10 min
        /// 
        /// Event Category: E2
        ///</summary>
        public int P10 { get; private set; }
        internal void IncP10() { this.P10++; }

        ///<summary>
        /// Penalty - Game Misconduct
        /// 
        /// Event Category: E2
        /// 
        /// Dismissed [Count Game Misconduct]
        ///</summary>
        public int PGM { get; private set; }
        internal void IncPGM() { this.PGM++; }

        ///<summary>
        /// Penalty - Match
        /// 
        /// Event Category: E3
        ///</summary>
        public int PMatch { get; private set; }
        internal void IncPMatch() { this.PMatch++; }

        /// <summary>
        /// Penalty Shootout - Goal Scored
        /// </summary>
        public int PSScored { get; private set; }
        internal void IncPSScored() { this.PSScored++; }

        /// <summary>
        /// Penalty Shootout - Miss[No Goal]
        /// </summary>
        public int PSMissed { get; private set; }
        internal void IncPSMissed() { this.PSMissed++; }

        public int ShotsOnGoal { get; private set; }
        internal void IncShotsOnGoal() { this.ShotsOnGoal++; }
        internal void SetShotsOnGoal(int sog) { this.ShotsOnGoal = sog; }

        public int FOWon { get; private set; }
        internal void IncFOWon() { this.FOWon++; }
        internal void SetFOWon(int fowon) { this.FOWon = fowon; }
        public int FOLost { get; private set; }
        internal void IncFOLost() { this.FOLost++; }
        internal void SetFOLost(int folost) { this.FOLost = folost; }

        /// <summary>
        /// Face Offs Total
        /// </summary>
        public int FOTotal { get { return this.FOWon + this.FOLost; } }

        /// <summary>
        /// Face Offs Plus/Minus
        /// </summary>
        public int FOPlusMinus { get { return this.FOWon - this.FOLost; } }

        /// <summary>
        /// Face Offs Won Percentage
        /// </summary>
        public double FOPercent { get { return this.FOTotal == 0 ? 0.0 : (double)this.FOWon / (double)this.FOTotal * 100.0; } }

        public string FOPercentDisplay
        {
            get
            {
                // No faceoffs shows N/A instead of 0%.
                if (this.FOTotal == 0)
                    return NAString;

                return FOPercent.ToPercentDisplay();
            }
        }

        public int HitsFor { get; private set; }
        internal void IncHitsFor(int c = 1) { HitsFor += c; }
        internal void SetHitsFor(int c) { HitsFor = c; }
        public int HitsAgainst { get; private set; }
        internal void IncHitsAgainst(int c = 1) { HitsAgainst += c; }
        internal void SetHitsAgainst(int c) { HitsAgainst = c; }

        public int? SOGUnofficial { get; private set; }
        internal void SetSOGUnofficial(int? sog) { this.SOGUnofficial = sog; }

        public int SOGUnofficialDisplay
        {
            get
            {
                // An entered unofficial count wins even when zero; only null falls back to the
                // recorded shots.
                if (!SOGUnofficial.HasValue)
                    return ShotsOnGoal;

                return SOGUnofficial.Value;
            }
        }

        public int? FOWonUnofficial { get; private set; }
        internal void SetFOWonUnofficial(int? fowon) { this.FOWonUnofficial = fowon; }

        public int FOWonUnofficialDisplay
        {
            get
            {
                // Null falls back to the recorded faceoffs won, so unofficial totals always have a
                // value.
                if (!FOWonUnofficial.HasValue)
                    return this.FOWon;

                return FOWonUnofficial.Value;
            }
        }

        public int? FOLostUnofficial { get; private set; }
        internal void SetFOLostUnofficial(int? folost) { this.FOLostUnofficial = folost; }

        public int FOLostUnofficialDisplay
        {
            get
            {
                // Null falls back to the recorded faceoffs lost.
                if (!FOLostUnofficial.HasValue)
                    return this.FOLost;

                return FOLostUnofficial.Value;
            }
        }

        /// <summary>
        /// Mixes entered and recorded values when only one of won or lost was entered.
        /// </summary>
        public int FOTotalUnofficial { get { return this.FOWonUnofficialDisplay + this.FOLostUnofficialDisplay; } }
        public int FOPlusMinusUnofficial { get { return this.FOWonUnofficialDisplay - this.FOLostUnofficialDisplay; } }
        /// <summary>
        /// Zero total gives 0.0, avoiding division by zero.
        /// </summary>
        public double FOPercentUnofficial { get { return this.FOTotalUnofficial == 0 ? 0.0 : (double)this.FOWonUnofficialDisplay / (double)this.FOTotalUnofficial * 100.0; } }

        public string FOPercentUnofficialDisplay
        {
            get
            {
                // N/A when there are no faceoffs even unofficially.
                if (this.FOTotalUnofficial == 0)
                    return NAString;

                return FOPercentUnofficial.ToPercentDisplay();
            }
        }

        ///<summary>
        /// Zone A / Attacking Zone

        ///<summary>
        /// [Shot On Goal on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SCSOG
        ///<summary>
        public int SCGZoneA { get; set; }
        public void IncSCGZoneA(int c = 1) { this.SCGZoneA += c; }
        internal void SetSCGZoneA(int c) { this.SCGZoneA = c; }


        ///<summary>
        /// [Shot On Goal on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SCSOG
        ///<summary>
        public int SCSOGZoneA { get; set; }
        public void IncSCSOGZoneA(int c = 1) { this.SCSOGZoneA += c; }
        internal void SetSCSOGZoneA(int c) { this.SCSOGZoneA = c; }


        ///<summary>
        /// [Shot Wide on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SCSWG
        ///<summary>
        public int SCSPGZoneA { get; set; }
        public void IncSCSPGZoneA(int c = 1) { this.SCSPGZoneA += c; }
        internal void SetSCSPGZoneA(int c) { this.SCSPGZoneA = c; }

        ///<summary>
        /// [Blocked Shot on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SCBLG
        ///<summary>
        public int SCSBLZoneA { get; set; }
        public void IncSCSBLZoneA(int c = 1) { this.SCSBLZoneA += c; }
        internal void SetSCSBLZoneA(int c) { this.SCSBLZoneA = c; }

        ///<summary>
        /// Zone B"Slot" / High Slot

        ///<summary>
        ///<summary>
        /// [Goal For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: GLSL
        ///<summary>
        public int GZoneB { get; set; }

        ///<summary>
        /// [Shot On Goal on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SSLG
        ///<summary>
        public int SPGZoneB { get; set; }

        /// <summary>
        /// [Shot On Goal on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SPSLG
        ///</summary>
        public int SOGZoneB { get; set; }


        /// <summary>
        /// [Blocked Shot on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SBSLG
        /// </summary>
        public int SBLZoneB { get; set; }


        /// <summary>
        /// Zone C"Dirty Area"/ Low Slot

        ///<summary>
        ///<summary>
        /// [Goal For] Count
        ///
        /// Note: Used for plotting
        ///</summary>
        public int GZoneC { get; set; }

        ///<summary>
        /// [Shot On Goal on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SPDG
        ///<summary>
        public int SPGZoneC { get; set; }

        /// <summary>
        /// [Shot On Goal on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SNDG
        /// </summary>
        public int SOGZoneC { get; set; }

        /// <summary>
        /// [Blocked Shot on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SBDG
        /// </summary>
        public int SBLZoneC { get; set; }


        /// <summary>
        /// Zone D"Perfect Pass Option Area"[Defensive Zone]

        /// <summary>
        /// [Goal For] Count
        ///
        /// Note: Used for plotting
        /// </summary>
        public int GZoneD { get; set; }

        /// <summary>
        /// [Shot On Goal on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SPPO
        /// </summary>
        public int SPGZoneD { get; set; }

        /// <summary>
        /// [Shot On Goal on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SNPO
        /// </summary>
        public int SOGZoneD { get; set; }

        /// <summary>
        /// [Blocked Shot on For] Count
        ///
        /// Note: Used for plotting
        /// Note: Machine generated event category: SBPO
        /// </summary>
        public int SBLZoneD { get; set; }



        #region Faceoff Zone

        /// <summary>
        /// Goals on Face-Off [With Player] On Offensive Zone
        /// </summary>
        public int? GWY { get; private set; }
        internal void SetGWY(int? gwy) { this.GWY = gwy; }


        /// <summary>
        /// Goals on Face-Off [With Player] On Neutral Zone
        /// </summary>
        public int? TWY { get; private set; }
        internal void SetTWY(int? twy) { this.TWY = twy; }

        #endregion

        #region MISC Count Only

        /// <summary>
        /// Time On Ice Per Game
        /// 
        /// Define: Second In Play / GP
        /// </summary>
        public double TimeOnIcePerGame { get { return this.GP == 0 ? 0.0 : ((double?)this.SIP ?? 0.0) / (double)this.GP; } }


        /// <summary>
        /// Minutes In Play - Integer
        /// 
        /// DEFINED AS: Second In Play divided by 60
        /// </summary>
        public int? MIP { get { return this.SIP / 60; } }

        public string MIPDisplay { get { return SIP.ToRENTELIOGameTimeFormat(); } }

        /// <summary>
        /// Seconds In Play
        ///
        /// Note:
        /// For MIP
        /// Must be Machine generated from entered Shift Start to Shift Stop
        /// </summary>
        public int? SIP { get; private set; }
        /// <summary>
        /// Same effect as SetSIP; both overwrite the seconds.
        /// </summary>
        internal void SetSIPToI(int c) { this.SIP = c; }
        internal void SetSIP(int c) { this.SIP = c; }

        /// <summary>
        /// Shifts
        /// 
        /// Event Category: 7, 77
        /// </summary>
        public int? Shifts { get; private set; }
        internal void SetShifts(int c) { this.Shifts = c; }

        #endregion

        /// <summary>
        /// Public and mutable; a key appears only after its first game misconduct, so absent keys
        /// mean zero.
        /// </summary>
        public Dictionary<GameEnums.PenaltyOffenceCategory, int> OffenceCategoryGMs = new Dictionary<GameEnums.PenaltyOffenceCategory, int>();
        internal void IncGMCategory(GameEnums.PenaltyOffenceCategory category)
        {
            // Adds the key on first use so the indexer never throws for a missing category.
            if (!this.OffenceCategoryGMs.ContainsKey(category))
                this.OffenceCategoryGMs.Add(category, 1);
            else
                this.OffenceCategoryGMs[category] += 1;
        }

        /// <summary>
        /// NOTE NOTE: For No GK, DO NOT INSTATIATE
        /// </summary>
        public Goalkeeper GKStat { get; internal set; }
        /// <summary>
        /// False for non-goalkeepers and after the goalkeeper figures are cleared.
        /// </summary>
        public bool HasGKStat { get { return GKStat != null; } }

        public PlayerBase(Domain.Player player)
        {
            this.Player = player;
            // Only G and GC positions get goalkeeper figures; all others keep GKStat null.
            if (player.Position == PlayerEnums.Position.GK || player.Position == PlayerEnums.Position.EG)
                GKStat = new Goalkeeper(this);
        }
    }
}
