using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace RENTELIO.Reports
{
    /// <summary>
    /// Resolves images put into it, and otherwise the images built into the reports assembly
    /// (resources named RENTELIO.Reports.Img.&lt;key&gt; with any extension). Keys are not case sensitive.
    /// </summary>
    public class DefaultImageResolver : IImageResolver
    {
        private const string ResourcePrefix = "RENTELIO.Reports.Img.";

        private readonly Dictionary<string, byte[]> _Images = new Dictionary<string, byte[]>();

        /// <summary>
        /// Returns null when there is no image for the key.
        /// </summary>
        public Stream GetImageStream(string keyUri)
        {
            if (string.IsNullOrEmpty(keyUri))
            {
                return null;
            }

            byte[] data;
            if (_Images.TryGetValue(keyUri.ToLower(), out data))
            {
                return data != null && data.Length > 0 ? new MemoryStream(data) : null;
            }

            Assembly assembly = typeof(DefaultImageResolver).Assembly;
            foreach (string name in assembly.GetManifestResourceNames())
            {
                if (name.StartsWith(ResourcePrefix)
                    && Path.GetFileNameWithoutExtension(name.Substring(ResourcePrefix.Length)).ToLower() == keyUri.ToLower())
                {
                    return assembly.GetManifestResourceStream(name);
                }
            }

            return null;
        }

        public void Put(string keyUri, byte[] data)
        {
            _Images[keyUri.ToLower()] = data;
        }

        public void PutAll(Dictionary<string, byte[]> data, bool clear = true)
        {
            if (clear)
            {
                _Images.Clear();
            }

            foreach (KeyValuePair<string, byte[]> image in data)
            {
                Put(image.Key, image.Value);
            }
        }
    }
}
