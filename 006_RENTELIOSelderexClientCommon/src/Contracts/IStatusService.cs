/*
 * Sets title, text and a progress bar with a maximum. Perform runs an action or function under a
 * status text; secondstowait defaults to 30, the timeout action is optional and waittimems
 * defaults to 100.
 */
using System;

namespace RENTELIO.Selderex.Client.Common.Contracts
{
    public interface IStatusService
    {
        void SetTitle(string title);
        void SetText(string text);
        void ClearText();
        void ClearProgress();
        void InitProgress(int max);
        void SetProgress(int val);

        T Perform<T>(string text, Func<T> func, int secondstowait = 30, Action timeOutAction = null, int waittimems = 100);
        void Perform(string text, Action action, int secondstowait = 30, Action timeOutAction = null, int waittimems = 100);
    }
}
