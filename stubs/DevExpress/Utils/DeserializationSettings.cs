// Stand-in for DevExpress XtraReports (not served): the allow-list of types that may be read back from
// serialized report data.
using System;
using System.Collections.Generic;

namespace DevExpress.Utils
{
    public static class DeserializationSettings
    {
        private static readonly HashSet<Type> _TrustedClasses = new HashSet<Type>();

        /// <summary>
        /// Puts the type on the allow-list; registering it again has no effect.
        /// </summary>
        public static void RegisterTrustedClass(Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException(nameof(type));
            }
            lock (_TrustedClasses)
            {
                _TrustedClasses.Add(type);
            }
        }
    }
}
