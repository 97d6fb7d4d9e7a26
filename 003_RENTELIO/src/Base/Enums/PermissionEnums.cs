/*
 * Permission attachment kinds and permission types; the type members carry Swedish Description
 * labels for display.
 */
using System.ComponentModel;

namespace RENTELIO.Base.Enums;

public static class PermissionEnums
{
    public enum PermissionAttachmentType
    {
        Link = 1,
        Document = 2
    }

    public enum PermissionTypeEnum
    {
        [Description("Internationella tillstånd")]
        InternationalGames = 1,
        [Description("Nationella tillstånd")]
        NationalGames = 2
    }
}
