/*
 * Builds the content of the error/information dialog from a MessageException or an
 * ExecutionResult. Each message is translated and tagged by severity, and the title is chosen from
 * the most severe message present. The button reads as "Close" and performSave is empty, so the
 * dialog only displays results.
 */
using Prism.Commands;
using System.Collections.Generic;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Types.Contracts;

namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox
{
    public class MessageErrorViewModel : DialogVMBase
    {
        public override string OK_Label { get { return Translator.Translate("Close"); } }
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
        ITranslator translator;
        public MessageErrorViewModel(ITranslator translator, IGuiSetup guisetup)
        {
            this.translator = translator;
        }
        private string _Title;
        public string Title
        {
            get { return _Title; }
            set
            {
                if (_Title == value) return;
                _Title = value;
                RaisePropertyChanged(() => Title);
            }
        }
        public void SetException(RENTELIO.Types.Infrastructure.Messages.MessageException ex)
        {
            setMessages(ex.Messages);
        }
        public void SetResult(RENTELIO.Types.Infrastructure.Messages.ExecutionResult er)
        {
            setMessages(er.Messages);
        }
        /// <summary>
        /// Both public setters end up here, so the title and the list are rebuilt completely on
        /// each call.
        /// </summary>
        void setMessages(IList<RENTELIO.Types.Infrastructure.Messages.Message> messages)
        {
            bool HasErrors = false;
            bool HasWarnings = false;
            IList<Item> TMP = new List<Item>();
            foreach (var msg in messages)
            {
                var message = translator.Translate(msg);
                switch (msg.Severity)
                {
                    case RENTELIO.Types.Infrastructure.Messages.Severity.Info:
                        TMP.Add(new Item { IsInfo = true, Text = message });
                        break;
                    case RENTELIO.Types.Infrastructure.Messages.Severity.Warning:
                        TMP.Add(new Item { IsWarning = true, Text = message });
                        HasWarnings = true;
                        break;
                    case RENTELIO.Types.Infrastructure.Messages.Severity.Error:
                        TMP.Add(new Item { IsError = true, Text = message });
                        HasErrors = true;
                        break;
                }
            }
            // Any Error takes priority, then any Warning, and otherwise the title is Information,
            // which also covers an empty list. Example: one Info and one Warning message give the
            // title "Warning".
            if (HasErrors) Title = translator.Translate("An error has occured");
            else
                if (HasWarnings) Title = translator.Translate("Warning");
            else Title = translator.Translate("Information");
            this.Messages = TMP;
        }
        /// <summary>
        /// Left empty because the dialog has nothing to save.
        /// </summary>
        protected override void performSave()
        {
        }
    }
}
