/*
 * Five display strings with internal setters, so only code in this assembly can fill them; as
 * auto-properties they raise no change notification of their own.
 */
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Client.Common.CommonTypes.GameInformation
{
    public class ShotClientInfo : NotificationObject
    {
        public string SSGDisplay { get; internal set; }
        public string SPGDisplay { get; internal set; }
        public string SBLDisplay { get; internal set; }
        public string BDCKDisplay { get; internal set; }
        public string PPShotsDisplay { get; internal set; }
    }
}
