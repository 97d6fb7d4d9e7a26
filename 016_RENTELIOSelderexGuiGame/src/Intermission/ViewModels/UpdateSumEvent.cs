/*
 * Handler signature, a sender plus EventArgs, for sum-update events.
 */
using System;

namespace RENTELIO.Selderex.Gui.Game.Intermission.ViewModels
{
    public delegate void UpdateSumEvent(object sender, EventArgs e);
}
