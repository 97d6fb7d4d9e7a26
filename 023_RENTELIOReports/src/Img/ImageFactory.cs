/*
 * Hands out one shared ImageFactory that loads two logo images on demand through a
 * DefaultImageResolver and caches their bytes. Each logo property reads its resolver stream once,
 * copies it into a byte array and returns that same array on later calls. Dispose drops the cached
 * bytes, the resolver and the shared instance, so the next NewInstance call builds a new factory
 * and reloads.
 */
using System;
using System.IO;

namespace RENTELIO.Reports.Img
{
    
    public class ImageFactory : IDisposable
    {
        
        private IImageResolver _ImageResolver;
        
        private byte[] _IIHFLogo;
        
        private byte[] _SIFLogo;
        
        private static ImageFactory _Instance;
        
        /// <summary>
        /// Returns the stored static instance when one exists, otherwise creates and stores it, so
        /// callers share one cache until Dispose clears it.
        /// </summary>
        public static ImageFactory NewInstance()
        {
            if (ImageFactory._Instance == null)
            {
                ImageFactory._Instance = new ImageFactory();
            }
            return ImageFactory._Instance;
        }
        
        private ImageFactory()
        {
            this._ImageResolver = new DefaultImageResolver();
        }
        
        public byte[] SIFLogo
        {
            get
            {
                if (this._SIFLogo != null)
                {
                    return this._SIFLogo;
                }
                else
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        // The key passed here selects which image the resolver returns.
                        Stream srcStream = this._ImageResolver.GetImageStream("OrganizerLogo");
                        srcStream.CopyTo(ms);
                        this._SIFLogo = ms.ToArray();
                    }
                    return this._SIFLogo;
                }
            }
        }
        
        public byte[] IIHFLogo
        {
            get
            {
                if (this._IIHFLogo != null)
                {
                    return this._IIHFLogo;
                }
                else
                {
                    using (MemoryStream ms = new MemoryStream())
                    {
                        Stream srcStream = this._ImageResolver.GetImageStream("IIHF");
                        srcStream.CopyTo(ms);
                        this._IIHFLogo = ms.ToArray();
                    }
                    return this._IIHFLogo;
                }
            }
        }
        
        public void Dispose()
        {
            this._SIFLogo = null;
            this._IIHFLogo = null;
            this._ImageResolver = null;
            ImageFactory._Instance = null;
        }
    }
}
