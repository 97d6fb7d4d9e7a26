/*
 * Exposes a key of type K, which must implement IComparable<K>.
 */
using System;

namespace RENTELIO.Types.Infrastructure.Collections
{
    public interface IKeyedType<K>
        where K: IComparable<K>
    {
        K Key { get; }
    }
}
