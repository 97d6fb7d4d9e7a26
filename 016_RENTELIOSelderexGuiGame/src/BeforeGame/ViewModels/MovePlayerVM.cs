/*
 * Backs a dialog that moves one player to another line and position. SetPlayer must run first: it
 * stores the player and team service, fills the line list and preselects the player's current line
 * and in-game position. A change of SelectedLine, handled in Me_PropertyChanged, rebuilds the
 * position list for that line and re-notifies IsLineSelected. ValidateSave rejects a missing line
 * or position, and performSave sends both to the team service's MovePlayerNEW.
 */
using System.Linq;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq.Expressions;
using System.Windows;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Game.Contracts;
using RENTELIO.Selderex.Client.Common;
using CommonTypes = RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Types.Utility;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using Unity;
using RENTELIO.Selderex.Gui.Common;
using RENTELIO.Base.Extensions;
using RENTELIO.Types.Enums;
using Prism.Commands;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.ViewModels
{
    public class MovePlayerVM : DialogVMBase
    {
        /// <summary>
        /// Set by SetPlayer, which must run before a save.
        /// </summary>
        private ITeamService _TeamService;
        #region Properties

        private CommonTypes.PlayerDTO _Player;

        // line
        private List<PlayerEnums.Line> _Lines;
        private PlayerEnums.Line? _SelectedLine;

        // position
        private List<PlayerEnums.Position> _Positions;
        private PlayerEnums.Position? _SelectedPosition;

        #endregion

        #region Constructor

        public MovePlayerVM() { }

        #endregion

        /// <summary>
        /// The player to move and the service of its team; the player's own line and position are
        /// chosen to start with.
        /// </summary>
        public void SetPlayer(CommonTypes.PlayerDTO player, ITeamService teamService)
        {
            // SelectedLine is set before SelectedPosition, so the position list for that line is
            // rebuilt before the position is picked. A player without an in-game position leaves
            // SelectedPosition null.
            _Player = player;
            _TeamService = teamService;
            bindLines();
            SelectedLine = player.Line;
            SelectedPosition = player.PositionInGame?.Enum;
        }

        #region Public Properties

        public string Header_Label
        {
            get
            {
                if (_Player == null)
                {
                    return string.Empty;
                }

                // Jersey number and display name fill the translated template.
                return Translator.Translate("Change position for {0}, {1}", _Player.JerseyNumber, _Player.DisplayName);
            }
        }

        public string Position_Label
        {
            get
            {
                return Translator.Translate("Position");
            }
        }

        public string Line_Label
        {
            get
            {
                return Translator.Translate("Line");
            }
        }

        #endregion

        #region Bindings

        private void bindLines()
        {
            // Every value of the Line enum is offered.
            Lines = EnumExtensions.GetEnumList<PlayerEnums.Line>();
        }

        private void bindPositions()
        {
            if (
                IsLineSelected)
            {
                // Worked cases: the GK line keeps only the GK position; Extra keeps everything but
                // GK, including None for the bench; any other line drops both GK and None.
                var retval = EnumExtensions.GetEnumList<PlayerEnums.Position>().AsEnumerable();

                // filter positions which can not be accessed by given line

                if (SelectedLine == PlayerEnums.Line.GK) 
                    retval = retval.Where(x => x == PlayerEnums.Position.GK);

                if (SelectedLine != PlayerEnums.Line.GK)
                    retval = retval.Where(x => x != PlayerEnums.Position.GK);

                // bench
                if (SelectedLine != PlayerEnums.Line.Extra)
                    retval = retval.Where(x => x != PlayerEnums.Position.None);

                Positions = retval.ToList();
            }
            else
            {
                // With no line chosen, the list is null rather than empty.
                Positions = null;
            }
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Only SelectedLine changes are acted on; other property changes pass through with no
        /// effect.
        /// </summary>
        protected override void Me_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == PropertySupport.ExtractPropertyName(() => SelectedLine))
            {
                // IsLineSelected is derived from SelectedLine and has no setter, so its
                // notification is raised here next to the rebuilt positions.
                bindPositions();

                // update other dependent properties
                RaisePropertyChanged(() => IsLineSelected);
            }
        }

        /// <summary>
        /// Both checks throw MessageException. performSave reads SelectedLine.Value and
        /// SelectedPosition.Value, so it depends on both having a value.
        /// </summary>
        protected override void ValidateSave()
        {
            if (SelectedLine == null)
            {
                throw new MessageException("You must select a line");
            }

            if (SelectedPosition == null)
            {
                throw new MessageException("You must select a position");
            }
        }

        protected override void performSave()
        {
            _TeamService.MovePlayerNEW(_Player, SelectedLine.Value, SelectedPosition.Value);
        }


        #endregion

        #region Public properties

        /// <summary>
        /// Mirrors SelectedLine having a value; bindPositions uses it to choose between a filtered
        /// list and null.
        /// </summary>
        public bool IsLineSelected { get { return SelectedLine.HasValue; } }

        public List<PlayerEnums.Line> Lines
        {
            get { return _Lines; }
            set
            {
                // Lists are compared by reference, so assigning a new list with the same contents
                // still notifies.
                if (_Lines == value) { return; }
                _Lines = value;
                RaisePropertyChanged(() => Lines);
            }
        }

        public PlayerEnums.Line? SelectedLine
        {
            get { return _SelectedLine; }
            set
            {
                // Setting the same line again raises nothing, so the positions are not rebuilt.
                if (_SelectedLine == value) { return; }
                _SelectedLine = value;
                RaisePropertyChanged(() => SelectedLine);
            }
        }

        public List<PlayerEnums.Position> Positions
        {
            get { return _Positions; }
            set
            {
                if (_Positions == value) { return; }
                _Positions = value;
                RaisePropertyChanged(() => Positions);
            }
        }

        public PlayerEnums.Position? SelectedPosition
        {
            get { return _SelectedPosition; }
            set
            {
                if (_SelectedPosition == value) { return; }
                _SelectedPosition = value;
                RaisePropertyChanged(() => SelectedPosition);
            }
        }

        #endregion
    }
}
