using System;
using System.Collections.Generic;
using System.Linq;
using Syncfusion.XlsIO;
using RENTELIO.Selderex.Client.AdminTool.Reports.Types;

// ReSharper disable once CheckNamespace
namespace RENTELIO.Selderex.Client.AdminTool.Reports.ReportCreator;

/// <summary>
/// The goal summary of many games as a workbook: a plot of where the chances were taken from, or
/// statistics of the chances by action type and by shot type.
/// </summary>
internal class GoalSummary : XlsBase
{
    /// <summary>
    /// The positions are fixed to one side, on a 60 by 30 rink; each plot cell covers a square of
    /// this many units, so the plot is 30 columns by 15 rows.
    /// </summary>
    private const double CellSize = 2.0D;
    private const double RinkLength = 60.0D;
    private const double RinkWidth = 30.0D;

    private ScoringChanceData _ScoringChanceData;
    private ShotSummaryType _Type;

    public GoalSummary() { }

    protected override string GetName() => Translator.Translate(_Type == ShotSummaryType.Plot ? "GoalSummaryPlot" : "GoalSummaryStatistics");

    internal void Initialize(ScoringChanceData scd, ShotSummaryType stype)
    {
        _ScoringChanceData = scd;
        _Type = stype;
    }

    protected override void Process()
    {
        var sheet = WorkBook.Worksheets[0];
        var row = 1;
        row = setTitle(sheet, row);

        if (_Type == ShotSummaryType.Plot)
            row = setPlot(sheet, row);
        else
            row = setStatistics(sheet, row);
    }

    /// <summary>
    /// Group and number of chances, then one blank row.
    /// </summary>
    private int setTitle(IWorksheet sheet, int row)
    {
        sheet.SetAsLargeHeader(row, 1, Translator.Translate("GoalSummary"));
        row++;
        sheet.SetAsHeader(row, 1, Translator.Translate("Group"));
        sheet.Set(row, 2, _ScoringChanceData.Group);
        row++;
        sheet.SetAsHeader(row, 1, Translator.Translate("Chances"));
        sheet.Set(row, 2, _ScoringChanceData.ScoringChances.Count);
        return row + 2;
    }

    /// <summary>
    /// One grid per action type, each cell holding the number of chances taken from its square;
    /// chances without a position are left out of the grid.
    /// </summary>
    private int setPlot(IWorksheet sheet, int row)
    {
        var cols = (int) (RinkLength / CellSize);
        var rows = (int) (RinkWidth / CellSize);

        foreach (var actionType in _ScoringChanceData.ActionTypes.OrderBy(x => x.Sort))
        {
            var chances = _ScoringChanceData.ScoringChances
                .Where(x => (int) x.ChanceType == actionType.Id && x.XPosRink.HasValue && x.YPosRink.HasValue)
                .ToList();

            sheet.SetAsHeader(row, 1, actionType.Name);
            sheet.Set(row, 2, chances.Count);
            row++;

            var counts = new int[rows, cols];
            foreach (var chance in chances)
            {
                counts[toCell(chance.YPosRink.Value, rows), toCell(chance.XPosRink.Value, cols)]++;
            }

            for (int r = 0; r < rows; r++)
            {
                for (int c = 0; c < cols; c++)
                {
                    if (counts[r, c] > 0)
                        sheet.Set(row + r, c + 1, counts[r, c]);
                    sheet.Range[row + r, c + 1].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
                }
            }
            row += rows + 1;
        }
        return row;
    }

    /// <summary>
    /// A position on the far edge, or outside the rink, goes into the nearest cell.
    /// </summary>
    private static int toCell(double pos, int cells)
    {
        var cell = (int) Math.Floor(pos / CellSize);
        return Math.Max(0, Math.Min(cells - 1, cell));
    }

    /// <summary>
    /// Chances by action type, then goals by shot type; shot types no goal was scored with are
    /// listed with 0.
    /// </summary>
    private int setStatistics(IWorksheet sheet, int row)
    {
        sheet.SetAsHeader(row, 1, Translator.Translate("ActionType"));
        sheet.SetAsHeader(row, 2, Translator.Translate("Chances"));
        sheet.SetAsHeader(row, 3, Translator.Translate("EmptyNetGoal"));
        row++;
        foreach (var actionType in _ScoringChanceData.ActionTypes.OrderBy(x => x.Sort))
        {
            var chances = _ScoringChanceData.ScoringChances.Where(x => (int) x.ChanceType == actionType.Id).ToList();
            sheet.Set(row, 1, actionType.Name);
            sheet.Set(row, 2, chances.Count);
            sheet.Set(row, 3, chances.Count(x => x.IsEng));
            row++;
        }
        row++;

        sheet.SetAsHeader(row, 1, Translator.Translate("ShotType"));
        sheet.SetAsHeader(row, 2, Translator.Translate("Goals"));
        row++;
        foreach (KeyValuePair<int, string> shotType in _ScoringChanceData.ShotTypes.OrderBy(x => x.Key))
        {
            sheet.Set(row, 1, shotType.Value);
            sheet.Set(row, 2, _ScoringChanceData.ScoringChances.Count(x => x.ShotTypeId == shotType.Key));
            row++;
        }

        sheet.AutoFit(3);
        return row;
    }
}
