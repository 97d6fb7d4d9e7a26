namespace RENTELIO.Types.Infrastructure.Translator
{
    /// <summary>
    /// Decomposing a string label into its key components.
    /// </summary>
    public class LabelParts
    {
        const char AT = '@';
        public string Group { get; private set; }
        public string Key { get; private set; }
        public string Label { get; private set; }
        /// <summary>
        /// Check if a string is in the form of a valid message.
        ///  A valid message is in the form of @NG1Free, where NG1 is the group key, and Free is the message key.
        /// </summary>
        public static LabelParts Construct(string label)
        {
            // Requires '@', three group characters and at least one key character; "@ABC" and
            // "ABCDE" both give null.
            if (label == null || label.Length < 5 || label[0] != AT)
            {
                return null;
            }
            return new LabelParts { Label = label, Group = label.Substring(1, 3), Key = label.Substring(4) };
        }

    }
}
