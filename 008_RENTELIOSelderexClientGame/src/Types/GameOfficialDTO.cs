/*
 * Observable match official, holding a name and an OfficialType, that round-trips through XML as a
 * Person element with Name and Type attributes. Save writes the element and Create reads one back.
 */
using System;
using System.Xml;
using RENTELIO.Base.Enums;
using RENTELIO.Selderex.Client.Infrastructure.Base;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Selderex.Client.Game.Types;

public class GameOfficialDTO : NotificationObject {
    private string _Name;

    public string Name { 
        get => this._Name;
        set {
            // When the value has not changed, the setter returns early and raises no change
            // notification.
            if(this._Name == value) {
                return;
            }

            this._Name = value;
            RaisePropertyChanged(() => Name);
        }
    }

    public GameEnums.OfficialType Type { get; set; }

    internal void Save(XmlTextWriter xw) {
        xw.WriteStartElement("Person");
        xw.WriteAttribute("Name", Name);
        xw.WriteAttribute("Type", Type.ToString());
        xw.WriteEndElement();
    }

    /// <summary>
    /// Type is parsed by enum member name, which matches the ToString output that Save writes; a
    /// name that is not a member makes Enum.Parse throw.
    /// </summary>
    internal static GameOfficialDTO Create(XmlNode node) => new() {
        Name = node.ReadAttributeString("Name"),
        Type = (GameEnums.OfficialType)Enum.Parse(typeof(GameEnums.OfficialType), node.ReadAttributeString("Type")) };
}
