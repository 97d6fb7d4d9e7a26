/*
 * Assignment type with an id, a name, and counts of referees and linesmen.
 */
namespace RENTELIO.Selderex.Client.Game.Types;

public class RefereeAssignmentType
{
    public int Id { get; internal set; }
    public string Name { get; internal set; }
    public int RefereeCount { get; internal set; }
    public int LinesMenCount { get; internal set; }

}
