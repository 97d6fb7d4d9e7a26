using System.Text;

namespace RENTELIO.Types.Extensions
{
    public static class StringBuilderExtensions
    {
        /// <summary>
        /// AppendFormat followed by a line break.
        /// </summary>
        public static StringBuilder AppendFormatLine(this StringBuilder sb, string format, params object[] args)
        {
            return sb.AppendFormat(format, args).AppendLine();
        }
    }
}
