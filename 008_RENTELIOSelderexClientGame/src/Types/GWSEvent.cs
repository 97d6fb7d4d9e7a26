/*
 * Outcome of a GWS: whether it is decided, the winning Team, and its ordered GWSShot entries.
 */
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes;

namespace RENTELIO.Selderex.Client.Game.Types;

public class GWSEvent {
    public bool IsDecided { get; internal set; }
    public Team WinningTeam { get; internal set; }
    public List<GWSShot> Shots { get; internal set; }
}
