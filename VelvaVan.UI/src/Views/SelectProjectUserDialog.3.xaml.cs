using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Views.Controls;

namespace VelvaVan.UI.Views
{
    public partial class SelectProjectUserDialog : BaseApplicationPage<SelectProjectUserDialogViewModel>, ISelectProjectUserDialogView
    {
    }
}
