/*
 * Tests offline log-in against the users file. Each test writes that file itself through
 * WriteUsersFile, then logs in with ConnectionType.Local or rewrites the file through
 * ICachedUserStore. NewProgram builds a second container that reads the same file, standing for a
 * client restart, because XDG_CONFIG_HOME still points at this test's folder.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Prism.Events;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Common.Events;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Extensions;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using Xunit;

namespace Selderex.Tests.ClientCommon
{
    /// <summary>
    /// Offline log-in checks the password against the hash a server log-in left in the users file.
    /// </summary>
    public class OfflineLoginTests : ClientCommonTestBase
    {
        static readonly Version ClientVersion = new Version(1, 0);

        /// <summary>The users file as CachedUserStore writes it after a server log-in of anna (id 7).</summary>
        void WriteUsersFile(params XElement[] more)
        {
            // The hash is made from "secret", and extra users passed in are appended as further
            // User elements.
            new XDocument(new XElement("Users",
                new XElement("User", new XAttribute("Id", 7), new XAttribute("Username", "anna"), new XAttribute("DisplayName", "Anna A"),
                    new XAttribute("HasOldSeasonAccess", "false"), new XAttribute("HasAdminAccess", "false"),
                    new XAttribute("Password", "secret".ToPasswordHash()), new XAttribute("LastSeasonId", 2024)),
                more)).Save(Config.UsersFileName);
        }

        /// <summary>
        /// The user comes from the users file as the log-in service reads it. Single throws if the
        /// name is missing or appears more than once.
        /// </summary>
        static SELDEREXUser Cached(IUnityContainer container, string username)
        {
            return container.Resolve<ILoginService>().GetAllCachedUsers().Single(x => x.Username == username);
        }

        [Fact]
        public void TheRightPasswordLogsTheCachedUserInOffline()
        {
            WriteUsersFile();
            var events = Container.Resolve<IEventAggregator>();
            UserLoggedInEvent loggedIn = null;
            ConnectionEnums.ConnectionStatus? status = null;
            // The true argument keeps the lambdas referenced by the event, so the subscriptions
            // are still alive when the log-in publishes.
            events.GetEvent<UserLoggedInEvent>().Subscribe(x => loggedIn = x, true);
            events.GetEvent<ConnectionStatusChangedEvent>().Subscribe(x => status = x.Status, true);

            var context = Container.Resolve<ILoginService>().LoginUser(Cached(Container, "anna"), "secret", ClientVersion, ConnectionEnums.ConnectionType.Local);

            Assert.Equal(ConnectionEnums.ConnectionType.Local, context.Type);
            Assert.Equal(7, context.User.Id);
            // An offline context has no server connection.
            Assert.Null(context.ServerConnection);
            // The context is registered in the container as the very instance that LoginUser
            // returned.
            Assert.Same(context, Container.Resolve<ILoginContext>());
            Assert.Equal(7, loggedIn.UserId);
            Assert.Equal(ConnectionEnums.ConnectionStatus.Local, status);
        }

        [Fact]
        public void AWrongPasswordIsRefusedAndNobodyIsLoggedIn()
        {
            WriteUsersFile();
            var login = Container.Resolve<ILoginService>();
            UserLoggedInEvent loggedIn = null;
            Container.Resolve<IEventAggregator>().GetEvent<UserLoggedInEvent>().Subscribe(x => loggedIn = x, true);

            // "Secret" differs from the stored password only in case, and it is refused.
            var refused = Assert.Throws<MessageException>(() => login.LoginUser(Cached(Container, "anna"), "Secret", ClientVersion, ConnectionEnums.ConnectionType.Local));

            Assert.Contains("Wrong username or password", refused.Message);
            Assert.Null(loggedIn);
            // A refused log-in leaves no ILoginContext registered.
            Assert.False(Container.IsRegistered<ILoginContext>());
        }

        [Fact]
        public void AUserTheServerNeverAcceptedCannotLogInOffline()
        {
            // bo was added to the store but has no password hash yet, so not even an empty password lets him in.
            WriteUsersFile(new XElement("User", new XAttribute("Id", 8), new XAttribute("Username", "bo"), new XAttribute("DisplayName", "Bo B")));
            var login = Container.Resolve<ILoginService>();

            // bo has no Password attribute, and even an empty password is refused.
            Assert.Throws<MessageException>(() => login.LoginUser(Cached(Container, "bo"), "", ClientVersion, ConnectionEnums.ConnectionType.Local));
            // A user who is not in the file at all is refused too.
            Assert.Throws<MessageException>(() => login.LoginUser(new SELDEREXUser { Username = "new" }, "", ClientVersion, ConnectionEnums.ConnectionType.Local));
        }

        [Fact]
        public void TheUsersFileTheStoreRewritesStillLetsTheUserInAfterARestart()
        {
            WriteUsersFile();
            // Add rewrites the users file that anna was written to.
            Container.Resolve<ICachedUserStore>().Add(new SELDEREXUser { Id = 9, Username = "carl", DisplayName = "Carl C" });

            var restarted = NewProgram();
            Assert.Equal(new[] { "anna", "carl" }, restarted.Resolve<ILoginService>().GetAllCachedUsers().Select(x => x.Username).OrderBy(x => x));
            var anna = Cached(restarted, "anna");
            // LastSeasonId is kept through the store's rewrite.
            Assert.Equal(2024, anna.LastSeasonId);
            var context = restarted.Resolve<ILoginService>().LoginUser(anna, "secret", ClientVersion, ConnectionEnums.ConnectionType.Local);
            Assert.Equal(7, context.User.Id);
        }

        [Fact]
        public void AUsersFileAnotherProgramHoldsIsNotOverwrittenByTheNextSave()
        {
            WriteUsersFile();
            // FileShare.None holds the file exclusively, so reading it fails with an IOException
            // while the stream is open.
            using (new FileStream(Config.UsersFileName, FileMode.Open, FileAccess.ReadWrite, FileShare.None))
            {
                Assert.Throws<IOException>(() => Container.Resolve<ILoginService>().GetAllCachedUsers());
            }
            // The stream is closed here, so this save can write the file.
            Container.Resolve<ICachedUserStore>().Add(new SELDEREXUser { Id = 9, Username = "carl", DisplayName = "Carl C" });

            // A fresh program still finds anna next to carl, so the save after the failed read
            // kept anna's entry.
            Assert.Equal(new[] { "anna", "carl" }, NewProgram().Resolve<ILoginService>().GetAllCachedUsers().Select(x => x.Username).OrderBy(x => x));
        }
    }
}
