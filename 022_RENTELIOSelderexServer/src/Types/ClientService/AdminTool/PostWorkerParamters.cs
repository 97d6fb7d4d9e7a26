/*
 * Holds the game ids sent to PostGameIds, plus two flags that select which follow-up work is
 * requested.
 */
using System;
using System.Collections.Generic;

namespace RENTELIO.Selderex.Server.Types.ClientService.AdminTool
{
    [Serializable]
    public class PostWorkerParamters
    {
        public List<int> GameIds { get; set; }
        public bool SendToCreateStreaks { get; set; }
        public bool SendToUpdateStats { get; set; }       
    }
}
