using RENTELIO.Reports.Img;

namespace RENTELIO.Reports.Utility
{
    public static class Helper
    {
        /// <summary>
        /// Replaces the shared image factory by a fresh one, so that the logos it cached so far are
        /// read again from its image resolver when next asked for.
        /// </summary>
        public static void Replace()
        {
            ImageFactory.NewInstance().Dispose();
        }
    }
}
