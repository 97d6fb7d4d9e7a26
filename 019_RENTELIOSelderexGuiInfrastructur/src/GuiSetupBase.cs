using System;
using System.Windows.Media.Imaging;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using Unity;

namespace RENTELIO.Selderex.Gui.Infrastructure
{
    /// <summary>
    /// IGuiSetup of the programs: names from the client configuration, images from this part's
    /// resources (Resources/Setup).
    /// </summary>
    public abstract class GuiSetupBase : IGuiSetup
    {
        private const string ImagePath = "RENTELIO.Selderex.Gui.Infrastructure;component/Resources/Setup/{0}.png";
        private const string PackApplication = "pack://application:,,,/";

        private IClientConfiguration _ClientConfiguration;
        [InjectionMethod]
        public void SetServices(IClientConfiguration cc)
        {
            _ClientConfiguration = cc;
        }

        /// <summary>
        /// True: the images are addressed by the full pack URI; false: by the component path
        /// relative to the application's pack root.
        /// </summary>
        protected virtual bool HasNewUriFormat => false;

        public string ApplicationName => _ClientConfiguration.ApplicationName;
        public string ClientName => _ClientConfiguration.ClientDirectoryName;

        private BitmapFrame _ApplicationIcon;
        public BitmapFrame ApplicationIcon => _ApplicationIcon ?? (_ApplicationIcon = loadImage("ApplicationIcon"));

        private BitmapFrame _Logo;
        public BitmapFrame Logo => _Logo ?? (_Logo = loadImage("Logo"));

        private BitmapFrame _TestModeLogo;
        public BitmapFrame TestModeLogo => _TestModeLogo ?? (_TestModeLogo = loadImage("TestModeLogo"));

        private BitmapFrame loadImage(string name)
        {
            string path = string.Format(ImagePath, name);
            Uri uri = HasNewUriFormat
                ? new Uri(PackApplication + path, UriKind.Absolute)
                : new Uri(new Uri(PackApplication), path);
            return BitmapFrame.Create(uri);
        }
    }
}
