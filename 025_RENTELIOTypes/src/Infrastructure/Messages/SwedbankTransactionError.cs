/*
 * Holds a bank transaction error's code, description and third-party error, and converts them to
 * and from one semicolon-joined string. HasError depends on Code alone, so ToRENTELIODescription
 * returns null when Code has no value.
 */
using System;
using System.Text;

namespace RENTELIO.Types.Infrastructure.Messages
{
    public class SwedbankTransactionError
    {
        private const char Delimiter = ';';

        public bool HasError => this.Code.HasValue();

        public string Code { get; set; }
        public string Description { get; set; }
        public string ThirdPartyError { get; set; }

        public string ToRENTELIODescription()
        {
            if (!this.HasError) return null;

            var builder = new StringBuilder();

            // Fields go in the fixed order Code;Description;ThirdPartyError, for example "E1",
            // "Declined" and "" give "E1;Declined;".
            builder.Append(this.Code);
            builder.Append(Delimiter);
            builder.Append(this.Description);
            builder.Append(Delimiter);
            builder.Append(this.ThirdPartyError);

            return builder.ToString();
        }

        /// <summary>
        /// Inverse of ToRENTELIODescription. Returns null for null or empty input.
        /// </summary>
        public static SwedbankTransactionError Construct(string rentelioDescription)
        {
            if (rentelioDescription.IsNullOrEmpty()) return null;

            var parts = rentelioDescription.Split(Delimiter);
            // A semicolon inside any field makes more than three parts, so that string parses to
            // null; "E1;Declined;" still splits into three, with an empty third.
            if (parts.Length != 3) return null;

            return new SwedbankTransactionError
            {
                Code = parts[0],
                Description = parts[1],
                ThirdPartyError = parts[2]
            };
        }
    }
}
