/*
 * Translator for the single language "sv". SetLanguage ignores its argument and returns the same
 * instance. Translate does no lookup; it uses the label itself as a composite format string and
 * fills it with the parameters.
 */
using System.Collections.Generic;
using System.Linq;
using RENTELIO.Types.Contracts;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl
{
    class Translator : ITranslator
    {
        public List<string> GetLanguageCodes()
        {
            return new List<string>() { "sv" };
        }

        public ITranslator SetLanguage(string languagecode)
        {
            return this;
        }

        public string Translate(string label, params object[] data)
        {
            return applyParams(label, data);
        }

        public string Translate(Message msg)
        {
            return Translate(msg.Label, msg.Parameters.ToArray());
        }

        public void Dispose()
        {
            
        }

        string applyParams(string text, params object[] data)
        {
            // A null or empty label gives an empty string.
            if (string.IsNullOrEmpty(text))
                return string.Empty;
            
            try
            {
                // "Goal {0}" with 3 gives "Goal 3".
                return string.Format(text, data);
            }
            catch
            {
                // A format error, such as "{1}" with only one argument, returns the label
                // unformatted.
                return text;
            }
        }
    }
}
