/*
 * Referee categories, levels, statuses, statistics kinds and types, as explicit-valued enums, some
 * with display Descriptions.
 */
using System.ComponentModel;

namespace RENTELIO.Base.Enums;

public static class RefereeEnums
{
    /// <summary>
    /// Category and Level both name Region, District and Club, but with different values: 6 to 8
    /// here and 4 to 6 in Level.
    /// </summary>
    public enum Category
    {
        International = 1,
        Elitserien = 2,
        Allsvenskan = 3,
        Women = 4,
        Division1 = 5,
        Region = 6,
        District = 7,
        Club = 8,
    }

    /// <summary>
    /// Pending is declared first, but Accepted holds 1, so sorting by value puts Accepted before
    /// Pending; 0 has no member.
    /// </summary>
    public enum GameApplicationStatus
    {
        [Description("Väntar")]
        Pending = 2,
        [Description("Antagen")]
        Accepted = 1,
        [Description("Ej antagen")]
        Declined = 3,
    }

    public enum GameOfficialEvaluationType
    {
        Detailed = 1,
        Simple = 2,
    }

    public enum Level
    {
        L1 = 1,
        L2 = 2,
        L3 = 3,
        Region = 4,
        District = 5,
        Club = 6,
    }

    public enum RefereeStatisticsType
    {
        [Description("Calls By Offence")]
        CallsByOffence = 1,

        [Description("Calls By Referee")]
        CallsByReferee = 2,

        [Description("Penalties Called")]
        PenaltiesCalled = 3
    }

    public enum SeasonRegisterAction
    {
        None = 1,
        Register = 2,
        Retire = 3,
    }

    /// <summary>
    /// Must is 0, the default value, so an unset status reads as Must.
    /// </summary>
    public enum SeasonRegisterStatus
    {
        //Already registered
        Must = 0,

        Cant = 1,

        DontCare = 2,

        SameOnly = 3
    }
    
    public enum Sort
    {
        Sort1 = 1,
        Sort2 = 2,
    }

    /// <summary>
    /// Supervisor's display label is "Referee Coach", not its name; members 6 to 9 have no
    /// Description.
    /// </summary>
    public enum Type
    {
        [Description("Referee")]
        Referee = 1,
        [Description("Linesman")]
        Linesman = 2,
        [Description("TBD")]
        TBD = 3,
        [Description("Referee Coach")]
        Supervisor = 4,
        [Description("Administrator")]
        Administrator = 5,
        Additional = 6,
        OnIceOfficial = 7,
        BACKUP = 8,
        OfficialInPenaltyBox = 9
    }
}
