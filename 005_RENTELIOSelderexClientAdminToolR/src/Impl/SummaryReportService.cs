/*
 * Builds goal summary exports from a list of game XML documents. Each method extracts data with
 * SummaryReportDataScript, resolves the output generator from the Unity container, hands the data
 * over through Initialize and then calls Run. GoalSummary works from scoring chances and can
 * exclude those flagged IsEng, while GoalSummaryExcel works from goal summary rows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.AdminTool.Reports.Contracts;
using RENTELIO.Selderex.Client.AdminTool.Reports.ReportCreator;
using RENTELIO.Selderex.Client.AdminTool.Reports.Types;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;

#nullable disable
namespace RENTELIO.Selderex.Client.AdminTool.Reports.Impl;

internal class SummaryReportService : ISummaryReportService
{
  private IUnityContainer _Container;

  public SummaryReportService(IUnityContainer _container) => this._Container = _container;

  public ExportContainer GoalSummary(
    List<XDocument> games,
    ShotSummaryType stype,
    bool includeENG)
  {
    RENTELIO.Selderex.Client.AdminTool.Reports.ReportCreator.GoalSummary goalSummary = this._Container.Resolve<RENTELIO.Selderex.Client.AdminTool.Reports.ReportCreator.GoalSummary>();
    ScoringChanceData scoringChanceData = new RENTELIO.Selderex.Client.AdminTool.Reports.ReportCreator.SummaryReportDataScript().RunChanceSummary(games);
    // When includeENG is false, chances with IsEng set are dropped before Initialize. The list is
    // replaced with a filtered copy rather than edited in place.
    if (!includeENG)
      scoringChanceData.ScoringChances = scoringChanceData.ScoringChances.Where<ScoringChance>((Func<ScoringChance, bool>) (x => !x.IsEng)).ToList<ScoringChance>();
    goalSummary.Initialize(scoringChanceData, stype);
    return goalSummary.Run();
  }

  public ExportContainer GoalSummaryExcel(List<XDocument> games)
  {
    List<GoalSummaryData> goalSummaryData = new RENTELIO.Selderex.Client.AdminTool.Reports.ReportCreator.SummaryReportDataScript().RunGoalSummary(games);
    GoalSummaryExcel goalSummaryExcel = this._Container.Resolve<GoalSummaryExcel>();
    goalSummaryExcel.Initialize(goalSummaryData);
    return goalSummaryExcel.Run();
  }
}
