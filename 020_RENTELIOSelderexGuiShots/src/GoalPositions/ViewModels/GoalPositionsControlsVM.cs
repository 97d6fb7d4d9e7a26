/*
 * View model for the goalkeeper control buttons. It only supplies tooltip texts, translated again
 * each time a property is read.
 */
using Prism.Events;
using Prism.Regions;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;

namespace RENTELIO.Selderex.Gui.Shots.GoalPositions.ViewModels
{
  public class GoalPositionsControlsVM : ViewModelBase, IRegionMemberLifetime
  {
    private IEventAggregator _EventAggregator;

    public GoalPositionsControlsVM(IEventAggregator eag)
    {
      _EventAggregator = eag;
    }

    /// <summary>
    /// Both rotate buttons share the same tooltip text.
    /// </summary>
    public string RotateCCWButton_ToolTip { get { return Translator.Translate("Rotate goal keeper"); } }
    public string RotateCWButton_ToolTip { get { return Translator.Translate("Rotate goal keeper"); } }
    public string ReloadButton_ToolTip { get { return Translator.Translate("Change goal keeper position"); } }
  }
}
