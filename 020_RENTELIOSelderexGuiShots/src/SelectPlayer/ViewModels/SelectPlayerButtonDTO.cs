using System.Text;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Shots.SelectPlayer.ViewModels
{
	public class SelectPlayerButtonDTO : NotificationObject
	{
		SelectedPlayer _Player;
		public SelectedPlayer Player
		{
			get
			{
				return _Player;
			}
			set
			{
				if (_Player == value) return;
				_Player = value;
				RaisePropertyChanged(() => Player);
				// IsVisible, ToolTip and Text depend on Player, so they are raised with it.
				RaisePropertyChanged(() => IsVisible);
				RaisePropertyChanged(() => ToolTip);
				RaisePropertyChanged(() => Text);
			}
		}

		public bool IsVisible => Player != null;

		public string ToolTip
		{
			get
			{
				StringBuilder sb = new StringBuilder();

				if (Player != null)
				{
					sb.AppendFormat("{0}", Player.DisplayNameFull);
					sb.AppendLine();
					sb.AppendFormat("Position: {0}", Player.PositionInGame);
					sb.AppendLine();
					// A known line shows as its numeric value, such as 2; a missing or Blank
					// line shows as its enum name, or an empty string when null.
					sb.AppendFormat("Line: {0}", (!Player.Line.HasValue || Player.Line == RENTELIO.Base.Enums.PlayerEnums.Line.Blank) ? Player.Line.ToString() : ((int)Player.Line.Value).ToString());
				}

				return sb.ToString();
			}
		}

		public string Text
		{
			get
			{
				if (Player != null)
				{
					// An empty button text means no player is assigned, and the button is then
					// hidden through IsVisible.
					return Player.JerseyNumber.ToString();
				}
				else
				{
					return string.Empty;
				}
			}
		}

		public SelectPlayerButtonDTO(SelectedPlayer p = null)
		{
			Player = p;
		}
	}
}
