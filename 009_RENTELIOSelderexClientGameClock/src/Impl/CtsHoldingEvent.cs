/*
 * Delegate signature for handlers notified when a serial CTS line stays held.
 */
using System;

namespace RENTELIO.Selderex.Client.GameClock.Impl
{
    public delegate void CtsHoldingEvent(object sender, EventArgs e);
}
