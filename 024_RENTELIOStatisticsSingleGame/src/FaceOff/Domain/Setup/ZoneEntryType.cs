using System.Collections.Generic;
using RENTELIO.Base.Extensions;
using RENTELIO.Statistics.SingleGame.Common.Domain;

namespace RENTELIO.Statistics.SingleGame.FaceOff.Domain.Setup
{
    /// <summary>
    /// Entry type defined in setup; parsed events look it up by Id.
    /// </summary>
    public class ZoneEntryType : IdNameSortDescBase
    {
        
    }


    public class ZoneEntryTypes : List<ZoneEntryType> { }

    
}
