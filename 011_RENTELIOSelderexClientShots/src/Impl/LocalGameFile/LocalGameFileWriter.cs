/*
 * Turns shot-tracking changes (periods, actions, deletes, player edits and report publications)
 * into GameEvent XML elements and appends them to the local game file. Each public Write method
 * fills an EventAttributes with the ids it needs and passes its inner elements to addEvent.
 * addEvent adds only the attributes that are set and the non-null children, then appends the
 * element while holding a lock on the writer.
 */
using RENTELIO.Selderex.Client.Shots.Contracts;
using RENTELIO.Selderex.Client.Shots.Types;
using System;
using System.Xml.Linq;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Statistics.SingleGame.Shots;
using System.Linq;
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.CommonTypes.ReportManager;
using RENTELIO.Types.Enums;
using RENTELIO.Base.Enums;

namespace RENTELIO.Selderex.Client.Shots.Impl.LocalGameFile
{

	internal static class EventAttributesExtensions
	{

		/// <summary>
		/// A null attribute set gives an empty list, and each null property is left out, so the
		/// event carries only the ids the caller set.
		/// </summary>
		public static List<XAttribute> GetAsXml(this EventAttributes x)
		{
			var list = new List<XAttribute>();

			if (x != null)
			{
				if (x.PeriodNumber != null) list.Add(new XAttribute("Period", x.PeriodNumber.Value));
				if (x.TeamId != null) list.Add(new XAttribute("TeamId", x.TeamId.Value));
				if (x.EditEventId != null && x.EditEventId.Value != 0) list.Add(new XAttribute("EditEventId", x.EditEventId.Value));     // '0'	does not work anyway...
				if (x.DeleteEventId != null) list.Add(new XAttribute("DeleteEventId", x.DeleteEventId.Value));
			}

			return list;
		}

	}

	internal class EventAttributes
	{
		internal int? PeriodNumber { get; set; }
		internal int? TeamId { get; set; }
		internal int? EditEventId { get; set; }
		internal int? DeleteEventId { get; set; }
	}

	public class LocalGameFileWriter : ShotImplementationBase, ILocalGameFileWriter
	{

		public LocalGameFileWriter()
		{
		}

		protected override void performInit()
		{
			//no init needed
		}

		private void addEvent(ShotFileEvent type, EventAttributes attribs, List<XElement> inner)
		{
			var gameEventElement = new XElement("GameEvent", new XAttribute("Type", type));
			var atts = attribs.GetAsXml();
			if (atts != null && atts.Count > 0)
			{
				gameEventElement.Add(atts.Where(x => x != null));
			}

			if (inner != null && inner.Count > 0)
			{
				gameEventElement.Add(inner.Where(x => x != null));
			}

			// Locking the writer makes events from concurrent Write calls reach the game file one
			// at a time.
			lock (this)
			{
				LocalGameFile.AddEvent(gameEventElement);
			}
		}

		private void addEvent(ShotFileEvent type, EventAttributes attribs, params XElement[] inner)
		{
			// With no inner elements, as in WriteDeleteActionEvent, params gives an empty array,
			// so the event carries attributes only.
			addEvent(type, attribs, inner.ToList());
		}

		public void WritePeriodEvent(Period p, TeamEnums.Side hometeamSide, TeamEnums.SideOrigin origin)
		{
			addEvent(ShotFileEvent.Period, new EventAttributes(), p.ToEditXml(hometeamSide, origin));
		}
		public void WritePeriodDeleteEvent(Period p)
		{
			addEvent(ShotFileEvent.DeletePeriod, new EventAttributes(), p.ToDeleteXml());
		}

		public void WriteActionEvent(ActionBase action)
		{
			// An action Id of 0 writes no EditEventId attribute, because GetAsXml leaves zero out.
			var attribs = new EventAttributes()
			{
				PeriodNumber = action.Period.Number,
				TeamId = action.Team.Id,
				EditEventId = action.Id
			};
			addEvent(ShotFileEvent.Action, attribs, action.ToXml());
		}
		/// <summary>
		/// Deleting uses the Action type with only DeleteEventId set, without period or
		/// team.
		/// </summary>
		public void WriteDeleteActionEvent(int shotId)
		{
			var attribs = new EventAttributes()
			{
				DeleteEventId = shotId
			};
			addEvent(ShotFileEvent.Action, attribs);
		}

		public void WritePlayers(int teamid, List<ChangedPlayer> playerdiffs)
		{
			var list = new List<XElement>();

			// Edited players get both a delete and an edit element, with all deletes first and
			// then all edits. For example, Add A, Edit B, Delete C writes delete B, delete C, edit
			// A, edit B.
			list.AddRange(playerdiffs.Where(x => x.ChangeType == ChangeType.Delete || x.ChangeType == ChangeType.Edit).Select(x => x.Player.ToShotsDeleteXml()));
			list.AddRange(playerdiffs.Where(x => x.ChangeType == ChangeType.Edit || x.ChangeType == ChangeType.Add).Select(x => x.Player.ToShotsEditXml(x.NewJerseyNumber)));

			var attribs = new EventAttributes()
			{
				TeamId = teamid
			};
			addEvent(ShotFileEvent.Players, attribs, list);
		}

		public void WritePublishReport(ReportEnums.Game type, DateTime createdAt)
		{
			addEvent(ShotFileEvent.PublishReport, new EventAttributes(), type.ToXml(createdAt));
		}

	}

}
