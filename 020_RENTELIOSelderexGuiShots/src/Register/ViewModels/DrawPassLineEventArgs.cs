/*
 * Holds the action and two points in drawing coordinates, the shot and the pass point, that a
 * listener needs to draw a pass line.
 */
using System;
using RENTELIO.Selderex.Client.Shots.Types;

namespace RENTELIO.Selderex.Gui.Shots.Register.ViewModels
{
    public class DrawPassLineEventArgs : EventArgs
    {
        public ActionBase Action { get; internal set; }
        public double ShotXPos { get; internal set; }
        public double ShotYPos { get; internal set; }
        public double PassXPos { get; internal set; }
        public double PassYPos { get; internal set; }
    }
}
