/*
 * Disciplinary decision, document, instance and issue kinds. Most carry Swedish Description labels
 * for display, which are separate from the English member names.
 */
using System.ComponentModel;

namespace RENTELIO.Base.Enums;

public static class DisciplinaryEnums
{
    /// <summary>
    /// Values 1 to 9 with no zero member; SuspensionFine's label joins the labels of Suspension and
    /// Fine.
    /// </summary>
    public enum DisciplinaryDescisionTypeEnum
    {
        [Description("Avstängning")]
        Suspension = 1,

        [Description("Automatisk Avst.")]
        AutoSuspension = 2,

        [Description("Avstängning + Böter")]
        SuspensionFine = 3,

        [Description("Avvisning")]
        Rejection = 4,

        [Description("Böter")]
        Fine = 5,

        [Description("Ej prövningstillstånd")]
        NoLeaveToAppeal = 6,

        [Description("Ingen åtgärd")]
        NoAction = 7,

        [Description("Inhibition")]
        Inhibition = 8,

        [Description("Återremitera")]
        ReferBack = 9
    }

    public enum DisciplinaryDocumentTypeEnum
    {
        [Description("Anmälan")]
        Report = 1,

        [Description("Överklagande")]
        Appeals = 2,

        [Description("Kvitto")]
        Receipt = 3,

        [Description("Yttrande")]
        Opinion = 4,

        [Description("Beslut")]
        Descision = 5,

        [Description("Yttrandebegäran")]
        OpinionRequest = 6,

        [Description("Övrigt")]
        Other = 7
    }

    /// <summary>
    /// MatchPenalty's label is the full form of AutoSuspension's abbreviated label. SIF and RIN are
    /// 3 and 4 here, unlike the DistrictConstants ids 90 and 91, so the two sets of numbers are not
    /// interchangeable.
    /// </summary>
    public enum DisciplinaryInstanceEnum
    {
        [Description("Automatisk Avstängning")]
        MatchPenalty = 1,

        [Description("Distrikt/Region")]
        DistrictRegion = 2,

        [Description("SIF")]
        SIF = 3,

        [Description("RIN")]
        RIN = 4
    }

    public enum DisciplinaryIssueTypeEnum
    {
        [Description("Discipline Report")]
        DisciplineReport = 1,

        [Description("Report")]
        Report = 2
    }
}
