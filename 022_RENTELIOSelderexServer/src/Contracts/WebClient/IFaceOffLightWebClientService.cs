/*
 * Lets a face-off web client save an EventBase event and read back display events. periodNo is
 * nullable, so a caller may omit the period.
 */
using System.ServiceModel;
using RENTELIO.Selderex.Server.Types.ClientService;
using RENTELIO.Selderex.Server.Types.WebClientService.FaceOffLight;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Server.Contracts.WebClient
{
    [ServiceContract]
    public interface IFaceOffLightWebClientService
    {
        [OperationContract]
        ExecutionResult SaveFaceOffEvent(WebConnectionContext cc, EventBase ab);

        [OperationContract]
        ExecutionResult<System.Collections.Generic.List<FoLightDisplayEvent>> GetDisplayEvents(WebConnectionContext wcc, int? periodNo);
    }
}
