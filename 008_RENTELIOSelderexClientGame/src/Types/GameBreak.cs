/*
 * Client-side game break type, plus an extension that copies a domain GameBreak into it field by
 * field.
 */
using RENTELIO.Base.Enums;
using RENTELIO.Statistics.SingleGame.Game.Domain.Setup;

namespace RENTELIO.Selderex.Client.Game.Types
{
  internal static class GameBreakExtensions
  {
    internal static GameBreak Translate(this RENTELIO.Statistics.SingleGame.Game.Domain.Setup.GameBreak gb)
    {
      return new Selderex.Client.Game.Types.GameBreak()
      {
        Id = gb.Id,
        Name = gb.Name,
        Code = gb.Code,
        Description = gb.Description,
        Type = gb.Type,
        SelectTeam = gb.SelectTeam,
      };
    }
  }

  public class GameBreak
  {
    /// <summary>
    /// Id, Code, Name and Description can be set only inside this assembly, while SelectTeam and
    /// the nullable Type have public setters.
    /// </summary>
    public int Id { get; internal set; }
    public string Code { get; internal set; }
    public string Name { get; internal set; }
    public string Description { get; internal set; }
    public bool SelectTeam { get;  set; }
    public GameEnums.GameBreakType? Type { get; set; }

  }
}
