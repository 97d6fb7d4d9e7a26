/*
 * Builds the main navigation menu for the signed-in user and names the region its entries open in.
 * CreateMenu reads two rights from the login context and passes them as the last argument of each
 * entry: Update/Publish and PDF Reports follow CanUpdatePublishGames; Gamefiles, Other Reports and
 * System follow IsSysAdmin; Chat and Settings get true. MenuItems and the navigation handling come
 * from MenuVMBase.
 */
using Prism.Events;
using System.Windows.Media.Imaging;
using RENTELIO.Selderex.Client.Common.Contracts;
using RENTELIO.Selderex.Gui.AdminTool.Constants;
using RENTELIO.Selderex.Gui.AdminTool.GameFile.Views;
using RENTELIO.Selderex.Gui.AdminTool.Other.Views;
using RENTELIO.Selderex.Gui.AdminTool.PDFReports.Views;
using RENTELIO.Selderex.Gui.AdminTool.Settings.Views;
using RENTELIO.Selderex.Gui.AdminTool.SystemData.Views;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using ChatViews = RENTELIO.Selderex.Gui.AdminTool.Chat.Views;
using UpdateViews = RENTELIO.Selderex.Gui.AdminTool.Update.Views;

namespace RENTELIO.Selderex.Gui.AdminTool.Main.ViewModels
{
    public class MenuVM : MenuVMBase
    {
        private readonly IGuiSetup _GuiSetup;
        private readonly ILoginContext _LoginContext;
        public MenuVM(IGuiSetup gs, ILoginContext context, IEventAggregator eag)
        {
            _GuiSetup = gs;
            _LoginContext = context;
        }

        /// <summary>
        /// Entries are added in a fixed order, so the list holds Chat first and Settings last
        /// whatever the user's rights are.
        /// </summary>
        protected override void CreateMenu()
        {
            bool canUpdate = _LoginContext.User.CanUpdatePublishGames;
            bool isSysAdmin = _LoginContext.User.IsSysAdmin;

            var updatePublish = new MenuItem(Translator.Translate("Update/Publish"), typeof(UpdateViews.MainView).FullName, false, canUpdate);
            var pdfReports = new MenuItem(Translator.Translate("PDF Reports"), typeof(ReportsView).FullName, false, canUpdate);
            var downloads = new MenuItem(Translator.Translate("Gamefiles"), typeof(GamefilesView).FullName, false, isSysAdmin);
            var other = new MenuItem(Translator.Translate("Other Reports"), typeof(OtherReportsView).FullName, false, isSysAdmin);
            var sysData = new MenuItem(Translator.Translate("System"), typeof(SystemView).FullName, false, isSysAdmin);

            MenuItems.Add(new MenuItem(Translator.Translate("Chat"), typeof(ChatViews.MainView).FullName, false, true));
            MenuItems.Add(updatePublish);
            MenuItems.Add(pdfReports);
            MenuItems.Add(downloads);
            MenuItems.Add(other);
            MenuItems.Add(sysData);
            MenuItems.Add(new MenuItem(Translator.Translate("Settings"), typeof(SettingsView).FullName, false, true));
        }

        /// <summary>
        /// Menu targets open in the MainContent region, and the default view is the Chat main view,
        /// the same view as the first entry.
        /// </summary>
        protected override string ContentRegion => MainRegionNames.MainContent;
        protected override string DefaultViewName => typeof(ChatViews.MainView).FullName;
        public BitmapFrame Logo => _GuiSetup.Logo;
        /// <summary>
        /// Only forwards to the base class's navigation handling.
        /// </summary>
        public override void OnNavigatedTo(Prism.Regions.NavigationContext navigationContext)
        {
            base.OnNavigatedTo(navigationContext);
        }
    }
}
