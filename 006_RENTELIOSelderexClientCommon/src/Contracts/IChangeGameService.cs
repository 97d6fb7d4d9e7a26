/*
 * A contract whose only member is Close.
 */
namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IChangeGameService
    {
        void Close();
    }
}
