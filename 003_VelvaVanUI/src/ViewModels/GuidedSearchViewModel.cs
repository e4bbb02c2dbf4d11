using VelvaVan.Standard.Extensions;
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.App.Arguments;
using VelvaVan.Standard.Models.App.Dtos.Requests;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.App.Search;
using VelvaVan.Standard.Models.App.Settings;
using Xamarin.Forms;
using Pelvilix.Data.Extensions;
using Pelvilix.Data.Models.Exceptions;
using Pelvilix.Data.Models;
using Pelvilix.Enums;
using Pelvilix.Extensions;
using Pelvilix.Interfaces;
using Pelvilix.MVVM.Commands;
using Pelvilix.MVVM.Commands.Contracts;
using Pelvilix.Services;
using Pelvilix.Services.Events;
using Pelvilix.MVVM.Navigation;
using VelvaVan.UI.PageViewModel;
using VelvaVan.UI.Views.Abstracts;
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
