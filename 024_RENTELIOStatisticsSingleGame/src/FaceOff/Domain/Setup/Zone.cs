/*
 * Reads zone setup from XML: each Zone child becomes a Zone with its Code, is passed through
 * ParseIdNameSortDesc with the same element, and the new batch is appended ordered by Sort.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using RENTELIO.Base.Enums;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Setup
{
	public class Zone : IdNameSortDescBase
	{
		public string Code { get; internal set; }
		public GameEnums.Zone Enum { get { return Id.ToEnum<GameEnums.Zone>(); } }
	}

	public class Zones : List<Zone>
	{
	}

	public static class ZoneExtension	
	{
		public static Zones Parse(this Zones obj, XElement node)
		{
			// Existing entries are kept, so calling Parse twice leaves two separately sorted
			// batches one after the other.
			obj.AddRange(node.Elements("Zone").Select(x =>
					new Zone
					{
						Code = x.ReadAString("Code")
					}.ParseIdNameSortDesc(x)
				).OrderBy(y => y.Sort).ToList());
			return obj;
		}
	}
}
