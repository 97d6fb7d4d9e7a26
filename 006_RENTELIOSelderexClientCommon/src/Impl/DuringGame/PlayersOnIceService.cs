/*
 * Queries one team's ToI data for the players on the ice at a given period and game time, and
 * turns each entry into a SelectedPlayer. IsHomeTeam, set by a derived class, decides whether the
 * home or guest ToI file on _InfoClient is read. The read goes through CallToIHome or
 * CallToIGuest, which return an ExecutionResult. The three GetPlayersOnIce overloads differ only
 * in the event enum used to narrow the lookup and in how they hand back the result.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Selderex.Client.Common.Impl.DuringGame
{
    public abstract class PlayersOnIceService : ClientCommonImplBase, IPlayersOnIceService
    {
        /// <summary>
        /// The setter is protected, so derived classes choose the side, and every query in this
        /// class follows it.
        /// </summary>
        public bool IsHomeTeam { get; protected set; }

        /// <summary>
        /// Unlike the public queries, this takes the side from its argument rather than from
        /// IsHomeTeam, and it makes no file-presence check before the call.
        /// </summary>
        private List<SelectedPlayer> GetAllPlayersFromToI(bool home)
        {
            // Placeholder only; both branches replace it with the helper's result.
            var en = new RENTELIO.Types.Infrastructure.Messages.ExecutionResult<List<SelectedPlayer>>();
            if (home)
            {
                en = CallToIHome(x => x.HomeTeam.Players.Select(p => p.Translate()).ToList());
            }
            else
            {
                en = CallToIGuest(x => x.GuestTeam.Players.Select(p => p.Translate()).ToList());
            }
            // Value is returned without checking HasError.
            return en.Value;
        }
        protected override void performInit()
        {
        }
        /// <summary>
        /// True when the ToI file for this service's own side is loaded; the other side's file does
        /// not affect the result.
        /// </summary>
        public bool UsePlayersOnIce
        {
            get
            {
                if (IsHomeTeam)
                {
                    return _InfoClient.ToIFileHome != null;
                }
                else
                {
                    return _InfoClient.ToIFileGuest != null;
                }
            }
        }

        /// <summary>
        /// Picks the players on ice for an EventTypeFO event; the period and optional game time are
        /// passed unchanged to GetOnIcePoI.
        /// </summary>
        public List<SelectedPlayer> GetPlayersOnIce(int period, int? gametime, GameEnums.EventTypeFO? ev)
        {
            var en = new RENTELIO.Types.Infrastructure.Messages.ExecutionResult<List<SelectedPlayer>>();
            // Each side reads only its own file; if that file is missing, neither branch runs.
            if (IsHomeTeam && _InfoClient.ToIFileHome != null)
            {
                // A null event falls back to the lookup that takes only the period and game time.
                if (ev != null)
                {
                    // Entries whose PoI has no player are dropped before translation, so the list
                    // holds only actual players.
                    en = CallToIHome(x => x.HomeTeam.Helper.PoI.GetOnIcePoI(period, gametime, ev.Value).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
                else
                {
                    en = CallToIHome(x => x.HomeTeam.Helper.PoI.GetOnIcePoI(period, gametime).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
            }
            else if (!IsHomeTeam && _InfoClient.ToIFileGuest != null)
            {
                if (ev != null)
                {
                    en = CallToIGuest(x => x.GuestTeam.Helper.PoI.GetOnIcePoI(period, gametime, ev.Value).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
                else
                {
                    en = CallToIGuest(x => x.GuestTeam.Helper.PoI.GetOnIcePoI(period, gametime).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
            }
            // ToList builds a new list, so callers get a copy of the helper's result.
            return en.Value.ToList();
        }
        /// <summary>
        /// Same selection as the EventTypeFO overload, keyed by ActionType instead.
        /// </summary>
        public List<SelectedPlayer> GetPlayersOnIce(int period, int? gametime, GameEnums.ActionType? ev)
        {
            var en = new RENTELIO.Types.Infrastructure.Messages.ExecutionResult<List<SelectedPlayer>>();
            if (IsHomeTeam && _InfoClient.ToIFileHome != null)
            {
                if (ev != null)
                {
                    en = CallToIHome(x => x.HomeTeam.Helper.PoI.GetOnIcePoI(period, gametime, ev.Value).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
                else
                {
                    en = CallToIHome(x => x.HomeTeam.Helper.PoI.GetOnIcePoI(period, gametime).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
            }
            else if (!IsHomeTeam && _InfoClient.ToIFileGuest != null)
            {
                if (ev != null)
                {
                    en = CallToIGuest(x => x.GuestTeam.Helper.PoI.GetOnIcePoI(period, gametime, ev.Value).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
                else
                {
                    en = CallToIGuest(x => x.GuestTeam.Helper.PoI.GetOnIcePoI(period, gametime).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
            }
            return en.Value.ToList();
        }
        /// <summary>
        /// Same selection keyed by EventType. Unlike the other two overloads, it returns null when
        /// the helper reports an error.
        /// </summary>
        public List<SelectedPlayer> GetPlayersOnIce(int period, int? gametime, GameEnums.EventType? ev)
        {
            var en = new RENTELIO.Types.Infrastructure.Messages.ExecutionResult<List<SelectedPlayer>>();
            if (IsHomeTeam && _InfoClient.ToIFileHome != null)
            {
                if (ev != null)
                {
                    en = CallToIHome(x => x.HomeTeam.Helper.PoI.GetOnIcePoI(period, gametime, ev.Value).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
                else
                {
                    en = CallToIHome(x => x.HomeTeam.Helper.PoI.GetOnIcePoI(period, gametime).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
            }
            else if (!IsHomeTeam && _InfoClient.ToIFileGuest != null)
            {
                if (ev != null)
                {
                    en = CallToIGuest(x => x.GuestTeam.Helper.PoI.GetOnIcePoI(period, gametime, ev.Value).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
                else
                {
                    en = CallToIGuest(x => x.GuestTeam.Helper.PoI.GetOnIcePoI(period, gametime).Where(y => y.PoI.PlayerOrNull != null).Select(p => p.PoI.PlayerOrNull.Translate()).ToList());
                }
            }
            if(en.HasError)
            {
                return null;
            }
            // The helper's list is returned as is, not copied.
            return en.Value;
        }
    }
}
