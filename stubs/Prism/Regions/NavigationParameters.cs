// Stand-in for Prism (not served): Prism.Regions.NavigationParameters, the key/value pairs of a
// navigation request; ToString() gives them as the query appended to a view name.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;

namespace Prism.Regions
{
    public class NavigationParameters : IEnumerable<KeyValuePair<string, object>>
    {
        private readonly List<KeyValuePair<string, object>> _entries = new List<KeyValuePair<string, object>>();

        public NavigationParameters()
        {
        }

        /// <summary>
        /// Reads "?key=value&amp;key2=value2" (the leading '?' is optional); values are strings.
        /// </summary>
        public NavigationParameters(string query)
        {
            if (string.IsNullOrEmpty(query))
                return;
            foreach (var pair in query.TrimStart('?').Split('&'))
            {
                if (pair.Length == 0)
                    continue;
                int equals = pair.IndexOf('=');
                string key = equals < 0 ? pair : pair.Substring(0, equals);
                string value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
                Add(Uri.UnescapeDataString(key), Uri.UnescapeDataString(value));
            }
        }

        /// <summary>
        /// The first value added under the key; null when there is none.
        /// </summary>
        public object this[string key]
        {
            get
            {
                foreach (var entry in _entries)
                {
                    if (entry.Key == key)
                        return entry.Value;
                }
                return null;
            }
        }

        public void Add(string key, object value)
        {
            _entries.Add(new KeyValuePair<string, object>(key, value));
        }

        public IEnumerator<KeyValuePair<string, object>> GetEnumerator()
        {
            return _entries.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return GetEnumerator();
        }

        /// <summary>
        /// "?key=value&amp;..." with escaped keys and values, or "" when there are none.
        /// </summary>
        public override string ToString()
        {
            var query = new StringBuilder();
            foreach (var entry in _entries)
            {
                query.Append(query.Length == 0 ? '?' : '&');
                query.Append(Uri.EscapeDataString(entry.Key));
                query.Append('=');
                query.Append(Uri.EscapeDataString(entry.Value == null ? string.Empty : entry.Value.ToString()));
            }
            return query.ToString();
        }
    }
}
