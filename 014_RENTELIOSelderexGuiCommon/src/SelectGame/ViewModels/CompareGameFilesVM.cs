/*
 * Backs a dialog that shows two versions of a game file side by side and lets the user keep one. A
 * caller first passes an ImportValidationResult and a CompareMode to SetResult. That call builds
 * the row lists for both sides and creates the three commands. The labels switch between
 * local/server and current/imported wording depending on the mode. Each command closes the window
 * passed as its parameter, in some cases only after a confirmation, and leaves the choice in
 * SelectedFileVersion for the caller to read.
 */
using Prism.Commands;
using RENTELIO.Selderex.Gui.Infrastructure.Base;
using System.Windows;
using RENTELIO.Types.Infrastructure.Messages;
using RENTELIO.Selderex.Gui.Infrastructure.Constants;
using Prism.Events;
using RENTELIO.Selderex.Gui.Infrastructure.Contracts;
using RENTELIO.Selderex.Client.Common.Contracts;
using Unity;
using System.Collections.Generic;
using RENTELIO.Selderex.Client.Common.Contracts.LocalGameFile;

namespace RENTELIO.Selderex.Gui.Common.SelectGame.ViewModels
{
	/// <summary>
	/// One comparison row holds a translated field name, the field's value as text, and whether the
	/// two files differ in that field.
	/// </summary>
	public class CompareValueDTO
	{
		public string Header { get; internal set; }
		public bool IsDifferent { get; internal set; }
		public string Value { get; internal set; }

		public CompareValueDTO(string header, string value, bool diff)
		{
			Header = header;
			IsDifferent = diff;
			Value = value;
		}
	}

	/// <summary>
	/// Both lists are filled by the same method in the same field order, so the left and right rows
	/// line up.
	/// </summary>
	public class ImportValidationResultDTO
	{
		public List<CompareValueDTO> LeftFile { get; internal set; }
		public List<CompareValueDTO> RightFile { get; internal set; }
	}

	public class CompareGameFilesVM : ViewModelBase
    {
		private readonly IUnityContainer _Container;
		private CompareMode _CurrentMode;

		/// <summary>
		/// This is true only in ServerLocal mode. Any other mode uses current/imported wording and
		/// asks for confirmation only when the right file is chosen.
		/// </summary>
		public bool ServerLocalCmp { get { return _CurrentMode == CompareMode.ServerLocal; } }

		public CompareGameFilesVM(IUnityContainer container)
        {
			_Container = container;
        }

		/// <summary>
		/// These are the names of the left and right sides. They are reused in the column labels,
		/// the select buttons and the confirmation warnings.
		/// </summary>
		private string _LeftType { get
			{
				return ServerLocalCmp ?
					Translator.Translate("Local") :
					Translator.Translate("Current");
			} }
		private string _RightType { get
			{
				return ServerLocalCmp ?
					Translator.Translate("Server") :
					Translator.Translate("Imported");
			} }

		public string Header { get {
				return _Container.Resolve<IGuiSetup>().ApplicationName;
			} }

		public System.Windows.Media.Imaging.BitmapFrame Icon
		{
			get => _Container.Resolve<IGuiSetup>().ApplicationIcon;
		}
		public string GamefileMismatch_Header { get => Translator.Translate("Gamefile Mismatch!"); }
		public string HeaderText
		{
			get
			{
				return ServerLocalCmp ?
					Translator.Translate("The gamefile on this computer does not match gamefile on server.\nUse which version of the file?") :
					Translator.Translate("Differenses between the current and imported file is marked in red.\nUse which version of the file?");
			}
		}

		public string LeftInfo_Label { get { return Translator.Translate("{0} File", _LeftType); } }
		public string RightInfo_Label { get { return Translator.Translate("{0} File", _RightType); } }
		public string Season_Label { get => Translator.Translate("Season"); }
		public string GameNumber_Label { get => Translator.Translate("Game Number"); }
		public string Teams_Label { get => Translator.Translate("Teams"); }
		public string CreatedAt_Label { get => Translator.Translate("Created At"); }
		public string CreatedBy_Label { get => Translator.Translate("Created By"); }
		public string LastChangedAt_Label { get => Translator.Translate("Last Changed At"); }
		public string LastChangedBy_Label { get => Translator.Translate("Last Changed By"); }
		public string EventCount_Label { get => Translator.Translate("Number of events"); }
		public string SelectLeft_Label { get => _LeftType; }
		public string SelectRight_Label { get => _RightType; }
		public string Cancel_Label { get => Translator.Translate("Cancel"); }

		public DelegateCommand<Window> SelectLeftCommand { get; private set; }
		public DelegateCommand<Window> SelectRightCommand { get; private set; }
		public DelegateCommand<Window> CancelCommand { get; private set; }

		/// <summary>
		/// ResultDTO and the three commands stay null until this runs. Calling it again rebuilds
		/// them for the new result and mode.
		/// </summary>
		public void SetResult(ImportValidationResult result, CompareMode mode)
		{
			Result = result;
			_CurrentMode = mode;
			init();

		}

		private void init()
		{
			createDiffList();
			// The left button maps to FileOne, the right button to FileTwo, and Cancel to null.
			SelectLeftCommand = new DelegateCommand<Window>((x) => closeDialog(x, FileVersion.FileOne));
			SelectRightCommand = new DelegateCommand<Window>((x) => closeDialog(x, FileVersion.FileTwo));
			CancelCommand = new DelegateCommand<Window>((x) => closeDialog(x, null));
		}

		private void createDiffList()
		{
			ResultDTO = new ImportValidationResultDTO();
			ResultDTO.LeftFile = getCompareValues(Result.CurrentFile);
			ResultDTO.RightFile = getCompareValues(Result.OtherFile);
		}


		/// <summary>
		/// Each row's difference flag comes from Result rather than from ed, so both sides of a
		/// field always carry the same flag. Dates and numbers use their default ToString
		/// formatting.
		/// </summary>
		private List<CompareValueDTO> getCompareValues(ImportValidationResult.EventData ed)
		{
			return new List<CompareValueDTO>
			{
				new CompareValueDTO(Translator.Translate("Season"), ed.SeasonName, Result.SeasonDiff),
				new CompareValueDTO(Translator.Translate("Game Number"), ed.GameNumber.ToString(), Result.GameNumberDiff),
				new CompareValueDTO(Translator.Translate("Team"), ed.TeamsDisplay, Result.TeamsDisplayDiff),
				new CompareValueDTO(Translator.Translate("Created At"), ed.CreatedAt.ToString(), Result.CreatedAtDiff),
				new CompareValueDTO(Translator.Translate("Created By"), ed.CreatedBy, Result.CreatedByDiff),
				new CompareValueDTO(Translator.Translate("Last Changed At"), ed.LastChangedAt.ToString(), Result.LastChangedAtDiff),
				new CompareValueDTO(Translator.Translate("Last Changed By"), ed.LastChangedBy, Result.LastChangedByDiff),
				new CompareValueDTO(Translator.Translate("Event Count"), ed.EventCount.ToString(), Result.EventCountDiff)
			};
		}

		public ImportValidationResultDTO ResultDTO { get; private set; }
		public ImportValidationResult Result { get; private set; }
		/// <summary>
		/// This is null after Cancel. Otherwise it is FileOne for the left side or FileTwo for the
		/// right.
		/// </summary>
		public FileVersion? SelectedFileVersion { get; private set; }

		/// <summary>
		/// For example, in ServerLocal mode, choosing left warns that the Local file will be used
		/// and the Server file deleted. Any answer but Yes keeps the dialog open. Outside that
		/// mode, choosing left closes at once, while choosing right asks first. Cancel skips the
		/// check and still sets DialogResult to true, so callers can only recognise a cancel
		/// through SelectedFileVersion.
		/// </summary>
		private void closeDialog(Window currentWindow, FileVersion? fv)
		{
			if (fv.HasValue)
			{
				if (ServerLocalCmp || fv == FileVersion.FileTwo)
				{
					string useFile = fv.Value == FileVersion.FileOne ? _LeftType : _RightType;
					string deleteFile = fv.Value == FileVersion.FileOne ? _RightType : _LeftType;

					var message = new ExecutionResult();
					message.AddWarning(Translator.Translate("{0} file will be used", useFile));
					message.AddWarning(Translator.Translate("{0} file will be deleted permanently!", deleteFile));

					if (MessageBoxService.Confirm(message, Translator.Translate("Are you really sure?"), false) != YesNoCancelResult.Yes)
						return;
				}
			}
			SelectedFileVersion = fv;
			currentWindow.DialogResult = true;

			currentWindow.Close(); ;
		}
    }
}
