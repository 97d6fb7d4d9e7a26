/*
 * Wraps one SelectedPlayer for a player button: the button is visible only while a player is set,
 * and its tooltip is built from the player's jersey number, name, position and line.
 */
using Prism.Commands;
using System.ComponentModel;
using System.Linq.Expressions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Game.DuringGame.ViewModels
{
	public class SelectPlayerButton : NotificationObject
	{
		private SelectedPlayer _Player;

		public SelectedPlayer Player
		{
			get { return _Player; }
			set
			{
				// Setting the same reference does nothing; any change also raises IsVisible,
				// because IsVisible is derived from Player.
				if (_Player == value) return;
				_Player = value;

				RaisePropertyChanged(() => Player);
				RaisePropertyChanged(() => IsVisible);
			}
		}

		public string ToolTip
		{
			get
			{
				if (Player == null) return string.Empty;

				string toolTip = string.Format("{0}: {1}",
					Player.JerseyNumber,
					Player.DisplayName);

				toolTip += string.Format("\nPosition: {0}", Player.PositionInGame.ToString());

				if (Player.Line != null && Player.Line != RENTELIO.Base.Enums.PlayerEnums.Line.Blank)
					toolTip += string.Format("\nLine: {0}", (int)Player.Line);

				return toolTip;
			}
		}

		public DelegateCommand<SelectedPlayer> PlayerSelected { get; set; }

		public bool IsVisible
		{
			get { return Player != null; }
		}
		public SelectPlayerButton(SelectedPlayer p)
		{
			Player = p;
		}

		public void SetPlayer(SelectedPlayer p)
		{
			Player = p;
		}
	}
}
