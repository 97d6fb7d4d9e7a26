/*
 * Models one lineup as goalkeeper, regular and extra slots, each a LineUpPlayerDTO that a view
 * binds to. A slot gets its fixed identity (tag, sort order, line, optional line sort and
 * position) through init, and its occupant through Player. Setting Player derives JerseyText and
 * raises notifications for the tooltip, brushes and position code, which are all computed from
 * that player. LineUpDTO only holds the three slot lists and joins them, goalkeepers first, so
 * slots can be looked up by tag.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Media;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common;
using CommonTypes = RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Types.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using System.Linq.Expressions;
using RENTELIO.Base.Extensions;

namespace RENTELIO.Selderex.Gui.Game.BeforeGame.Types
{
    public class LineUpPlayerDTO : NotificationObject
    {
        private ITranslator _Translator;
        
        public LineUpPlayerDTO(ITranslator translator)
        {
            _Translator = translator;
        }

        /// <summary>
        /// Each label returns an empty string when the slot was built with a null translator, so
        /// bindings never call Translate on null.
        /// </summary>
        public string Captain_Label { get { return _Translator == null ? string.Empty : _Translator.Translate("Captain"); } }
        public string Assistant_Label { get { return _Translator == null ? string.Empty : _Translator.Translate("Assisting Captain"); } }
        public string Starting_Label { get { return _Translator == null ? string.Empty : _Translator.Translate("Starting"); } }

        public string LD_Label { get { return _Translator == null ? string.Empty : _Translator.Translate("LD"); } }
        public string RD_Label { get { return _Translator == null ? string.Empty : _Translator.Translate("RD"); } }
        public string LW_Label { get { return _Translator == null ? string.Empty : _Translator.Translate("LW"); } }
        public string CE_Label { get { return _Translator == null ? string.Empty : _Translator.Translate("CE"); } }
        public string RW_Label { get { return _Translator == null ? string.Empty : _Translator.Translate("RW"); } }
        public string EG_Label { get { return _Translator == null ? string.Empty : _Translator.Translate("EG"); } }

        /// <summary>
        /// Tag, Sort, LineSort and Line are written only by init; Position can also be changed
        /// later through its public setter.
        /// </summary>
        public int? LineSort { get; private set; }
        public int Sort { get; private set; }
        public string Tag { get; private set; }

        private bool _Visible;
        public bool Visible
        {
            get
            {
                return _Visible;
            }

            set
            {
                // An unchanged value raises no notification.
                if (_Visible == value)
                {
                    return;
                }

                _Visible = value;
                RaisePropertyChanged(() => Visible);
            }
        }

        public PlayerEnums.Line Line { get; private set; }
        public PlayerEnums.Position? Position { get; set; }

        /// <summary>
        /// Red for a captain, orange for an assistant, transparent with no player or no captain
        /// role; a new brush is created on every read.
        /// </summary>
        public SolidColorBrush Border
        {
            get
            {
                var col = Colors.Transparent;
                if (Player != null && Player.Captain == PlayerEnums.CaptainType.Captain) col = Colors.Red;
                if (Player != null && Player.Captain == PlayerEnums.CaptainType.Assistant) col = Colors.Orange;

                return new SolidColorBrush(col);
            }
        }

        public SolidColorBrush Background
        {
            get
            {
                var col = Colors.White;
                // Light green marks a starting player; empty slots and non-starters stay white.
                if (Player != null && Player.Starting) col = Colors.LightGreen;

                return new SolidColorBrush(col);
            }
        }

        /// <summary>
        /// Built line by line: for a player with jersey 7 in LW who starts and captains, it reads
        /// "7: " plus the display name, "Pos: LW", "Line: " plus LineDisplay, then "Starting" and
        /// "Captain". Without a player, only the Pos and Line lines remain.
        /// </summary>
        public string ToolTip
        {
            get
            {
                var retval = string.Empty;

                if (Player != null)
                {
                    retval += string.Format("{0}: {1}\n", Player.JerseyNumber, Player.DisplayName);
                }

                // A null Position formats as an empty string, giving just "Pos: ".
                retval += string.Format("Pos: {0}\n", Position.ToString());
                retval += string.Format("Line: {0}", LineDisplay);

                if (Player != null)
                {
                    if (Player.Starting) { retval += "\nStarting"; }
                    if (Player.Captain == PlayerEnums.CaptainType.Captain) { retval += "\nCaptain"; }
                    if (Player.Captain == PlayerEnums.CaptainType.Assistant) { retval += "\nAssisting Captain"; }
                }

                return retval;
            }
        }

        public string LineDisplay
        {
            get
            {
                // GK and Extra show their enum names; every other line shows its numeric enum
                // value, for example "2" for a line whose value is 2.
                if (
                    Line == PlayerEnums.Line.GK ||
                    Line == PlayerEnums.Line.Extra)
                {
                    return Line.ToString();
                }
                else
                {
                    return ((int)Line).ToString();
                }
            }
        }

        private CommonTypes.PlayerDTO _Player;
        public CommonTypes.PlayerDTO Player
        {
            get { return _Player; }
            set
            {
                // There is no equality check, so every assignment, even of the same player,
                // refreshes JerseyText and raises all five notifications. Changes made inside the
                // PlayerDTO itself are not observed here.
                _Player = value;

                if (Player == null)
                {
                    JerseyText = string.Empty;
                }
                else
                {
                    JerseyText = Player.JerseyNumber.ToString();
                }

                RaisePropertyChanged(() => Player);
                RaisePropertyChanged(() => ToolTip);
                RaisePropertyChanged(() => Background);
                RaisePropertyChanged(() => Border);
                RaisePropertyChanged(() => PositionText);
            }
        }

        private string _JerseyText;
        public string JerseyText
        {
            get { return _JerseyText; }

            set
            {
                if (_JerseyText == value)
                {
                    return;
                }

                // The text is passed through StrKeepNumbers before it is stored; the Player setter
                // supplies either an empty string or the jersey number's text.
                _JerseyText = value.StrKeepNumbers();
                RaisePropertyChanged(() => JerseyText);
            }
        }

        public string PositionText
        {
            get
            {
                // Empty when there is no player or the player has no in-game position; otherwise
                // that position's Code.
                if (Player == null || Player.PositionInGame == null)
                {
                    return string.Empty;
                }
                else
                {
                    return Player.PositionInGame.Code;
                }

            }
        }

        /// <summary>
        /// lineSort and pos are optional and stay null when omitted.
        /// </summary>
        public void init(string tag, int sort, PlayerEnums.Line line, int? lineSort = null, PlayerEnums.Position? pos = null)
        {
            Tag = tag;
            Sort = sort;
            LineSort = lineSort;
            Line = line;

            Position = pos;
        }
    }

    public class LineUpDTO : NotificationObject
    {
        /// <summary>
        /// Searches all slots: returns null when no tag matches, and SingleOrDefault throws
        /// InvalidOperationException when two slots share the tag.
        /// </summary>
        public LineUpPlayerDTO GetByTag(string tag)
        {
            return AllPlayers.SingleOrDefault(x => x.Tag == tag);
        }


        public List<LineUpPlayerDTO> AllPlayers
        {
            get
            {
                // A new list is built on every read, in the order goalkeepers, regular, extra;
                // AddRange throws ArgumentNullException if any of the three lists is null.
                var retval = new List<LineUpPlayerDTO>();
                retval.AddRange(GKs);
                retval.AddRange(RegularPlayers);
                retval.AddRange(ExtraPlayers);
                return retval;
            }
        }

        public List<LineUpPlayerDTO> GKs { get; set; }
        public List<LineUpPlayerDTO> RegularPlayers { get; set; }
        public List<LineUpPlayerDTO> ExtraPlayers { get; set; }

        public LineUpDTO(
            List<LineUpPlayerDTO> gks,
            List<LineUpPlayerDTO> regular,
            List<LineUpPlayerDTO> extra
            )
        {
            GKs = gks;
            RegularPlayers = regular;
            ExtraPlayers = extra;
        }
    }
}
