/*
 * Extension that returns false only for Group and true for every other presentation type.
 */
namespace RENTELIO.Base.Enums;

public static class TournamentEnumsExtensions
{
    public static bool NeedComposite(this TournamentEnums.PresentationType type) => type switch
    {
        TournamentEnums.PresentationType.Group => false,
        _ => true
    };
}
