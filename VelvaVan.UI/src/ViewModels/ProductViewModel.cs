/*
 * Presents a product as a visible item. Its title is the product name and its image comes from
 * existing documents.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Entities;

namespace VelvaVan.UI.ViewModels
{
	public class ProductViewModel : BaseApplicationViewModelItem<Product>
	{
		private string _SubTitleAutomationID;

		public ProductViewModel(Product model) : base(model)
		{
			Image = _documentService.GetImageByExistedDocuments(null, model);

			Title = model.GetName();
			AutomationId = AutomationIDs.csTitleID + "_" + Title;

			IsVisible = true;
		}

		protected override void UpdateTranslationsProtected()
		{
			// The subtitle automation id is rebuilt right after the subtitle, so the two stay in
			// step.
			SubTitle = Model.GetTranslatedName();

			SubTitleAutomationID = AutomationIDs.csSubTitleID + "_" + SubTitle;
		}

		public string SubTitleAutomationID
		{
			get => _SubTitleAutomationID;
			set => SetProperty(ref _SubTitleAutomationID, value);
		}
	}
}
