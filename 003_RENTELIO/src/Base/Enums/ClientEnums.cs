/*
 * Enums for client kinds and application connection kinds. Values are explicit, so member order
 * does not change the numbers.
 */
using System.ComponentModel;

namespace RENTELIO.Base.Enums;

public static class ClientEnums
{
    /// <summary>
    /// Members 1 to 22 carry Description labels for display. Members 23 to 35 have none, so code
    /// reading the attribute needs a fallback for them.
    /// </summary>
    public enum Type
    {
        [Description("Game")]
        Game = 1,

        [Description("Shots Home")]
        ShotsHome = 2,

        [Description("Shots Guest")]
        ShotsGuest = 3,

        [Description("Face-Off")]
        FaceOff = 4,

        [Description("ToI Home")]
        ToIHome = 5,

        [Description("ToI Guest")]
        ToIGuest = 6,

        [Description("Game Clock")]
        GameClock = 7,

        [Description("Admin-Tool")]
        AdminTool = 8,

        [Description("Shot Home Light")]
        ShotsHomeLight = 9,

        [Description("Shot Guest Light")]
        ShotsGuestLight = 10,

        [Description("Face-Off Light")]
        FaceOffLight = 11,

        [Description("Preliminary Roster")]
        PreliminaryRoster = 12,

        [Description("Production")]
        Production = 13,

        [Description("Test")]
        Test = 14,

        [Description("Melveria")]
        Melveria = 15,

        [Description("Development")]
        Development = 16,

        [Description("Demonstration")]
        Demonstration = 17,

        [Description("Valdavik")]
        Valdavik = 18,

        [Description("Marathon")]
        Marathon = 19,

        [Description("Web")]
        Web = 20,

        [Description("TalvoVia")]
        TalvoVia = 21,

        [Description("DravoVo")]
        DravoVo = 22,
        
        /// <summary>
        /// Declared after the described members, but it holds 0, the value of an unset field; it
        /// also has no Description.
        /// </summary>
        None = 0,
        Ticker = 23,
        GuestLive = 24,
        SpareLive = 25,
        MonitorLive = 26,
        CameraLive = 27,
        AnnouncerLive = 28,
        Industrial = 29,
        ExtControl = 30,
        Preview = 31,
        TR = 32,
        TA = 33,
        ClientControllerHome = 34,
        ClientControllerGuest = 35

    }

    /// <summary>
    /// No member has value 0, so a default ApplicationConnectionType names no member.
    /// </summary>
    public enum ApplicationConnectionType
    {
        WPF = 1,
        ISA = 2,
        WEB = 3
    }
}
