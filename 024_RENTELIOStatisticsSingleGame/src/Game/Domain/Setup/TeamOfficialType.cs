namespace RENTELIO.Statistics.SingleGame.Game.Domain.Setup
{
    /// <summary>
    /// Setup/TeamOfficialTypes/Type: a role a team official can have in the game.
    /// </summary>
    public class TeamOfficialType
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
    }
}
