/*
 * Code-behind for a team grid view. It takes its view model through the constructor, binds to it
 * and recalculates the grid's aggregates whenever the model raises UpdateSum.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using RENTELIO.Selderex.Gui.Game.Intermission.ViewModels;

namespace RENTELIO.Selderex.Gui.Game.Intermission.Views
{
    public partial class ShotsFOTeamView : UserControl
    {
        public const string ViewNameHome = "ShotsFOTeamViewHome";
        public const string ViewNameGuest = "ShotsFOTeamViewGuest";

        public ShotsFOTeamView(ShotsFOTeamVMBase vm)
        {
            this.InitializeComponent();

            this.DataContext = vm;

            vm.UpdateSum += vm_UpdateSum;
        }

        void vm_UpdateSum(object sender, EventArgs e)
        {
            gvTeam.CalculateAggregates();
        }

        /// <summary>
        /// Any arrow key pressed in a cell editor commits the current cell's edit, so the typed
        /// value is stored when the user moves away, and other keys pass through untouched.
        /// </summary>
        private void TextBox_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Down || e.Key == Key.Up)
            {
                // CurrentCell can be null when no cell is active, and then the commit is skipped.
                if(gvTeam.CurrentCell != null)
                {
                    gvTeam.CurrentCell.CommitEdit();
                }
                return;
            }

            if (e.Key == Key.Left || e.Key == Key.Right)
            {
                if (gvTeam.CurrentCell != null)
                {
                    gvTeam.CurrentCell.CommitEdit();
                }
            }
        }
    }
}
