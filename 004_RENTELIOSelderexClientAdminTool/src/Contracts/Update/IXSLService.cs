using System.Collections.Generic;
using RENTELIO.Selderex.Types.Base;

namespace RENTELIO.Selderex.Client.AdminTool.Contracts.Update
{
    /// <summary>
    /// Lists the XSL templates on the server by id and name and invalidates, meaning deletes, the
    /// chosen ones by id. Output caches built from them then need clearing.
    /// </summary>
    public interface IXSLService
    {
        /// <summary>
        /// Get all an the XSL files from  server ..
        /// </summary>
        /// <returns></returns>
        List<IdName> GetXslFiles();


        /// <summary>
        /// Invalidate the chosen XSL -Files ....
        /// </summary>
        /// <param name="xslIds"></param>
        void InvalidateXSLFiles(List<int> xslIds);
    }
}
