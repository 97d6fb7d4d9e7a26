/*
 * Defines a store that maps key URIs to image bytes and hands them back as streams.
 */
using System.Collections.Generic;
using System.IO;

namespace RENTELIO.Reports
{
    public interface IImageResolver
    {
        Stream GetImageStream(string keyUri);

        void Put(string keyUri, byte[] data);

        void PutAll(Dictionary<string, byte[]> data, bool clear = true);
    }
}
