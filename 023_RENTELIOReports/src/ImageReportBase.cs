using System.Drawing;
using System.IO;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports
{
    /// <summary>
    /// Base of the reports that show pictures: the picture's URI is put in its Tag, and SetImage loads
    /// the image from the image resolver that PrepareReportScript hands the report.
    /// </summary>
    public abstract class ImageReportBase : XtraReport, INeedsImageResolver
    {
        private IImageResolver _ImageResolver;

        void INeedsImageResolver.SetImageResolver(IImageResolver resolver)
        {
            _ImageResolver = resolver;
        }

        /// <summary>
        /// Loads the image named by the picture's Tag. Without a resolver, or when the resolver has no
        /// image for the URI, the picture is hidden.
        /// </summary>
        protected void SetImage(XRPictureBox picture)
        {
            string uri = picture.Tag as string;
            Stream stream = _ImageResolver != null && !string.IsNullOrEmpty(uri) ? _ImageResolver.GetImageStream(uri) : null;
            if (stream == null)
            {
                picture.Visible = false;
                return;
            }

            picture.Image = Image.FromStream(stream);
        }
    }
}
