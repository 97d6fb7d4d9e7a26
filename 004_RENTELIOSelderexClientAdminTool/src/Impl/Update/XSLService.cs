/*
 * Gives the admin tool the server's list of XSL files, fetched once and sorted by name, and
 * forwards invalidation requests for given XSL ids to the server.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Selderex.Client.AdminTool.Contracts.ServerConnection;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Update;
using RENTELIO.Selderex.Types.Base;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.Update
{
    internal class XSLService : AdminToolImplementationBase, IXSLService
    {
        #region private fields

        private IAdminToolServerFunctions _AdminToolServerFunctions;

        /// <summary>
        /// Cache of the sorted list; it stays null until the first GetXslFiles call.
        /// </summary>
        private List<IdName> XslFiles;

        #endregion private fields

        #region ctor

        public XSLService(IAdminToolServerFunctions atsf)
        {
            _AdminToolServerFunctions = atsf;
        }

        #endregion ctor

        #region init

        protected override void performInit()
        {
        }

        #endregion init

        #region public methods

        public List<IdName> GetXslFiles()
        {
            // Later calls return the same cached list object, so a change a caller makes to it
            // shows in every later result.
            if (XslFiles == null)
                XslFiles = _AdminToolServerFunctions.GetXSLFiles()
                    .OrderBy(x => x.Name)
                    .ToList();

            return XslFiles;
        }

        public void InvalidateXSLFiles(List<int> xslIds)
        {
            // The cached list is not cleared here, so GetXslFiles keeps returning the list from
            // its first call.
            _AdminToolServerFunctions.InvalidateXSLFiles(xslIds);
        }

        #endregion public methods
    }
}
