/*
 * Forwards group updates and worker posts to the admin-tool server functions, translating each
 * client parameter object into its server form first.
 */
using RENTELIO.Selderex.Client.AdminTool.Contracts.ServerConnection;
using RENTELIO.Selderex.Client.AdminTool.Contracts.Update;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.AdminTool.Impl.Update
{
    internal class GroupUpdateService : AdminToolImplementationBase, IGroupUpdateService
    {
        #region private fields

        private IAdminToolServerFunctions _AdminToolServerFunctions;

        #endregion private fields

        #region ctor

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="asf"></param>
        public GroupUpdateService(IAdminToolServerFunctions asf)
        {
            _AdminToolServerFunctions = asf;
        }

        #endregion ctor

        #region init

        protected override void performInit() { }

        #endregion init

        #region public methods

        public void UpdateGroups(GroupUpdateParameter parameters)
        {
            // The translated parameters go to the server as they are, and this method returns
            // nothing.
            _AdminToolServerFunctions.UpdateGroups(parameters.Translate());
        }

        public ExecutionResult SendToWorkers(PostWorkerParamters param)
        {
            _AdminToolServerFunctions.PostGameIds(param.Translate());
            // The returned result is always new and empty and carries nothing from the post; an
            // exception from PostGameIds propagates instead.
            return new ExecutionResult();
        }

        #endregion public methods
    }
}
