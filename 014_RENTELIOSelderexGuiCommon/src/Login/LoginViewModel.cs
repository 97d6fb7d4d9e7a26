/*
 * Drives the login screen. Each navigation to the view reloads the cached users and clears the
 * selection, the local flag and the password. LoginCommand receives the PasswordBox itself and
 * chooses a local or remote connection from IsLocal. A remote login first runs an update check and
 * then logs in under a status message, while a local login needs a cached user. On success the
 * username is checked for a birthday greeting and the shell's main region navigates to the view
 * shown after login; Cancel asks the shutdown service to close the application.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Imaging;
using Prism.Commands;
using Prism.Regions;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Types;
using RENTELIO.Types.Enums;
using RENTELIO.Types.Infrastructure.Messages;
using Unity;
using ConnectionType = RENTELIO.Types.Enums.ConnectionEnums.ConnectionType;

namespace RENTELIO.Selderex.Gui.Common.Login
{
    public class LoginViewModel : ViewModelBase, INavigationAware, IRegionMemberLifetime
    {
        private IUnityContainer _Container = null;
        private IClientConfiguration _ClientConfig = null;
        private IGuiSetup _GuiSetup = null;
        private ILoginService _LoginService = null;
        private IRegionManager _RegionManager = null;
        private IShutdownService _ShutdownService = null;
        private IStatusService _StatusService = null;

        private IList<SELDEREXUser> _Users = null;
        private SELDEREXUser _SelectedUser = null;
        private string _SelectedUserText = null; // TextBox doesn't accept SELDEREXUser (requires string)...
        private string _Password = null;
        private bool _IsLocal = false; // defaults to false

        public LoginViewModel(IUnityContainer container, IClientConfiguration cc,
            IGuiSetup gs, ILoginService ls, IRegionManager rm, IShutdownService shs, IStatusService sts)
        {
            _Container = container;
            _ClientConfig = cc;
            _GuiSetup = gs;
            _LoginService = ls;
            _RegionManager = rm;
            _ShutdownService = shs;
            _StatusService = sts;

            // The command parameter is the PasswordBox itself because its Password property cannot
            // be data bound, so PerformLogin reads the password from the box and not from the
            // Password property.
            LoginCommand = new DelegateCommand<PasswordBox>(this.PerformLogin);
            CancelCommand = new DelegateCommand(performCancelCommand);
            ForgotPasswordCommand = new DelegateCommand(performShowAdmPage);
        }

        #region Properties

        public string CurrentVersion
        {
            get { return Translator.Translate("{0} Version: {1}.{2}", _GuiSetup.ApplicationName, _ApplicationVersion.Major, _ApplicationVersion.Minor); }
        }

        #region Texts

        public string Header_Label
        {
            get { return Translator.Translate("Login"); }
        }
        public string Username_Label
        {
            get { return Translator.Translate("Username"); }
        }
        public string Password_Label
        {
            get { return Translator.Translate("Password"); }
        }
        public string Local_Label
        {
            get { return Translator.Translate("Local"); }
        }
        public string Login_Label
        {
            get { return Translator.Translate("Login"); }
        }
        public string Cancel_Label
        {
            get { return Translator.Translate("Cancel"); }
        }
        public string Label_ForgotPassword
        {
            get { return Translator.Translate("Glömt lösenordet?"); }
        }

        #endregion
        #region Commands

        public DelegateCommand<PasswordBox> LoginCommand { get; private set; }
        public DelegateCommand CancelCommand { get; private set; }
        public DelegateCommand ForgotPasswordCommand { get; private set; }

        #endregion
        #region Data

        public BitmapFrame Logo
        {
            get
            {
                // The startup arguments provider is resolved from the container on every read, and
                // test mode switches to the separate test logo.
                if (_Container.Resolve<IStartupArgumentsProvider>().IsTestMode)
                    return _GuiSetup.TestModeLogo;
                return _GuiSetup.Logo;
            }
        }

        private void init()
        {
            // The first delegate loads the cached users. The second applies them and clears the
            // selection, the local flag and the password, so a new visit does not keep the
            // previous choice.
            Call(() =>
            {
                // получаем лист USERS
                return _LoginService.GetAllCachedUsers();

            }, (usr) =>
            {
                SelectedUser = null;
                Users = usr;
                IsLocal = false;
                Password = string.Empty;
            });
        }

        private void performShowAdmPage()
        {
            // Opens the password reset page in the default browser; UseShellExecute is needed for
            // a URL to be started as a process.
            Process.Start(new ProcessStartInfo("https://adm.example/login.aspx?ForgotPassword=True") { UseShellExecute = true });
        }

        #endregion

        public IList<SELDEREXUser> Users
        {
            get { return _Users; }
            set { if (_Users == value) { return; } _Users = value; RaisePropertyChanged(() => Users); }
        }
        public SELDEREXUser SelectedUser
        {
            get { return _SelectedUser; }
            set { if (_SelectedUser == value) { return; } _SelectedUser = value; RaisePropertyChanged(() => SelectedUser); }
        }
        public string SelectedUserText
        {
            get { return _SelectedUserText; }
            set { if (_SelectedUserText == value) { return; } _SelectedUserText = value; RaisePropertyChanged(() => SelectedUserText); }
        }
        public string Password
        {
            get { return _Password; }
            set { if (_Password == value) { return; } _Password = value; RaisePropertyChanged(() => Password); }
        }
        public bool IsLocal
        {
            get { return _IsLocal; }
            set
            {
                if (_IsLocal == value) { return; }
                _IsLocal = value;
                RaisePropertyChanged(() => IsLocal);
            }
        }

        #endregion
        #region System properties

        /// <summary>
        /// Read on each access from the assembly containing this class; it is sent with every login
        /// and shown in CurrentVersion.
        /// </summary>
        private Version _ApplicationVersion
        {
            get { return Assembly.GetExecutingAssembly().GetName().Version; }
        }
        public OperatingSystem OSVersion
        {
            get { return Environment.OSVersion; }
        }

        #endregion
        #region Login

        public void PerformLogin(PasswordBox pwdBox)
        {
            CancelCommand.RaiseCanExecuteChanged();

            try
            {
                ConnectionType ctype = this.IsLocal ? ConnectionType.Local : ConnectionType.Remote;
                // With no cached user selected and no typed name there is nothing to log in with,
                // so the command ends silently.
                if (this.SelectedUser == null && this.SelectedUserText.IsNullOrEmpty())
                {
                    return;
                }
                // A typed name without a cached user can log in only remotely; the thrown
                // MessageException is caught below and handed to HandleException.
                if (this.SelectedUser == null && ctype == ConnectionType.Local)
                {
                    throw new MessageException("New users must not login offline");
                }

                if (ctype == ConnectionType.Remote)
                {
                    Call(() =>
                    {
                        // When Check returns true, the work returns null without contacting the
                        // server, and the second delegate treats that null as a request to run the
                        // update.
                        bool? updateisnotavail = this._Container.Resolve<IUpdateService>().Check();
                        if (updateisnotavail == true)
                        {
                            return null;
                        }

                        // The login runs inside the status service's Perform call with the given
                        // message, and its LoginContext becomes the result of the outer work.
                        return _StatusService.Perform("Connecting to server...", () =>
                        {
                            // A typed name becomes a fresh SELDEREXUser carrying only the username when
                            // no cached user is selected.
                            var usr = this.SelectedUser ?? new SELDEREXUser() { Username = this.SelectedUserText };
                            return _LoginService.LoginUser(usr, pwdBox.Password, _ApplicationVersion, this.OSVersion, ctype);
                        }
                        );

                    }, (x) =>
                    {
                        if (x is null) // Login failed due to update generating this.
                        {
                            _Container.Resolve<IUpdateService>().Update();
                        }
                        else
                        {
                            loginsuccessfull(x);
                        }

                    }
                    );
                }
                else
                {
                    Call(() =>
                    {
                        // A local login always uses the selected cached user, which the earlier
                        // check guarantees is not null.
                        return _LoginService.LoginUser(this.SelectedUser, pwdBox.Password, _ApplicationVersion, this.OSVersion, ctype);

                    }, loginsuccessfull);
                }
            }
            catch (Exception e)
            {
                HandleException(e);
            }
        }

        private void loginsuccessfull(LoginContext context)
        {
            this.performBirthdateCheck(context.User);

            switch (context.Type)
            {
                case ConnectionType.Local:
                case ConnectionType.Remote:
                    this._RegionManager.RequestNavigate("ShellMainRegion", "ViewAfterLogin");
                    break;
                // A connection type other than Local or Remote is rejected instead of navigating.
                default:
                    throw new ArgumentException("Context");
            }
        }

        /// <summary>
        /// Treats the first six characters of the username as a YYMMDD date in the 1900s. A
        /// username starting 850312 parses as 1985-03-12 and gets the greeting on 12 March of any
        /// year. The year matters only for validity: 010229 becomes 1901-02-29, which does not
        /// parse, so no greeting is shown.
        /// </summary>
        private void performBirthdateCheck(SELDEREXUser user)
        {
            // Names shorter than six characters are skipped so that the three Substring calls
            // cannot run past the end.
            if (user != null && user.Username.Length >= 6)
            {
                string yy = user.Username.Substring(0, 2);
                string mm = user.Username.Substring(2, 2);
                string dd = user.Username.Substring(4, 2);

                string sb = $"19{yy}-{mm}-{dd}";
                DateTime dt = DateTime.Today;
                if (DateTime.TryParse(sb, out dt))
                {
                    if (dt.Month == DateTime.Today.Month)
                    {
                        if (dt.Day == DateTime.Today.Day)
                        {
                            MessageBoxService.ShowInformation($"Happy Birthday {user.DisplayName}!!\nBest wishes from RENTELIO SELDEREX Development Team :-)");
                        }
                    }
                }
            }
        }

        #endregion
        #region LoginCancel

        private void performCancelCommand()
        {
            _ShutdownService.RequestShutdown();
        }

        #endregion
        #region Navigation

        /// <summary>
        /// Returning true lets the region reuse this view model instance instead of creating a new
        /// one for each navigation.
        /// </summary>
        public bool IsNavigationTarget(NavigationContext navigationContext)
        {
            return true;
        }
        public void OnNavigatedFrom(NavigationContext navigationContext)
        {
        }
        /// <summary>
        /// Reloading here, not in the constructor, refreshes the user list each time the login view
        /// is navigated to.
        /// </summary>
        public void OnNavigatedTo(NavigationContext navigationContext)
        {
            this.init();
        }

        #endregion
    }
}
