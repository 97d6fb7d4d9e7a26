/*
 * Plain data: a name with a count and an allowed count.
 */
namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Types
{
    public class PlayerAccumulatedGM
    {
        public int Count { get; set; }
        public string Name { get; set; }
        public int Allowed { get; set; }
    }
}
