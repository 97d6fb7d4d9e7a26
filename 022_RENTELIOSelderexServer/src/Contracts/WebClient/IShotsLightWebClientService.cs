/*
 * Lets a shots web client save an ActionBase event, fetch its action setup and list display
 * events.
 */
using System.ServiceModel;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.WebClientService;
using RENTELIO.Selderex.Server.Types.WebClientService.ShotsLight;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Contracts.WebClient
{
    [ServiceContract]
    public interface IShotsLightWebClientService
    {
        /// <summary>
        /// SaveEvent returns a GameInfoDTO rather than a bare ExecutionResult, so a successful save
        /// also hands game information back to the caller.
        /// </summary>
        [OperationContract]
        ExecutionResult<GameInfoDTO> SaveEvent(WebConnectionContext cc, ActionBase ab);

        [OperationContract]
        ExecutionResult<ActionSetupDTO> GetActionSetup(WebConnectionContext wcc);

        /// <summary>
        /// periodNo is nullable, so the contract lets callers omit a period.
        /// </summary>
        [OperationContract]
        ExecutionResult<System.Collections.Generic.List<ShotsLightDisplayEvent>> GetDisplayEvents(WebConnectionContext wcc, bool isHome, int? periodNo);
    }
}
