/*
 * Holds the list of draw events passed to listeners that render the registered shots on the rink.
 */
using System;
using System.Collections.Generic;

namespace RENTELIO.Selderex.Gui.Shots.Register.ViewModels
{
    public class DrawShotsEventArgs : EventArgs
    {
        public IList<RENTELIO.Selderex.Client.Common.CommonTypes.Positions.DrawEvent> DrawingList { get; set; }
    }
}
