namespace RENTELIO.Types.Constants
{
    public static class GameConstants
    {
        /// <summary>
        /// Most players of one team on the ice at once: five skaters and the goalkeeper.
        /// </summary>
        public const int OnIceMaxPlayerCount = 6;

        /// <summary>
        /// Fewest players of one team on the ice, however many penalties it serves: three skaters
        /// and the goalkeeper.
        /// </summary>
        public const int OnIceMinimumPlayerCount = 4;

        /// <summary>
        /// Skaters of one team on the ice at full strength, goalkeeper not counted.
        /// </summary>
        public const int OnIceMaxSkaterCount = 5;

        /// <summary>
        /// Fewest skaters of one team on the ice, goalkeeper not counted.
        /// </summary>
        public const int OnIceMinSkaterCount = 3;
    }
}
