/*
 * Check returns a nullable bool, giving three outcomes; Update is a separate call.
 */
namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IUpdateService
    {
        bool? Check();
        void Update();
    }
}
