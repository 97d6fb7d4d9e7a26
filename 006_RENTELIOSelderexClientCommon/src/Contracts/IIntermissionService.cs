/*
 * Tracks game periods and their statuses. GetPeriodByNumber searches all periods or only available
 * ones and has a throwEx flag that defaults to true. ValidateSetNextPeriod returns an
 * ExecutionResult that can be checked before SetNextPeriod. SetCurrentPeriodStatus and
 * SetNextPeriod broadcast by default.
 */
using System.Collections.Generic;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Common.CommonTypes;
using RENTELIO.Types.Infrastructure.Messages;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IIntermissionService
    {
        bool FirstTimeOpenGame { get; }
        GamePeriodType GamePeriodType { get; }

        int TotalGameTime { get; }

        bool PeriodHasEvents(int periodNumber);

        Period GetPeriodByNumber(int Number, bool allAvailable, bool throwEx = true);
        Period CurrentPeriod { get; }
        Period GetLastAvailablePeriod();

        List<Period> Periods { get; }
        List<Period> GetAvailablePeriods();

        List<GameEnums.PeriodStatus> PeriodStatuses { get; }

        void SetCurrentPeriodStatus(GameEnums.PeriodStatus newstatus, bool broadcast = true);
        ExecutionResult ValidateSetNextPeriod();
        void SetNextPeriod(bool broadcast = true);
        void SetPrevPeriod();
    }
}
