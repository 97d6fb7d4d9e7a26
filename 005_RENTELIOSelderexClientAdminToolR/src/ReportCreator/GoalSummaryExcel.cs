/*
 * Writes goal records into the first worksheet of the workbook that XlsBase supplies. Row 1 holds
 * the translated headers, and from row 2 down there is one row per goal, sorted by game number,
 * then period, then time in period. Process reads the list that Initialize stores, so Initialize
 * must be called before the report is processed.
 */
using System.Collections.Generic;
using System.Linq;
using Syncfusion.XlsIO;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Reports.Types;

// ReSharper disable once CheckNamespace
namespace RENTELIO.Selderex.Client.AdminTool.Reports.ReportCreator;

internal class GoalSummaryExcel : XlsBase
{
    /// <summary>
    /// Holds the goals in the order the caller supplied them. Sorting happens only when the rows
    /// are written.
    /// </summary>
    private List<GoalSummaryData> _GoalSummaryData;

    public GoalSummaryExcel() { }

    /// <summary>
    /// The report name is a translation key, so the name shown depends on the Translator.
    /// </summary>
    protected override string GetName() => Translator.Translate("GoalSummary");

    internal void Initialize(List<GoalSummaryData> gsd) => _GoalSummaryData = gsd;

    protected override void Process()
    {
        var sheet = WorkBook.Worksheets[0];
        var row = 1;
        // The headers take row 1, and setHeaders returns 2, so the goal rows start directly below
        // them.
        row = setHeaders(sheet, row);

        row = setItems(sheet, row, _GoalSummaryData);
    }

    /// <summary>
    /// Writes 17 header cells on one row. Their order must match the order of the Set calls in
    /// setItems, or the values land under the wrong headers. Returns the next free row.
    /// </summary>
    private int setHeaders(IWorksheet sheet, int row)
    {
        var col = 1;
        sheet.SetAsHeader(row, col++, Translator.Translate("Gameno"));
        sheet.SetAsHeader(row, col++, Translator.Translate("HomeId"));
        sheet.SetAsHeader(row, col++, Translator.Translate("HomeName"));
        sheet.SetAsHeader(row, col++, Translator.Translate("GuestId"));
        sheet.SetAsHeader(row, col++, Translator.Translate("GuestName"));
        sheet.SetAsHeader(row, col++, Translator.Translate("ScoringTeamId"));
        sheet.SetAsHeader(row, col++, Translator.Translate("TimeInPeriod"));
        sheet.SetAsHeader(row, col++, Translator.Translate("PeriodNo"));
        sheet.SetAsHeader(row, col++, Translator.Translate("GameSituation"));
        sheet.SetAsHeader(row, col++, Translator.Translate("RinkXPos"));
        sheet.SetAsHeader(row, col++, Translator.Translate("RinkYPos"));
        sheet.SetAsHeader(row, col++, Translator.Translate("PuckInGoalXPos"));
        sheet.SetAsHeader(row, col++, Translator.Translate("PuckInGoalYPos"));
        sheet.SetAsHeader(row, col++, Translator.Translate("CausingSituationId"));
        sheet.SetAsHeader(row, col++, Translator.Translate("CausingSituationTypeId"));
        sheet.SetAsHeader(row, col++, Translator.Translate("ShotTypeId"));
        sheet.SetAsHeader(row, col++, Translator.Translate("EmptyNetGoal"));

        return row + 1;
    }

    /// <summary>
    /// col is declared outside the loop so that its last value reaches AutoFit. After any goal it
    /// is 18, one past the 17 written columns. With an empty list it stays 1.
    /// </summary>
    private int setItems(IWorksheet sheet, int row, List<GoalSummaryData> reportdata)
    {
        var col = 1;
        // The three keys sort by game first, then period within a game, then time within a period.
        // For example, game 3 period 1 comes before game 3 period 2, whatever the times are.
        foreach (var goal in reportdata.OrderBy(x => x.GameNumber).ThenBy(x => x.PeriodNumber).ThenBy(x => x.TimeInPeriod))
        {
            col = 1;
            sheet.Set(row, col++, goal.GameNumber);
            sheet.Set(row, col++, goal.HomeTeamId);
            sheet.Set(row, col++, goal.HomeTeamName);
            sheet.Set(row, col++, goal.GuestTeamId);
            sheet.Set(row, col++, goal.GuestTeamName);
            sheet.Set(row, col++, goal.ScoringTeamId);
            sheet.Set(row, col++, goal.TimeInPeriod);
            sheet.Set(row, col++, goal.PeriodNumber);
            // The situation is written as the enum member's name, not as its numeric value.
            sheet.Set(row, col++, goal.GameSituation.ToString());
            // Only the four position columns pass the extra argument 2 to Set.
            sheet.Set(row, col++, goal.XPosRink, 2);
            sheet.Set(row, col++, goal.YPosRink, 2);
            sheet.Set(row, col++, goal.XPosPuckInGoal, 2);
            sheet.Set(row, col++, goal.YPosPuckInGoal, 2);
            sheet.Set(row, col++, goal.CausingSituationId);
            sheet.Set(row, col++, goal.CausingSituationTypeId);
            sheet.Set(row, col++, goal.ShotTypeId);
            // Holds the empty-net flag that SummaryReportDataScript derives from the opposing side
            // having no goalkeeper.
            sheet.Set(row, col++, goal.IsENG);
            row++;
        }
        sheet.AutoFit(col);
        return row;
    }
}
