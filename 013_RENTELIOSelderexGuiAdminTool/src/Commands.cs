/*
 * Holds one static, settable command slot for a list of tournament DTOs, shared across the whole
 * process.
 */
using Prism.Commands;
using System.Windows;
using RENTELIO.Selderex.Gui.AdminTool.DTO;
using System.Collections.Generic;

namespace RENTELIO.Selderex.Gui.AdminTool {
    public class Commands {
        public static DelegateCommand<List<TournamentDTO>> PushData { get; set; }
    }
}
