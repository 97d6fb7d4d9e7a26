/*
 * Declares RedrawShots, a handler signature taking a sender and DrawShotsEventArgs.
 */
using Prism.Regions;
using RENTELIO.Selderex.Gui.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.Shots.Register.ViewModels
{
    public delegate void RedrawShots(object sender, DrawShotsEventArgs e);
}
