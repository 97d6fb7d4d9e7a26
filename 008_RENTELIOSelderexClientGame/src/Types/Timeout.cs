/*
 * Timeout event with no data beyond the GameEvent base.
 */
namespace RENTELIO.Selderex.Client.Game.Types;

public class Timeout : GameEvent { }
