using Pelvilix.Data.Models;
using Pelvilix.Enums;

namespace Pelvilix.MVVM.ViewModels
{
    public partial class BasePopupViewModel : BasePopupViewModel<PopupInfo, enCommand>
    {
    }
}
