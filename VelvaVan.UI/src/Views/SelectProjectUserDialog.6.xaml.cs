using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views
{
    public partial class SelectProjectUserDialog : BaseApplicationPage<SelectProjectUserDialogViewModel>, ISelectProjectUserDialogView, IView
    {
    }
}
