/*
 * Two enums, each numbered from zero in declaration order, so Add and All are both 0.
 */
namespace RENTELIO.Selderex.Client.Common.CommonTypes
{
    public enum ChangeType
    {
        Add,
        Delete,
        Edit
    }

    public enum EnabledSelectPlayers
    {
        All,
        OnlyPlayers,
        OnlyGK
    }
}
