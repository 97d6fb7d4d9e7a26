/*
 * Implements the application's dialog service. Simple alerts and OK/Cancel prompts go through the
 * standard WPF MessageBox. Confirmations, errors, information and file selection each pair a view
 * model resolved from the Unity container with its own window, shown modally. Every method blocks
 * until the window closes and then reads the outcome from DialogResult or from the view model.
 * Texts pass through the translator before display, and the application name from IGuiSetup is the
 * default caption. Exceptions other than MessageException lead to a fatal dialog followed by a
 * forced shutdown.
 */
using Prism.Regions;
using System;
using System.Windows;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Logging;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Gui.Infrastructure.MessageBox.ViewModels;
using RENTELIO.Selderex.Gui.Infrastructure.MessageBox.Views;
using RENTELIO.Types.Contracts;
using Unity;

namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox
{
    class MessageBoxService : IMessageBoxService
    {
        IUnityContainer container;
        ITranslator Translator;
        IRegionManager _RegionManager;
        private string defaultcaption;
        private ILogService _LogService;
        /// <summary>
        /// Resolved lazily on first access and cached, so ILogService is not needed from the
        /// container when this service is constructed.
        /// </summary>
        public ILogService LogService
        {
            get
            {
                if (_LogService == null)
                {
                    _LogService = container.Resolve<ILogService>();
                }
                return _LogService;
            }
        }


        public MessageBoxService(IUnityContainer container, ITranslator t, IRegionManager rm, IGuiSetup guisetup)
        {
            this.container = container;
            this.Translator = t;
            this._RegionManager = rm;
            // The name is read once here, and later changes to ApplicationName do not reach the
            // default caption.
            this.defaultcaption = guisetup.ApplicationName;
        }
        /// <summary>
        /// Maps a closed confirm window to a result. A Yes or No click clears isCancel and returns
        /// Yes or No from dialogResult. Cancel, or closing the window without a button, leaves
        /// isCancel true or dialogResult null. The answer is then Cancel only if a cancel button
        /// was shown, otherwise No. Example: with cancel hidden, closing the window by its frame
        /// gives No.
        /// </summary>
        YesNoCancelResult getYesNoResult(bool? dialogResult, bool cancelButtonVisible, bool isCancel)
        {
            if (!isCancel)
            {
                if (dialogResult == true) return YesNoCancelResult.Yes;
                if (dialogResult == false) return YesNoCancelResult.No;
            }
            if (!cancelButtonVisible) return YesNoCancelResult.No;
            return YesNoCancelResult.Cancel;
        }
        public void Alert(string message)
        {
            this.Alert(message, defaultcaption);
        }

        public void Alert(string message, string caption)
        {
            System.Windows.MessageBox.Show(Translator.Translate(message), Translator.Translate(caption));
        }

        public OkCancelResult ConfirmDefaultDialog(string message)
        {
            return ConfirmDefaultDialog(message, defaultcaption);
        }
        public OkCancelResult ConfirmDefaultDialog(string message, string caption)
        {
            if (System.Windows.MessageBox.Show(Translator.Translate(message), Translator.Translate(caption), MessageBoxButton.OKCancel) == MessageBoxResult.OK)
            {
                return OkCancelResult.Ok;
            }
            return OkCancelResult.Cancel;
        }

        /// <summary>
        /// Custom button texts are passed on untranslated; only the message goes through the
        /// translator.
        /// </summary>
        public YesNoCancelResult Confirm(string message, bool showCancelButton, string yesBtnText = null, string noBtnText = null)
        {
            MessageConfirmViewModel VM = container.Resolve<MessageConfirmViewModel>();
            VM.SetMessage(Translator.Translate(message), showCancelButton, yesBtnText, noBtnText);
            MessageConfirmView WND = new MessageConfirmView(VM);
            WND.ShowDialog();
            return getYesNoResult(WND.DialogResult, showCancelButton, VM.IsCancel);
        }
        public YesNoCancelResult Confirm(RENTELIO.Types.Infrastructure.Messages.ExecutionResult er, string message, bool showCancelButton)
        {
            MessageConfirmViewModel VM = container.Resolve<MessageConfirmViewModel>();
            VM.SetResult(er, Translator.Translate(message), showCancelButton, null, null);
            MessageConfirmView WND = new MessageConfirmView(VM);
            WND.ShowDialog();
            return getYesNoResult(WND.DialogResult, showCancelButton, VM.IsCancel);
        }

        public void ShowException(Exception ex)
        {
            // MessageException carries user-facing messages and leaves the application running,
            // while any other exception is treated as fatal.
            if (ex is RENTELIO.Types.Infrastructure.Messages.MessageException) showMessageException(ex as RENTELIO.Types.Infrastructure.Messages.MessageException);
            else showErrorException(ex);

        }
        void showErrorException(Exception ex)
        {
            FatalErrorViewModel vm = new FatalErrorViewModel(ex, Translator);
            FatalErrorView v = new FatalErrorView(vm);
            v.ShowDialog();
            // Runs only after the fatal dialog has closed, so the user can copy or open the
            // details before the application stops.
            container.Resolve<IShutdownService>().ForceShutdown();
        }
        void showMessageException(RENTELIO.Types.Infrastructure.Messages.MessageException ex)
        {
            MessageErrorViewModel VM = container.Resolve<MessageErrorViewModel>();
            VM.SetException(ex);
            MessageErrorView WND = new MessageErrorView(VM);
            WND.ShowDialog();
        }
        public void ShowResult(RENTELIO.Types.Infrastructure.Messages.ExecutionResult er)
        {
            MessageErrorViewModel VM = container.Resolve<MessageErrorViewModel>();
            VM.SetResult(er);
            MessageErrorView WND = new MessageErrorView(VM);
            WND.ShowDialog();
        }
        public void ShowInformation(string infotext, string header = null)
        {
            MessageInfoViewModel VM = container.Resolve<MessageInfoViewModel>();
            // The header is translated only when one is given; a null header lets the view model
            // fall back to its own translated default.
            if (header != null) header = Translator.Translate(header);
            VM.setInfoText(Translator.Translate(infotext), header);
            MessageInfoView WND = new MessageInfoView(VM);
            WND.ShowDialog();
        }
        public string SaveFile(string defaultName, string defaultExtension)
        {
            SaveFileViewModel vm = container.Resolve<SaveFileViewModel>();
            vm.SetFileType(defaultName, defaultExtension, FileHandlingMode.Save);
            SaveFileView wnd = new SaveFileView(vm);
            wnd.ShowDialog();
            // Any DialogResult other than true, including false or null from closing the window,
            // makes the method return null.
            if (wnd.DialogResult == true)
            {
                return vm.SelectedFileName;
            }
            return null;
        }

        /// <summary>
        /// Same flow as SaveFile, but Open mode is passed to the same view model and window type.
        /// </summary>
        public string OpenFile(string defaultName, string defaultExtension)
        {
            SaveFileViewModel vm = container.Resolve<SaveFileViewModel>();
            vm.SetFileType(defaultName, defaultExtension, FileHandlingMode.Open);
            SaveFileView wnd = new SaveFileView(vm);
            wnd.ShowDialog();
            if (wnd.DialogResult == true)
            {
                return vm.SelectedFileName;
            }
            return null;
        }
    }
}
