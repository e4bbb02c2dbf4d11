namespace VelvaVan.UI.Views
{
    using VelvaVan.UI.ViewModels;
    using Pelvilix.MVVM.ViewModels;
    using FFImageLoading.Forms;
    using FFImageLoading.Transformations;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    public partial class SelectProjectUserDialog : BaseApplicationPage<SelectProjectUserDialogViewModel>, ISelectProjectUserDialogView
    {
    }
}
