/*
 * Holds the text, the header and the translated captions for the information dialog. setInfoText
 * fills InfoText and Header, and uses a translated "Information" header when no header is given.
 */
using System;
using Prism.Commands;
using System.Windows;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using RENTELIO.Types.Contracts;

namespace RENTELIO.Selderex.Gui.Infrastructure.MessageBox
{
    public class MessageInfoViewModel : ViewModelBase
    {        
        public string WindowTitle { get { return Translator.Translate("Information"); } }

        private string _Header;
        public string Header
        {
            get { return _Header; }
            set
            {
                _Header = value;
                RaisePropertyChanged(() => Header);
            }
        }
        public string Close_Title { get { return Translator.Translate("OK"); } }

        private string _InfoText;
        public string InfoText
        {
            get { return _InfoText; }
            set
            {
                _InfoText = value;
                RaisePropertyChanged(() => InfoText);
            }
        }
        /// <summary>
        /// Example: setInfoText("Saved") leaves Header as the translated "Information", and an
        /// empty header is treated the same way as null.
        /// </summary>
        public void setInfoText(string text, string header = null)
        {
            InfoText = text;
            if (!header.IsNullOrEmpty())
            {
                Header = header;
                return;
            }
            this.Header = Translator.Translate("Information");
        }
    }
}
