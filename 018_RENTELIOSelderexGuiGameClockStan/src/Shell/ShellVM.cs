/*
 * Window view model: a fixed title, an icon loaded from the application's resources and a header
 * that follows SetShellHeaderEvent.
 */
using System;
using System.Windows.Media.Imaging;

using Prism.Events;

using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;

namespace RENTELIO.Selderex.Gui.GameClock.StandAlone.Shell
{
    public class ShellVM : NotificationObject
    {
        private IGuiSetup _GuiSetup;
        private string _Header;

        public ShellVM(IEventAggregator ea, IGuiSetup guisetup)
        {
            // Subscribed in the constructor, so the header is empty until a page such as PeriodsVM
            // publishes one; each event replaces it.
            ea.GetEvent<SetShellHeaderEvent>().Subscribe(x =>
            {
                Header = x.Header;
            });
            _GuiSetup = guisetup;
        }

        public string WindowTitle
        {
            get { return string.Format("RENTELIO Selderex Game Clock"); }
        }

        public BitmapImage Icon
        {
            // Every read builds a new BitmapImage from the pack URI.
            get { return new BitmapImage(new Uri("pack://application:,,,/Resources/Icon.ico", UriKind.Absolute)); }
        }

        public string Header
        {
            get { return _Header; }
            set
            {
                if (_Header != value)
                {
                    _Header = value;
                    RaisePropertyChanged(() => Header);
                }
            }
        }
    }
}
