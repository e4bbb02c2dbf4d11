/*
 * Wraps a search option as a selectable tile. When it is built with a parent option, it flags
 * whether the option's info text has a translation, fills the header, title and automation ids
 * from translations, picks an icon and sizes the tile from the screen width. Without a parent, it
 * keeps only the model.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Search;
using System;
using Pelvilix.Enums;

namespace VelvaVan.UI.ViewModels
{
	public class OptionItemViewModel : BaseApplicationViewModelItem<CommonSearchOption>
	{
		public string HeaderUIName
		{
			get => _HeaderUIName;
			set => SetProperty(ref _HeaderUIName, value);
		}

		public object Image
		{
			get => _Image;
			set => SetProperty(ref _Image, value);
		}

		public CommonSearchOption ParentModel
		{
			get => _ParentModel;
			set => SetProperty(ref _ParentModel, value);
		}

		public double ImageSize
		{
			get => _ImageSize;
			set => SetProperty(ref _ImageSize, value);
		}

		public bool IsInfoAvailable
		{
			get => _IsInfoAvailable;
			set => SetProperty(ref _IsInfoAvailable, value);
		}

		public string TooltipAutomationId
		{
			get => _TooltipAutomationId;
			set => SetProperty(ref _TooltipAutomationId, value);
		}

		private string _HeaderUIName;
		private object _Image;
		private CommonSearchOption _ParentModel;
		private double _ImageSize;
		private bool _IsInfoAvailable;
		private string _TooltipAutomationId;

		public OptionItemViewModel(CommonSearchOption model, CommonSearchOption parentModel = null) : base(model)
		{
			ParentModel = parentModel;

			// Without a parent the item stays bare, because neither this constructor nor
			// UpdateTranslationsProtected sets a title, image or size.
			if (ParentModel == null)
				return;

			var translatedInfoKey = _translateExtensionService.Translate(model.InfoKey);
			// This is true only when translating InfoKey gives text that differs from the key
			// itself.
			IsInfoAvailable = !string.Equals(translatedInfoKey, model.InfoKey);

			UpdateTranslationsProtected();

			// An option with exactly this UIName gets the fixed custom-value icon instead of an
			// image looked up by the parent's UIName.
			if (model.UIName == "Input: [Pipe Diameter]") {
				Image = Icons.csCUSTOM_VALUE_RESOURCE_IMAGE;
			}
			else {
				Image = _solutionServices.GetImageByCommonSearchOption(ParentModel.UIName, model);
			}

			// Phones, and Android screens narrower than 800, fit two tiles per row and other
			// devices fit three. For example, a width of 400 gives (400-42)/2 = 179, and a width
			// of 1000 gives (1000-100)/3 = 300.
			ImageSize = _essentialsService.DeviceIdiom == enDeviceIdiom.Phone || (_essentialsService.DeviceRuntimePlatform == enPlatform.Android && _essentialsService.DisplayWidth < 800) ? (_essentialsService.DisplayWidth - 42) / 2 : (_essentialsService.DisplayWidth - 100) / 3;
		}

		protected override void UpdateTranslationsProtected()
		{
			if (ParentModel == null)
				return;

			// An empty header translation ends the update, so the header, title and ids keep their
			// earlier values.
			var headerUIName = ParentModel.TranslationKey == null ? string.Empty : _translateExtensionService.Translate(ParentModel.TranslationKey);
			if (string.IsNullOrEmpty(headerUIName))
				return;

			HeaderUIName = headerUIName;

			// Every custom-value option uses one shared title key instead of its own
			// TranslationKey.
			Title = _translateExtensionService.Translate(Model.Action == enGuidedSearchOptionAction.CustomValue ? "fs_cs.custom_value" : Model.TranslationKey);

			// Both automation ids come from the translated title, so they change along with the
			// display language.
			AutomationId = Title;
			
			TooltipAutomationId = "tooltip_id_" + Title;

		}
	}
}
