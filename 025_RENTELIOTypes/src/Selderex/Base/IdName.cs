namespace RENTELIO.Selderex.Types.Base
{
    /// <summary>
    /// Id and name of a pick-list entry (season, venue) in the clients. Unlike
    /// RENTELIO.Types.Base.IdName the id may be missing, so callers read it through Id.Value.
    /// </summary>
    public class IdName
    {
        public int? Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
    }
}
