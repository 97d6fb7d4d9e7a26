/*
 * Player-related enums for captaincy, grants, handedness, levels, licenses, lines, positions,
 * transfers and player types. Values are explicit and often sparse, so a member is identified by
 * its number, not its declaration order.
 */
using System;
using System.ComponentModel;

namespace RENTELIO.Base.Enums;

public static class PlayerEnums
{
    public enum CaptainType
    {
        Captain = 1,

        Assistant = 2
    }

    public enum EGType
    {
        // Engangsersättning. Both news and transfers
        LumpSum = 1,

        // Fördelningssummor. Tranfser only
        DistributionSum = 2,

        // Fördelningssummor till NHL.  Transfers only
        NHLSum = 3,

        // Fördelningssummor till  NIU.  Transfers only
        NIUSum = 4
    }

    /// <summary>
    /// None is declared last but holds 0, the value of an unset field.
    /// </summary>
    public enum Handed
    {
        L = 1,

        R = 2,
        None = 0
    }

    /// <summary>
    /// Value 2 is unused and U9 is 14, so numeric order does not follow age; U16 equals
    /// PlayerConstants.PlayerLevelU16 (3).
    /// </summary>
    public enum Level
    {
        Knattar = 1,

        U16 = 3,

        U15 = 4,

        U14 = 5,

        U13 = 6,

        U12 = 7,

        U11 = 8,

        U10 = 9,

        J18 = 10,

        J20 = 11,

        Senior = 12,

        Veteran = 13,

        U9 = 14
    }

    public enum LicenseType
    {
        [Description("Standard Licens")]
        StandardLicense = 1,
        [Description("R-licens")]
        RLicense = 2,
        [Description("TKH-licens")]
        TKHLicense = 3
    }

    /// <summary>
    /// GK is 0, the default value; Blank and Powerplay1 have no Description label.
    /// </summary>
    public enum Line
    {
        [Description("Goalkeepers")]
        GK = 0,
        [Description("1st Line")]
        One = 1,
        [Description("2nd Line")]
        Two = 2,
        [Description("3rd Line")]
        Three = 3,
        [Description("4th Line")]
        Four = 4,
        [Description("Extra players")]
        Extra = 5,
        Blank = 6,
        Powerplay1 = 7
    }

    public enum PlayerExemptionApplicationStatus
    {
        Created = 1,
        Paid = 2,
        Approved = 3,
        Denied = 4,
    }

    /// <summary>
    /// GK is 0, so an unset Position reads as GK.
    /// </summary>
    public enum Position
    {
        GK = 0,

        LD = 1,

        RD = 2,

        LW = 3,

        CE = 4,

        RW = 5,
        
        EG = 6,
        None = 7,
        Forward = 8
    }

    /// <summary>
    /// Values jump from 4 to 11, leaving 5 to 10 unnamed.
    /// </summary>
    public enum TransferApplicationStatus
    {
        Initiated = 1,

        Paid = 2,

        SentToClub = 3,

        ApplicationComplete = 4,

        Approved = 11,

        DisApproved = 12
    }

    /// <summary>
    /// Values 5 and 6 are unnamed; the women's levels use 10 and 12 to 15.
    /// </summary>
    public enum TransferLevel
    {
        Elitserien = 1,

        Allsvenskan = 2,

        Division1 = 3,

        Division2AndBelow = 4,
        Abroad = 7,

        Youth = 8,

        Junior = 9,

        WomenRiks = 10,

        Veteran = 11,

        WomenDiv1 = 12,

        WomenDivision2AndBelow = 13,

        WomenYouth = 14,

        WomenJunior = 15

    }

    public enum TransferRequestPaymentStatus
    {
        None = 1,

        Free = 2,

        Forced = 3,

        Paid = 4
    }

    public enum TransferRequestStatus
    {
        Created = 1,
        ReadyToPerform = 2,
        Performed = 3,
        Cancelled = 4,
        Rollbacked = 5,
        Deleted = 6
    }

    /// <summary>
    /// Express has no Description, unlike the other three members.
    /// </summary>
    public enum TransferRequestType
    {
        [Description("Övergång")]
        Transfer = 1,
        [Description("Avtalsövergång")]
        TransferAndContract = 2,
        [Description("Avtalsförlängning")]
        Contract = 3,
        Express = 4
    }

    /// <summary>
    /// The obsolete members keep their values 5 and 7 to 10, interleaved with the current ones, so
    /// stored numbers in that range still convert to a named member.
    /// </summary>
    public enum TransferType
    {
        National = 1,
        International = 2,
        NHL = 3,
        Gymnasie = 4,
        TryOut = 6,
        ExistingITC = 11,
        SwedishReRegistration = 12,

        [Obsolete]
        LetterOfApproval = 5,
        [Obsolete]
        ApplySwedishPlayer = 7,
        [Obsolete]
        OnlyITC = 8,
        [Obsolete]
        SwedishPlayersAbroad = 9,
        [Obsolete]
        ForeignPlayersAbroad = 10
    }

    /// <summary>
    /// Starts at 1, unlike Position, where GK is 0; GK has no Description here.
    /// </summary>
    public enum Type
    {
        GK = 1,

        [Description("Defenseman")]
        D = 2,

        [Description("Forward")]
        F = 3
    }
}
