/*
 * Serves report images by key from an in-memory map of lower-cased names to byte arrays. Put and
 * PutAll fill the map, Clear empties it, and GetImageStream returns a fresh MemoryStream over the
 * stored bytes for a matching key. parseImages can instead load every file in the configured image
 * directory, keyed by file name without extension.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using RENTELIO.Selderex.Client.Infrastructure.Contracts.Configuration;
using RENTELIO.Reports;

namespace RENTELIO.Selderex.Client.Common.Impl.Reports
{
    class ImageResolver : IImageResolver
    {
        private IClientConfiguration _ClientConfig;

        private IDictionary<string, byte[]> images;

        public ImageResolver(IClientConfiguration cc)
        {
            this._ClientConfig = cc;
            this.images = new Dictionary<string, byte[]>();
        }

        public Stream GetImageStream(string uri)
        {
            if (this.images == null)
            {
                parseImages();
            }
            try
            {
                // Put stores keys lower-cased, so the lookup lower-cases the uri too; for example
                // "Logo" finds data put under "LOGO".
                if (images.ContainsKey(uri.ToLower()))
                {
                    // An empty array counts as missing, so null is returned just as for an unknown
                    // key.
                    if (images[uri.ToLower()].Length > 0)
                    {
                        // Each call wraps the stored array in a new stream, so callers can read
                        // and dispose it independently.
                        return new MemoryStream(images[uri.ToLower()]);
                    }
                }
            }
            catch
            {
            }

            return null;
        }

        public void Put(string keyUri, byte[] data)
        {
            // A null array is ignored, so any existing entry under that key keeps its data.
            if (data == null) return;
            keyUri = keyUri.ToLower();
            if (images.ContainsKey(keyUri))
            {
                images[keyUri] = data;
            }
            else
            {
                images.Add(keyUri, data);
            }
        }

        public void PutAll(Dictionary<string, byte[]> data, bool clear = true)
        {
            if (data == null) return;
            // With clear left true, the map ends up holding exactly the given entries; with false
            // they are merged, and a new value replaces an old one under the same lower-cased key.
            if (clear)
            {
                this.Clear();
            }

            data.ForEach(x => Put(x.Key, x.Value));
        }

        public void Clear()
        {
            if (images == null) return;
            if (!images.Any()) return;
            images.Clear();
        }

        /// <summary>
        /// Loads all images from the image directory to images.
        /// </summary>
        private void parseImages()
        {
            this.images = new Dictionary<string, byte[]>();
            try
            {
                if (Directory.Exists(_ClientConfig.ImageDirectory))
                {
                    var pictures = Directory.EnumerateFiles(_ClientConfig.ImageDirectory);
                    foreach (var f in pictures)
                    {
                        var data = File.ReadAllBytes(f);
                        // Files differing only in extension map to the same key, and the one
                        // enumerated last wins.
                        var f1 = Path.GetFileNameWithoutExtension(f).ToLower();
                        this.images[f1] = data;
                    }
                }
            }
            catch
            {
            }
        }
    }
}
