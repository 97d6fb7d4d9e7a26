/*
 * Fills the game's preview from one XML element. Attributes become scalar fields, home and guest
 * team info, and venue. The group display name comes from the game's own information, so that must
 * be loaded before Parse runs. Each child section goes to its own sub-parser, whose result is
 * stored on the preview.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Game.Domain;
using RENTELIO.Statistics.SingleGame.Game.Domain.GamePreview;

namespace RENTELIO.Statistics.SingleGame.Game.GameFileParser.Preview
{
    // ReSharper disable once ClassNeverInstantiated.Global
    internal class GamePreviewParser
    {
        public Domain.Game Game { get; private set; }

        /// <summary>
        /// Parse writes into the GamePreview object already on this game rather than creating one.
        /// </summary>
        public GamePreviewParser(Domain.Game game)
        {
            this.Game = game;
        }


        public void Parse(XElement e)
        {
            // A missing preview element leaves the preview unchanged.
            if (e == null)
            {
                return;
            }

            this.Game.GamePreview.Show = e.ReadABool("Show");
            this.Game.GamePreview.CreatedAt = e.ReadAStringNull("CreatedAt");

            this.Game.GamePreview.GameDate = e.ReadADateNull("GameDate");
            this.Game.GamePreview.GameTime = e.ReadADateNull("GameTime");
            this.Game.GamePreview.GameId = e.ReadAIntNull("GameId");
            this.Game.GamePreview.GroupId = e.ReadAIntNull("GroupId");
            this.Game.GamePreview.StatEntityId = e.ReadAIntNull("StatEntityId");

            // Fresh TeamInfo objects replace any earlier ones.
            this.Game.GamePreview.Home = new TeamInfo
            {
                Name = e.ReadAStringNull("Home"),
                ShortName = e.ReadAStringNull("HomeShort")
            };
            this.Game.GamePreview.Guest = new TeamInfo
            {
                Name = e.ReadAStringNull("Guest"),
                ShortName = e.ReadAStringNull("GuestShort"),
            };

            this.Game.GamePreview.VenueName = e.ReadAStringNull("VenueName");
            // Read from the game's information rather than the element, so Information.Group must
            // already be set.
            this.Game.GamePreview.GroupDisplayName = this.Game.Information.Group.DisplayName;

            // Element returns null when a child is absent, and that null is passed to the
            // sub-parser.
            this.Game.GamePreview.Matchups = new MatchupParser().Parse(e.Element("Matchups"));
            this.Game.GamePreview.HeadToHead = new HeadToHeadParser().Parse(e.Element("HeadToHeads"));
            this.Game.GamePreview.KeysToTheGame = new KeysToTheGameParser().Parse(e.Element("KeysToTheGame"));
            this.Game.GamePreview.TopScoringPlayers = new TopScoringPlayerParser().Parse(e.Element("TopScoringPlayers"));
            this.Game.GamePreview.Comparisons = new ComparisonsParser().Parse(e.Element("Comparisons"));
        }
    }
}
