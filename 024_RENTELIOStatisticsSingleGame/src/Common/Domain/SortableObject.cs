namespace RENTELIO.Statistics.SingleGame.Common.Domain
{
    /// <summary>
    /// Sort keys run from FirstSort through LastSort in order of priority, when list comparers use
    /// them.
    /// </summary>
    public abstract class SortableObject
    {
        /// <summary>
        /// Used to compare in sort of lists
        /// </summary>
        public abstract int FirstSort { get; }
        /// <summary>
        /// Used to compare in sort of lists
        /// </summary>
        public abstract int SecondSort { get; }
        /// <summary>
        /// Used to compare in sort of lists
        /// </summary>
        public abstract int ThirdSort { get; }

        /// <summary>
        /// Used to compare in sort of lists
        /// </summary>
        public abstract int LastSort { get; }
    }
}
