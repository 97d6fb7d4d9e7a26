/*
 * Holds the state of the Yes/No confirmation window, which has an optional Cancel button. The
 * service calls SetMessage or SetResult before showing the window. These set the title, the button
 * captions, cancel visibility and button width, and SetResult also sets a list of severity-tagged
 * items. Each of the four commands takes the window as parameter, records IsCancel, sets
 * DialogResult and closes the window. The caller reads DialogResult and IsCancel together, because
 * No and Cancel both leave DialogResult false.
 */
using System;
using Prism.Commands;
using System.Collections.Generic;
using System.Windows;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Types.Contracts;

namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox
{
    public class MessageConfirmViewModel : ViewModelBase
    {
        IGuiSetup guisetup;
        public MessageConfirmViewModel(IGuiSetup guisetup)
        {
            this.guisetup = guisetup;
            // Each command receives the window as its parameter, so it can set DialogResult and
            // close the window without the view model keeping a reference to it.
            EscapeCommand = new DelegateCommand<Window>(performEscapeCommand);
            YesCommand = new DelegateCommand<Window>(performYesCommand);
            NoCommand = new DelegateCommand<Window>(performNoCommand);
            CancelCommand = new DelegateCommand<Window>(performCancelCommand);

        }
        public DelegateCommand<Window> EscapeCommand { get; private set; }
        public DelegateCommand<Window> YesCommand { get; private set; }
        public DelegateCommand<Window> NoCommand { get; private set; }
        public DelegateCommand<Window> CancelCommand { get; private set; }
        public string Header
        {
            get
            {
                return guisetup.ApplicationName;
            }
        }
        public System.Windows.Media.Imaging.BitmapFrame Icon
        {
            get
            {
                return guisetup.ApplicationIcon;
            }
        }
        public string LabelCancelButton { get { return Translator.Translate("_Cancel"); } }

        private string _Yes_Title;
        public string Yes_Title
        {
            get { return _Yes_Title; }
            set
            {
                _Yes_Title = value;
                RaisePropertyChanged(() => Yes_Title);
            }
        }
        private string _No_Title;
        public string No_Title
        {
            get { return _No_Title; }
            set
            {
                _No_Title = value;
                RaisePropertyChanged(() => No_Title);
            }
        }
        private string title;
        public string Title
        {
            get { return title; }
            set
            {
                title = value;
                RaisePropertyChanged(() => Title);
            }
        }

        private bool _CancelButtonVisible;
        public bool CancelButtonVisible
        {
            get { return _CancelButtonVisible; }
            set
            {
                // The equality check skips a redundant change notification when the same
                // visibility is set again.
                if (_CancelButtonVisible == value) return;
                _CancelButtonVisible = value;
                RaisePropertyChanged(() => CancelButtonVisible);
            }
        }
        /// <summary>
        /// One display row per message; setMessages sets exactly one of the three flags on each
        /// item it creates.
        /// </summary>
        public class Item
        {
            public bool IsError { get; set; }
            public bool IsWarning { get; set; }
            public bool IsInfo { get; set; }
            public string Text { get; set; }
        }
        IList<Item> messages;
        public IList<Item> Messages
        {
            get { return messages; }
            set
            {
                messages = value;
                RaisePropertyChanged(() => Messages);
            }
        }
        /// <summary>
        /// Set to true by setCancelProperties and cleared only by the Yes and No commands, so a
        /// window closed any other way reads as cancelled.
        /// </summary>
        public bool IsCancel { get; private set; }

        /// <summary>
        /// Escape acts as Cancel when a cancel button is shown and as No otherwise, so it always
        /// yields a result the user could also pick with a button.
        /// </summary>
        private void performEscapeCommand(Window currentWindow)
        {
            if (CancelButtonVisible) performCancelCommand(currentWindow);
            else performNoCommand(currentWindow);
        }

        private void performYesCommand(Window currentWindow)
        {
            IsCancel = false;
            currentWindow.DialogResult = true;
            currentWindow.Close();
        }
        private void performNoCommand(Window currentWindow)
        {
            IsCancel = false;
            currentWindow.DialogResult = false;
            currentWindow.Close();
        }
        private void performCancelCommand(Window currentWindow)
        {
            IsCancel = true;
            // DialogResult is false exactly as for No; only IsCancel tells the two apart.
            currentWindow.DialogResult = false;
            currentWindow.Close();
        }
        private int _YesNoWidth = 90;
        public int YesNoWidth
        {
            get { return _YesNoWidth; }
            set
            {
                _YesNoWidth = value;
                RaisePropertyChanged(() => YesNoWidth);
            }

        }

        void setYesNoTile(string yesTitle, string noTitle)
        {
            // Supplied captions are shown as given; only the fallback captions "_Yes" and "_No" go
            // through the translator.
            if (yesTitle.IsNullOrEmpty()) Yes_Title = Translator.Translate("_Yes");
            else Yes_Title = yesTitle;

            if (noTitle.IsNullOrEmpty()) No_Title = Translator.Translate("_No");
            else No_Title = noTitle;


        }
        void setCancelProperties(bool cancelVisible)
        {
            this.CancelButtonVisible = cancelVisible;
            // Buttons are 125 wide when three are shown and 90 with only Yes and No, matching the
            // field's initial value.
            this.YesNoWidth = cancelVisible ? 125 : 90;
            // Reset on every setup, so a window closed without a button click is never read with a
            // stale value from an earlier use.
            IsCancel = true;
        }
        public void SetResult(RENTELIO.Types.Infrastructure.Messages.ExecutionResult er, string message, bool showCancelButton, string yesTitle = null, string noTitle = null)
        {
            setMessages(er.Messages);
            setYesNoTile(yesTitle, noTitle);
            Title = message;
            setCancelProperties(showCancelButton);
        }
        public void SetMessage(string message, bool showCancelButton, string yesTitle = null, string noTitle = null)
        {
            setYesNoTile(yesTitle, noTitle);
            // Clears any items left from an earlier SetResult call on this instance.
            this.Messages = null;
            this.Title = message;
            setCancelProperties(showCancelButton);
        }
        void setMessages(IList<RENTELIO.Types.Infrastructure.Messages.Message> messages)
        {
            IList<Item> TMP = new List<Item>();
            // Messages whose severity is not Info, Warning or Error are skipped and produce no
            // item; the list keeps the input order.
            foreach (var msg in messages)
            {
                var message = Translator.Translate(msg);
                switch (msg.Severity)
                {
                    case RENTELIO.Types.Infrastructure.Messages.Severity.Info:
                        TMP.Add(new Item { IsInfo = true, Text = message });
                        break;
                    case RENTELIO.Types.Infrastructure.Messages.Severity.Warning:
                        TMP.Add(new Item { IsWarning = true, Text = message });
                        break;
                    case RENTELIO.Types.Infrastructure.Messages.Severity.Error:
                        TMP.Add(new Item { IsError = true, Text = message });
                        break;
                }
            }
            this.Messages = TMP;
        }
    }
}
