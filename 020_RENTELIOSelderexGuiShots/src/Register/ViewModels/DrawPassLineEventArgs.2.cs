/*
 * Declares DrawPassLine, a handler signature that receives a sender object and a
 * DrawPassLineEventArgs instance.
 */
using System.Resources;
using Prism.Regions;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using System.Windows;
using RENTELIO.Selderex.Client.Common.Extensions;
using RENTELIO.Selderex.Client.Common.Settings;
using RENTELIO.Selderex.Client.Shots.Contracts;

namespace RENTELIO.Selderex.Gui.Shots.Register.ViewModels
{
    public delegate void DrawPassLine(object sender, DrawPassLineEventArgs e);
}
