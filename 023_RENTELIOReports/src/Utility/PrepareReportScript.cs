using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using DevExpress.XtraReports.UI;

namespace RENTELIO.Reports.Utility
{
    /// <summary>
    /// Makes a report ready to print: binds it, its detail reports and its subreports to the data
    /// set, and hands its pictures to the image resolver.
    /// </summary>
    public class PrepareReportScript
    {
        private DataSet _Data;
        private IImageResolver _Resolver;
        private HashSet<XtraReport> _Prepared;

        /// <summary>
        /// The resolver may be null; pictures then keep the image they have.
        /// </summary>
        public void Run(XtraReport report, DataSet ds, IImageResolver resolver)
        {
            _Data = ds;
            _Resolver = resolver;
            _Prepared = new HashSet<XtraReport>();

            prepareReport(report);
        }

        private void prepareReport(XtraReport report)
        {
            // A report object shared by two subreports is prepared once.
            if (report == null || !_Prepared.Add(report))
            {
                return;
            }

            report.DataSource = _Data;

            // Reports that load their images themselves get the resolver; the pictures of the others
            // are loaded here from the URI in their Tag.
            INeedsImageResolver needsResolver = report as INeedsImageResolver;
            if (needsResolver != null)
            {
                needsResolver.SetImageResolver(_Resolver);
            }

            prepareBands(report.Bands, needsResolver == null);
        }

        private void prepareBands(IEnumerable<Band> bands, bool loadPictures)
        {
            foreach (Band band in bands)
            {
                DetailReportBand detailReport = band as DetailReportBand;
                if (detailReport != null)
                {
                    detailReport.DataSource = _Data;
                    prepareBands(detailReport.Bands, loadPictures);
                }

                foreach (XRControl control in band.Controls)
                {
                    prepareControl(control, loadPictures);
                }
            }
        }

        private void prepareControl(XRControl control, bool loadPictures)
        {
            SubreportBase subreport = control as SubreportBase;
            if (subreport != null)
            {
                prepareReport(subreport.ReportSource);
                return;
            }

            XRPictureBox picture = control as XRPictureBox;
            if (picture != null && loadPictures && _Resolver != null)
            {
                // The Tag may be bound from the data, so the image is looked up when the picture prints.
                picture.BeforePrint += picture_BeforePrint;
            }
        }

        private void picture_BeforePrint(object sender, CancelEventArgs e)
        {
            XRPictureBox picture = (XRPictureBox)sender;
            string uri = picture.Tag as string;
            if (string.IsNullOrEmpty(uri))
            {
                return;
            }

            Stream stream = _Resolver.GetImageStream(uri);
            if (stream != null)
            {
                picture.Image = Image.FromStream(stream);
            }
        }
    }
}
