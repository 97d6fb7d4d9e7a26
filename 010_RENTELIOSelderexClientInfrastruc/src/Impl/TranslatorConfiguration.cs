/*
 * Reports "sv" as the default language, the only code Translator offers.
 */
using RENTELIO.Selderex.Types.Infrastructure;

namespace RENTELIO.Selderex.Client.Infrastructure.Impl
{
    class TranslatorConfiguration : ITranslatorConfiguration
    {
        public string DefaultLanguage { get { return "sv"; } }
    }
}
