namespace VelvaVan.UI.Views
{
	public partial class ManageAssetsPage : BaseApplicationPage<VelvaVan.UI.ViewModels.ManageAssetsPageViewModel>
	{
	}
}
