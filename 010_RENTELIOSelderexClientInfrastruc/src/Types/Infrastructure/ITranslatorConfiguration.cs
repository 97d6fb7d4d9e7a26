namespace RENTELIO.Selderex.Types.Infrastructure
{
    public interface ITranslatorConfiguration
    {
        /// <summary>
        /// Language code used when no other language is chosen.
        /// </summary>
        string DefaultLanguage { get; }
    }
}
