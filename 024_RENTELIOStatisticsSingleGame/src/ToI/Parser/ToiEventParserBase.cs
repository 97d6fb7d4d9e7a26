/*
 * Shares the create, edit and delete flow for team and clock events. A DeleteId removes that event
 * and nothing is created. Otherwise the new event is created, and an EditId then removes the event
 * it replaces, so an edit is an add followed by a delete.
 */
using System.Xml.Linq;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.ToI.Domain;

namespace RENTELIO.Statistics.SingleGame.ToI.Parser
{
    internal abstract class ToIEventParserBase : EventParserBase
    {
        protected abstract void CreateEvent(Domain.Game game);
        protected abstract void DeleteEvent(Domain.Game game, int eventId);

        public override void Run(Domain.Game game)
        {
            if (this.DeleteId.HasValue)
            {
                this.DeleteEvent(game, this.DeleteId.Value);
            }
            else
            {
                this.CreateEvent(game);
                if (this.EditId.HasValue)
                {
                    this.DeleteEvent(game, this.EditId.Value);
                }
            }
        }

        public ToIEventParserBase(System.Xml.Linq.XElement element)
            : base(element)
        {
        }
    }
}
