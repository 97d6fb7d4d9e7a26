/*
 * Small result and event-argument types that carry either a Key object or its string form, with
 * generic variants that add a Value of any type.
 */
using System;

namespace RENTELIO.Types.Base
{
    /// <summary>
    /// Resultatklass som innehåller ett Key
    /// </summary>
    public class KeyResult
    {
        /// <summary>
        /// Key
        /// </summary>
        public Key Key { get; set; }
    }

    public class KeyResult<T> : KeyResult
    {
        public T Value { get; set; }
    }

    public class KeyEventArgs : EventArgs
    {
        public Key Key { get; set; }
    }

    public class KeyStringResult
    {
        public string KeyString { get; set; }
    }

    public class KeyStringResult<T> : KeyStringResult
    {
        public T Value { get; set; }
    }

}
