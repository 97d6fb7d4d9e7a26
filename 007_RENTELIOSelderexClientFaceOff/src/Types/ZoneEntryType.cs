namespace RENTELIO.Selderex.Client.FaceOff.Types
{
    /// <summary>
    /// Zone entry type of the game setup; the id is written with a zone entry and shown as its
    /// shortcut key.
    /// </summary>
    public class ZoneEntryType
    {
        public int Id { get; internal set; }
        public string Name { get; internal set; }
        public string Description { get; internal set; }
        public int Sort { get; internal set; }
    }

    public static class ZoneEntryTypeExtensions
    {
        /// <summary>
        /// Builds a client ZoneEntryType from an engine entry type; the engine type must not be
        /// null.
        /// </summary>
        public static ZoneEntryType Translate(this Statistics.SingleGame.FaceOff.Domain.Setup.ZoneEntryType t)
        {
            return new ZoneEntryType()
            {
                Id = t.Id,
                Name = t.Name,
                Description = t.Description,
                Sort = t.Sort
            };
        }
    }
}
