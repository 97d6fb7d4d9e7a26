/*
 * Represents one kind of group update job as a checkbox row. Name is its label, Update is its
 * checked state, and ApplyToParamCommand is the action that sets the matching flag on a
 * GroupUpdateParameter. Name and Update both raise change notifications, so bound controls follow
 * them.
 */
using System;
using System.Linq.Expressions;
using RENTELIO.Selderex.Client.AdminTool.Types;
using RENTELIO.Selderex.Client.Infrastructure.Base;

namespace RENTELIO.Selderex.Gui.AdminTool.SystemData.ViewModels {
    public class UpdateItem : NotificationObject  {
        private bool _Update;
        private string _Name;

        public UpdateItem( string name, Action<GroupUpdateParameter> command ) {
            Name = name;
            ApplyToParamCommand = command;
        }

        public bool Update {
            get => _Update;
            set {
                _Update = value;
                RaisePropertyChanged(() => Update);
            }
        }

        public string Name {
            get => _Name;
            set {
                _Name = value;
                RaisePropertyChanged(() => Name);
            }
        }

        public Action<GroupUpdateParameter> ApplyToParamCommand { get; set; }
    }
}
