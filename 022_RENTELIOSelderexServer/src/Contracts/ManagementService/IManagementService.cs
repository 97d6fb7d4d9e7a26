/*
 * Exposes request-reply operations that list current connections and clear either one connection
 * by id or all of them.
 */
using System.Collections.Generic;
using System.ServiceModel;
using RENTELIO.Selderex.Server.Types.ManagementService;

namespace RENTELIO.Selderex.Server.Contracts.ManagementService
{
    [ServiceContract]
    public interface IManagementService
    {
        [OperationContract]
        IList<ConnectionInfo> CurrentConnections();

        [OperationContract]
        void Clear(string id);

        [OperationContract]
        void ClearAll();
    }
}
