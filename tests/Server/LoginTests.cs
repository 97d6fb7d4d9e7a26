/*
 * Logs in as reporter with the right password and checks the returned user details. It then logs
 * out, after which Ping on that context is refused, and a login with a wrong password is refused
 * with a message.
 */
using System;
using RENTELIO.Selderex.Proxy.Contracts;
using RENTELIO.Types.Infrastructure.Messages;
using Xunit;

namespace Selderex.Tests.Server
{
    [Collection(StandInServer.Collection)]
    public class LoginTests
    {
        [Fact]
        public void ARightPasswordLogsOnAndLogoutEndsTheContextAWrongOneIsRefused()
        {
            using var server = new StandInServer();
            var proxy = server.Proxy<ICommonClientProxy>();

            var login = proxy.Login("reporter", "puck2", new Version(1, 0), Environment.OSVersion);
            Assert.Equal(8, login.UserId);
            Assert.Equal("Rolf Reporter", login.CommonName);
            Assert.Single(login.SupportUsers);
            // Ping succeeds while the context is still logged on.
            proxy.Ping(login.Context);

            proxy.Logout(login.Context);
            // After Logout the same context is refused with NotLoggedOnException.
            Assert.Throws<NotLoggedOnException>(() => proxy.Ping(login.Context));

            var refused = Assert.Throws<MessageException>(() => proxy.Login("reporter", "puck3", new Version(1, 0), Environment.OSVersion));
            // The refusal text is the label of the first message in the exception.
            Assert.Equal("Wrong username or password", refused.Messages[0].Label);
        }
    }
}
