/*
 * Intermission data: statistics per period for the teams and for GKs, the best players, and an
 * observable spectator count. The lists and BestPlayers can only be assigned inside this assembly.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Types.Utility;

namespace RENTELIO.Selderex.Client.Game.Types;

public class IntermissionDTO : PropertyChangedImplementation {
    private int? _Spectators;

    public List<PeriodStatisticsDTO> PeriodStatistics { get; internal set; }
    public List<GKPeriodStatisticsDTO> GKPeriodStatistics { get; internal set; }
    public BestPlayerBaseDTO BestPlayers { get; internal set; }
    public int? Spectators {
        get => this._Spectators;
        set {
            // Nullable comparison, so setting null while the value is already null raises no
            // PropertyChanged.
            if(this._Spectators == value) {
                return;
            }

            this._Spectators = value;
            RaisePropertyChanged(() => Spectators);
        }
    }
}
