namespace RENTELIO.Selderex.Gui.Game.DuringGame.Types
{
    /// <summary>
    /// Kinds of player entries used in the goal and penalty shot event forms.
    /// </summary>
    public enum DuringPlayerDTOType
    {
        /// <summary>
        /// Goal A1/A1
        /// </summary>
        GA1A1,
        /// <summary>
        /// Goal. Positive team partly judged
        /// </summary>
        PosPart,
        /// <summary>
        /// Goal. Negative team partly judged
        /// </summary>
        NegPart,
        /// <summary>
        /// Goal. Positive team partly judged to goalie
        /// </summary>
        PosPartGoalie,
        /// <summary>
        /// Goal. Negative team partly judged to goalie
        /// </summary>
        NegPartGoalie,
        /// <summary>
        /// Penalty Shots
        /// </summary>
        PenaltyShooter,
    }
}
