using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.App.Arguments;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Search;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models.Exceptions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Extensions;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.Services;
using VelvaVan.UI.ViewModels;
 

namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// Concrete guided search model. All behaviour comes from BaseGuidedSearchViewModel; this class
    /// adds nothing.
    /// </summary>
    public class GuidedSearchViewModel : BaseGuidedSearchViewModel
    {

        public GuidedSearchViewModel()
        {

        }
    }
}
