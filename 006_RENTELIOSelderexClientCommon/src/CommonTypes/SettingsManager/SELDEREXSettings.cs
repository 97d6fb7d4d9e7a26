/*
 * Holds per-user client settings as properties that raise PropertyChanged through
 * NotificationObject. Create starts from constructor defaults. When the user node has a Settings
 * child, it overlays the Common, Game, Shots, FaceOff, TimeOnIce and AdminTool sections. Save
 * writes that same element layout back. CreateCopy duplicates an instance by property assignment.
 * Most setters skip unchanged values, but several always notify.
 */
using RENTELIO.Selderex.Client.Infrastructure.Base;
using System.Xml;
using RENTELIO.Base.Enums;
using RENTELIO.Types.Extensions;

namespace RENTELIO.Selderex.Client.Common.CommonTypes.SettingsManager
{
	public static class SELDEREXSettingsExtensions
	{
		/// <summary>
		/// Every property must be listed here. A property added to SELDEREXSettings but left out keeps
		/// its constructor default in the copy.
		/// </summary>
		public static SELDEREXSettings CreateCopy(this SELDEREXSettings x)
		{
			// The constructor first sets defaults on the new object, then the initializer
			// overwrites each listed property. UpdateGameTimeInterval passes through its clamp
			// again, which leaves an in-range value unchanged.
			return new SELDEREXSettings()
			{
				GlobalEventsVisible=x.GlobalEventsVisible,
				OnlyShowActionType=x.OnlyShowActionType,
				ShowAllPeriodEvents= x.ShowAllPeriodEvents,
				ShowBothTeamShots=x.ShowBothTeamShots,
				ShowTeamChanges=x.ShowTeamChanges,
				ShowZoneChanges=x.ShowZoneChanges,
				UpdateGameTimeInterval=x.UpdateGameTimeInterval,
				ShowZoneEntries=x.ShowZoneEntries,
				ShowDisplayList=x.ShowDisplayList,
				UseInternalClock=x.UseInternalClock,
				DisableExternalClockBroadcast=x.DisableExternalClockBroadcast,
				ValidateShotTime=x.ValidateShotTime,
				UsePossibleEvents=x.UsePossibleEvents,
				UseZoneEntries=x.UseZoneEntries,
				ShowBothTeamShifts=x.ShowBothTeamShifts,
				UseBlinkingClock=x.UseBlinkingClock,
				ChatInputHeight=x.ChatInputHeight,
				ChatWidth= x.ChatWidth

			};
		}
	}
	public class SELDEREXSettings : NotificationObject
	{
		public const double ShellMinHeight = 720d;
		public const double ShellMinWidth = 1024d;

		/// <summary>
		/// These are the constructor defaults. On load, ChatWidth and ChatInputHeight keep them
		/// when their attributes are missing.
		/// </summary>
		private const int DefaultChatWidth = 175;
		private const int DefaultChatInputHeight = 45;
		/// <summary>
		/// The default equals MaxUpdateInterval, so a fresh instance starts at the top of the 1 to
		/// 5 range.
		/// </summary>
		private const int DefaultUpdateInterval = 5;
		public const int MinUpdateInterval = 1;
		public const int MaxUpdateInterval = 5;

		/// <summary>
		/// Backing fields for the notifying properties; writing them directly raises no
		/// PropertyChanged.
		/// </summary>
		private bool _GlobalEventsVisible;
		private bool _UseBlinkingClock;
		private int _UpdateGameTimeInterval;
		private bool _ShowBothTeamShots;
		private bool _ValidateShotTime;
		private bool _UsePossibleEvents;
		private bool _ShowAllPeriodEvents;
		private bool _ShowZoneChanges;
		private bool _ShowZoneEntries;
		private bool _UseZoneEntries;
		private bool _ShowTeamChanges;
		private bool _UseInternalClock;
		private bool _DisableExternalClockBroadcast;
		private bool _ShowBothTeamShifts;
		private bool _ShowDisplayList;

		/// <summary>
		/// Neither Create nor Save touches this value, so it is null after every load; CreateCopy
		/// does carry it over.
		/// </summary>
		private GameEnums.ActionType? _OnlyShowActionType;

		// Properties
		public int ChatWidth { get; set; }
		public int ChatInputHeight { get; set; }
		public bool GlobalEventsVisible
		{
			get { return this._GlobalEventsVisible; }
			set
			{
				// Thanks to the guard, listeners hear only real changes. ValidateShotTime,
				// UsePossibleEvents, UseInternalClock, DisableExternalClockBroadcast,
				// ShowBothTeamShifts and ShowDisplayList have no guard and raise on every
				// assignment.
				if (this._GlobalEventsVisible == value) return;
				this._GlobalEventsVisible = value;
				this.RaisePropertyChanged(() => this.GlobalEventsVisible);
			}
		}

		public bool UseBlinkingClock
		{
			get { return this._UseBlinkingClock; }
			set
			{
				if (this._UseBlinkingClock == value) return;
				this._UseBlinkingClock = value;
				this.RaisePropertyChanged(() => this.UseBlinkingClock);
			}
		}
		public int UpdateGameTimeInterval
		{
			get
			{
				return this._UpdateGameTimeInterval;
			}
			set
			{
				// The guard compares the raw value before clamping. Assigning 9 while 5 is stored
				// passes the guard, stores 5 and raises PropertyChanged anyway.
				if (this._UpdateGameTimeInterval == value) return;
				// Out-of-range values are clamped, not rejected, so 0 becomes 1 and 7 becomes 5.
				if (value < SELDEREXSettings.MinUpdateInterval)
				{
					this._UpdateGameTimeInterval = SELDEREXSettings.MinUpdateInterval;
				}
				else if (value > SELDEREXSettings.MaxUpdateInterval)
				{
					this._UpdateGameTimeInterval = SELDEREXSettings.MaxUpdateInterval;
				}
				else
				{
					this._UpdateGameTimeInterval = value;
				}
				this.RaisePropertyChanged(() => this.UpdateGameTimeInterval);
			}
		}
		public bool ShowBothTeamShots
		{
			get { return this._ShowBothTeamShots; }
			set
			{
				if (this._ShowBothTeamShots == value) return;
				this._ShowBothTeamShots = value;
				this.RaisePropertyChanged(() => this.ShowBothTeamShots);
			}
		}
		public bool ValidateShotTime
		{
			get
			{
				return _ValidateShotTime;
			}
			set
			{
				// There is no equality guard here, so PropertyChanged fires even when the value is
				// the same.
				_ValidateShotTime = value;
				this.RaisePropertyChanged(() => this.ValidateShotTime);
			}
		}
		public bool UsePossibleEvents
		{
			get
			{
				return _UsePossibleEvents;
			}
			set
			{
				_UsePossibleEvents = value;
				this.RaisePropertyChanged(() => this.UsePossibleEvents);
			}
		}
		public bool ShowAllPeriodEvents
		{
			get { return this._ShowAllPeriodEvents; }
			set
			{
				if (this._ShowAllPeriodEvents == value) return;
				this._ShowAllPeriodEvents = value;
				this.RaisePropertyChanged(() => this.ShowAllPeriodEvents);
			}
		}
		public bool ShowZoneChanges
		{
			get { return this._ShowZoneChanges; }
			set
			{
				if (this._ShowZoneChanges == value) return;
				this._ShowZoneChanges = value;
				this.RaisePropertyChanged(() => this.ShowZoneChanges);
			}
		}

		public bool ShowZoneEntries
		{
			get { return this._ShowZoneEntries; }
			set
			{
				if (this._ShowZoneEntries == value) return;
				this._ShowZoneEntries = value;
				this.RaisePropertyChanged(() => this.ShowZoneEntries);
			}
		}

		public bool UseZoneEntries
		{
			get
			{
				return this._UseZoneEntries;
			}
			set
			{
				if (this._UseZoneEntries == value) return;
				this._UseZoneEntries = value;
				this.RaisePropertyChanged(() => this.UseZoneEntries);
			}
		}
		public bool ShowTeamChanges
		{
			get { return this._ShowTeamChanges; }
			set
			{
				if (this._ShowTeamChanges == value) return;
				this._ShowTeamChanges = value;
				this.RaisePropertyChanged(() => this.ShowTeamChanges);
			}
		}
		public bool UseInternalClock
		{
			get
			{
				return this._UseInternalClock;
			}
			set
			{
				this._UseInternalClock = value;
				this.RaisePropertyChanged(() => this.UseInternalClock);
			}
		}
		public bool DisableExternalClockBroadcast
		{
			get
			{
				return this._DisableExternalClockBroadcast;
			}
			set
			{
				this._DisableExternalClockBroadcast = value;
				this.RaisePropertyChanged(() => this.DisableExternalClockBroadcast);
			}
		}
		public bool ShowBothTeamShifts
		{
			get
			{
				return this._ShowBothTeamShifts;
			}
			set
			{
				this._ShowBothTeamShifts = value;
				this.RaisePropertyChanged(() => this.ShowBothTeamShifts);
			}
		}
		public bool ShowDisplayList
		{
			get
			{
				return this._ShowDisplayList;
			}
			set
			{
				this._ShowDisplayList = value;
				this.RaisePropertyChanged(() => this.ShowDisplayList);
			}
		}
		public GameEnums.ActionType? OnlyShowActionType
		{
			get
			{
				return this._OnlyShowActionType;
			}
			set
			{
				if (this._OnlyShowActionType == value) return;
				this._OnlyShowActionType = value;
				this.RaisePropertyChanged(() => this.OnlyShowActionType);
			}
		}

		//constructor
		internal SELDEREXSettings()
		{
			//the default values are set here directly so the change of the official defaults can be handled internally inside SELDEREX
			this.ChatWidth = SELDEREXSettings.DefaultChatWidth;
			this.ChatInputHeight = SELDEREXSettings.DefaultChatInputHeight;
			this.GlobalEventsVisible = false;
			this.UpdateGameTimeInterval = SELDEREXSettings.DefaultUpdateInterval;
			this.ShowAllPeriodEvents = false;
			// ShowBothTeamShots, ShowZoneChanges, ShowTeamChanges and ShowDisplayList default to
			// true. However, the loaders fall back to false, so a section that is present but
			// lacks their attributes turns them off.
			this.ShowBothTeamShots = true;
			this.ShowZoneChanges = true;
			this.ShowTeamChanges = true;
			this.ShowBothTeamShifts = false;
			this.ShowDisplayList = true;
			this.OnlyShowActionType = null;
			this.UseInternalClock = true;
			this.DisableExternalClockBroadcast = false;
			this.UsePossibleEvents = false;
			this.ValidateShotTime = false;
			this.UseZoneEntries = true;
			this.ShowZoneEntries = false;
		}




		// general settings
		private static void setCommonSettings(SELDEREXSettings settings, System.Xml.XmlNode node)
		{
			// During Create, ?? keeps the current value, which is the constructor default,
			// whenever ReadAttributeInt yields null.
			settings.ChatWidth = node.ReadAttributeInt("ChatWidth") ?? settings.ChatWidth;
			settings.ChatInputHeight = node.ReadAttributeInt("ChatInputHeight") ?? settings.ChatInputHeight;
			// The XML name ShowGlobalEvents maps to GlobalEventsVisible.
			settings.GlobalEventsVisible = node.ReadAttributeBool("ShowGlobalEvents") ?? false;
		}
		private static void setGameSettings(SELDEREXSettings settings, System.Xml.XmlNode node)
		{
			// The value goes through the clamping setter, so a stored 10 loads as 5.
			settings.UpdateGameTimeInterval = node.ReadAttributeInt("UpdateGameTimeInterval") ?? settings.UpdateGameTimeInterval;
		}
		private static void setShotSettings(SELDEREXSettings settings, System.Xml.XmlNode node)
		{
			// The attribute names here differ from the property names, as with ShowAllPeriods and
			// ShowBothTeams. Renaming a property must keep these strings, or files already saved
			// stop loading into it.
			settings.ShowAllPeriodEvents = node.ReadAttributeBool("ShowAllPeriods") ?? false;
			settings.ShowBothTeamShots = node.ReadAttributeBool("ShowBothTeams") ?? false;
			settings.UsePossibleEvents = node.ReadAttributeBool("UsePossibleEvents") ?? false;
			settings.ValidateShotTime = node.ReadAttributeBool("ValidateShotTime") ?? false;
		}
		private static void setFaceOffSettings(SELDEREXSettings settings, System.Xml.XmlNode node)
		{
			settings.ShowTeamChanges = node.ReadAttributeBool("ShowTeamChanges") ?? false;
			settings.ShowZoneChanges = node.ReadAttributeBool("ShowZoneChanges") ?? false;
			settings.ShowZoneEntries = node.ReadAttributeBool("ShowZoneEntries") ?? false;
			settings.UseZoneEntries = node.ReadAttributeBool("UseZoneEntries") ?? false;
			// Unlike the other flags, a missing UseInternalClock reads as true. Save writes it
			// with WriteAttribute rather than WriteAttributeTrueOrNull.
			settings.UseInternalClock = node.ReadAttributeBool("UseInternalClock") ?? true;

			// For now, the default should always be to have the external clock broadcasting enabled.
			// If we decide to implement this as a persisted option, 
			// we can easily do so by reading the settings property value of 
			// "DisableExternalClockBroadcast".
			settings.DisableExternalClockBroadcast = false;
		}
		private static void setAdminToolSettings(SELDEREXSettings settings, System.Xml.XmlNode node)
		{
			settings.ShowDisplayList = node.ReadAttributeBool("ShowDisplayList") ?? false;
		}
		private static void setTimeOnIceSettings(SELDEREXSettings settings, System.Xml.XmlNode node)
		{
			settings.ShowBothTeamShifts = node.ReadAttributeBool("ShowBothTeamShifts") ?? false;
		}
		/// <summary>
		/// usrnode must be non-null. Without a Settings child, every constructor default remains.
		/// Each section helper sets separate properties, so their order only changes the order of
		/// notifications.
		/// </summary>
		internal static SELDEREXSettings Create(System.Xml.XmlNode usrnode)
		{
			SELDEREXSettings res = new SELDEREXSettings();
			System.Xml.XmlNode settingsNode = usrnode.SelectSingleNode("Settings");
			if (settingsNode != null)
			{
				setCommonSettings(res, settingsNode.SelectSingleNode("Common"));
				setGameSettings(res, settingsNode.SelectSingleNode("Game"));
				setShotSettings(res, settingsNode.SelectSingleNode("Shots"));
				setFaceOffSettings(res, settingsNode.SelectSingleNode("FaceOff"));
				setTimeOnIceSettings(res, settingsNode.SelectSingleNode("TimeOnIce"));
				setAdminToolSettings(res, settingsNode.SelectSingleNode("AdminTool"));
			}
			return res;
		}
		/// <summary>
		/// Writes the same element and attribute names that Create reads, so the two must change
		/// together. The caller owns the writer and the enclosing element.
		/// </summary>
		internal void Save(XmlTextWriter xw)
		{
			xw.WriteStartElement("Settings");

			// Common
			{
				xw.WriteStartElement("Common");
				xw.WriteAttribute("ChatWidth", this.ChatWidth);
				xw.WriteAttribute("ChatInputHeight", this.ChatInputHeight);
				xw.WriteAttributeTrueOrNull("ShowGlobalEvents", this.GlobalEventsVisible);

				xw.WriteEndElement();
			}

			// Game
			{
				xw.WriteStartElement("Game");
				xw.WriteAttribute("UpdateGameTimeInterval", this.UpdateGameTimeInterval);
				xw.WriteEndElement();
			}

			// Shots
			{
				xw.WriteStartElement("Shots");
				xw.WriteAttributeTrueOrNull("ShowAllPeriods", this.ShowAllPeriodEvents);
				xw.WriteAttributeTrueOrNull("ShowBothTeams", this.ShowBothTeamShots);
				xw.WriteAttributeTrueOrNull("ValidateShotTime", this.ValidateShotTime);
				xw.WriteAttributeTrueOrNull("UsePossibleEvents", this.UsePossibleEvents);
				xw.WriteEndElement();
			}

			// FaceOff
			{
				xw.WriteStartElement("FaceOff");
				xw.WriteAttributeTrueOrNull("ShowTeamChanges", this.ShowTeamChanges);
				xw.WriteAttributeTrueOrNull("ShowZoneChanges", this.ShowZoneChanges);
				xw.WriteAttributeTrueOrNull("ShowZoneEntries", this.ShowZoneEntries);
				xw.WriteAttributeTrueOrNull("UseZoneEntries", this.UseZoneEntries);
				// This value is written, but setFaceOffSettings forces false on load.
				xw.WriteAttributeTrueOrNull("DisableExternalClockBroadcast", this.DisableExternalClockBroadcast);
				xw.WriteAttribute("UseInternalClock", this.UseInternalClock);
				xw.WriteEndElement();
			}

			// TimeOnIce
			{
				xw.WriteStartElement("TimeOnIce");
				xw.WriteAttributeTrueOrNull("ShowBothTeamShifts", this.ShowBothTeamShifts);
				xw.WriteEndElement();
			}

			// AdminTools
			{
				xw.WriteStartElement("AdminTool");
				xw.WriteAttributeTrueOrNull("ShowDisplayList", this.ShowDisplayList);
				xw.WriteEndElement();
			}

			// Closes the Settings element. Each section above closes its own element first, so the
			// nesting stays balanced.
			xw.WriteEndElement();
		}
	}
}
