/*
 * Writes a shift table to the first worksheet. Row 1 holds two merged group titles, over columns
 * 2–5 and 6–9. Row 2 holds "Team" and the bucket labels 5/10/15/20, once for each group. Below
 * those, each team gets a row of Home counts followed by Guest counts. Process reads the list that
 * SetData stores, so SetData must be called first.
 */
using System;
using System.Collections.Generic;
using Syncfusion.XlsIO;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.AdminTool.Reports.Types;

// ReSharper disable once CheckNamespace
namespace RENTELIO.Selderex.Client.AdminTool.Reports.ReportCreator;

internal class ToIShiftReportExcel : XlsBase
{
    private List<TeamStats> TeamStats;

    public void SetData(List<TeamStats> data) => TeamStats = data;

    /// <summary>
    /// Unlike GoalSummaryExcel, this name is a fixed string and is not translated.
    /// </summary>
    protected override string GetName() => "ToIShiftReport";

    protected override void Process()
    {
        var sheet = WorkBook.Worksheets[0];
        var row = 1;

        // set headers
        row = SetHeaders(sheet, row);

        // set data
        row = SetItems(sheet, row, TeamStats);

        sheet.AutoFit(12);
    }

    private int SetHeaders(IWorksheet sheet, int row)
    {
        var col = 1;
        // Column 1 stays empty on the title row, above "Team", so the first group starts at column
        // 2.
        col++;
        // Merges columns 2–5 for the first group. Adding 4 then moves to 6, so the second merge
        // covers 6–9.
        sheet.Range[row, col, row, col + 3].Merge();
        // The interpolation writes the enum member's name.
        sheet.Range[row, col].Text = $"Shifts by {ClientEnums.Type.ToIHome}";
        sheet.Range[row, col].CellStyle.Font.Bold = true;
        sheet.Range[row, col].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        col += 4;
        sheet.Range[row, col, row, col + 3].Merge();
        sheet.Range[row, col].Text = $"Shifts by {ClientEnums.Type.ToIGuest}";
        sheet.Range[row, col].CellStyle.Font.Bold = true;
        sheet.Range[row, col].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        // This is the second header row, which holds one label per column underneath the merged
        // titles.
        row++;
        col = 1;
        sheet.SetAsHeader(row, col++, "Team");
        sheet.SetAsHeader(row, col, "5");
        sheet.Range[row, col++].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        sheet.SetAsHeader(row, col, "10");
        sheet.Range[row, col++].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        sheet.SetAsHeader(row, col, "15");
        sheet.Range[row, col++].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        sheet.SetAsHeader(row, col, "20");
        sheet.Range[row, col++].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        sheet.SetAsHeader(row, col, "5");
        sheet.Range[row, col++].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        sheet.SetAsHeader(row, col, "10");
        sheet.Range[row, col++].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        sheet.SetAsHeader(row, col, "15");
        sheet.Range[row, col++].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        sheet.SetAsHeader(row, col, "20");
        sheet.Range[row, col++].CellStyle.HorizontalAlignment = ExcelHAlign.HAlignCenter;
        // Returns 3, the row after the two header rows.
        return row + 1;
    }

    private int SetItems(IWorksheet sheet, int row, List<TeamStats> data)
    {
        // This extra increment turns the 3 into 4, so row 3 stays blank and the first team lands
        // on row 4.
        row++;
        foreach (var teamStats in data)
        {
            var col = 1;
            // The counts are written as text through ToString, in the column order Home 5/10/15/20
            // and then Guest 5/10/15/20, which matches the headers.
            sheet.Range[row, col++].Text = teamStats.TeamName;
            sheet.Range[row, col++].Text = teamStats.Home.FiveSeconds.ToString();
            sheet.Range[row, col++].Text = teamStats.Home.TenSeconds.ToString();
            sheet.Range[row, col++].Text = teamStats.Home.FifteenSeconds.ToString();
            sheet.Range[row, col++].Text = teamStats.Home.TwentySeconds.ToString();
            sheet.Range[row, col++].Text = teamStats.Guest.FiveSeconds.ToString();
            sheet.Range[row, col++].Text = teamStats.Guest.TenSeconds.ToString();
            sheet.Range[row, col++].Text = teamStats.Guest.FifteenSeconds.ToString();
            sheet.Range[row, col++].Text = teamStats.Guest.TwentySeconds.ToString();
            row++;
        }
        return row;
    }
}
