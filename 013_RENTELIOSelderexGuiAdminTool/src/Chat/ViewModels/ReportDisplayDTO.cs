/*
 * Wraps one PublishInfo for a report list, giving the report type's name, a formatted publish time
 * for the tooltip, and a published flag that bindings refresh through property-change
 * notifications.
 */
using System;
using RENTELIO.Base.Extensions;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Selderex.Types;

namespace RENTELIO.Selderex.Gui.AdminTool.Chat.ViewModels
{
    public class ReportDisplayDTO : NotificationObject
    {
        public string ReportName
        {
            get
            {
                return Info.Type.ToString();
            }
        }

        PublishInfo _Info;
        public PublishInfo Info
        {
            get
            {
                return _Info;
            }
            set
            {
                _Info = value;
                RaisePropertyChanged(() => Info);
                RaisePropertyChanged(() => IsPublished);
            }
        }

        public string ToolTip
        {
            get
            {
                // With nothing published, the tooltip is an empty string, so it stays blank.
                if (!Info.PublishedAt.HasValue)
                    return string.Empty;

                return Info.PublishedAt.Value.ToRENTELIODateTimeFormat();
            }
        }

        /// <summary>
        /// Published means a publish time exists and, if a latest period end time is set, that end
        /// falls at or before the publish time of day; for example, with an end of 18:00, a publish
        /// at 18:15 gives true and one at 17:30 gives false.
        /// </summary>
        public bool IsPublished
        {
            get
            {
                if (Info == null)
                    return false;

                if (!Info.PublishedAt.HasValue)
                    return false;

                if (Info.LatestPeriodEndTime.HasValue)
                {
                    return Info.LatestPeriodEndTime.Value <= Info.PublishedAt.Value.TimeOfDay;
                }


                return true;
            }
        }

        public ReportDisplayDTO(PublishInfo info)
        {
            Info = info;
            RaisePropertyChanged(() => IsPublished);
            RaisePropertyChanged(() => ToolTip);
        }
    }
}
