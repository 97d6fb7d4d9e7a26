/*
 * Declares two internal classes that hold no state and only parameterless constructors.
 */
namespace RENTELIO.Reports.Tournament.ReportCreator
{
    internal class ReportCreator
    {
        public ReportCreator() { }
    }
    internal class ReportXMLCreator
    {
        public ReportXMLCreator() { }
    }
}
