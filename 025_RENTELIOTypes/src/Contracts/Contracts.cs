/*
 * Translation contracts: ITranslator returns itself from SetLanguage, so calls can chain into
 * Translate, which takes a label plus extra data or a Message; ILanguageProvider exposes the
 * current language.
 */
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Types.Contracts
{
    /// <summary>
    /// Hjälpklass för översättning av information
    /// </summary>
    public interface ITranslator
    {
        ITranslator SetLanguage(string languagecode);
        string Translate(string label, params object[] data);
        string Translate(RENTELIO.Types.Infrastructure.Messages.Message msg);
    }

    public interface ILanguageProvider
    {
        string CurrentLanguage { get; }
    }
}
