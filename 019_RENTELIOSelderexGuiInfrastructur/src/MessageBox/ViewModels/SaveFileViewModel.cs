/*
 * Dialog view model that collects a file path for saving or opening. SetFileType fixes the default
 * name, extension and mode. The Browse command opens the matching Win32 file dialog, seeded with
 * those values. ValidateSave refuses the dialog while no file name is set. The title follows the
 * mode, so SetFileType announces it again.
 */
using System;
using Microsoft.Win32;
using Prism.Commands;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox.ViewModels
{
    /// <summary>
    /// File chooser of IMessageBoxService.SaveFile/OpenFile: the file name is typed or picked with
    /// Browse; OK returns it in SelectedFileName.
    /// </summary>
    public class SaveFileViewModel : DialogVMBase
    {
        private string _DefaultName;
        private string _Extension;
        private FileHandlingMode _Mode;

        public SaveFileViewModel()
        {
            BrowseCommand = new DelegateCommand(performBrowse);
        }

        public DelegateCommand BrowseCommand { get; private set; }

        public string Title => Translator.Translate(_Mode == FileHandlingMode.Save ? "Save file" : "Open file");
        public string Browse_Label => Translator.Translate("Browse...");

        private string _SelectedFileName;
        public string SelectedFileName
        {
            get { return _SelectedFileName; }
            set
            {
                if (_SelectedFileName == value) return;
                _SelectedFileName = value;
                RaisePropertyChanged(() => SelectedFileName);
            }
        }

        /// <summary>
        /// The extension may be given with or without its dot ("selderex", ".selderex").
        /// </summary>
        public void SetFileType(string defaultName, string defaultExtension, FileHandlingMode mode)
        {
            _DefaultName = defaultName;
            // Null becomes empty and every leading dot is removed: "..selderex" and ".selderex"
            // both become "selderex", so the filter below never gets a doubled dot.
            _Extension = (defaultExtension ?? string.Empty).TrimStart('.');
            _Mode = mode;
            RaisePropertyChanged(() => Title);
        }

        private void performBrowse()
        {
            FileDialog dlg;
            if (_Mode == FileHandlingMode.Save)
            {
                dlg = new SaveFileDialog();
            }
            else
            {
                dlg = new OpenFileDialog();
            }
            dlg.FileName = _DefaultName ?? string.Empty;
            dlg.DefaultExt = _Extension;
            // With an empty extension no filter is set, instead of building the pattern "*.|*.".
            if (_Extension.Length > 0)
            {
                dlg.Filter = string.Format("*.{0}|*.{0}", _Extension);
            }
            // ShowDialog returns a nullable bool, and only true (OK) changes the selection, so
            // cancelling keeps a name typed earlier.
            if (dlg.ShowDialog() == true)
            {
                SelectedFileName = dlg.FileName;
            }
        }

        protected override void ValidateSave()
        {
            if (SelectedFileName.IsNullOrEmpty())
            {
                throw new MessageException("Please choose a file");
            }
        }
    }
}
