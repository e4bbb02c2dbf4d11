using System.Windows.Input;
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
    /// only gives its commands the names the guided search page binds.
    /// </summary>
    public class GuidedSearchViewModel : BaseGuidedSearchViewModel
    {

        public GuidedSearchViewModel()
        {

        }

        /// <summary>
        /// Takes the option (or the values typed into it) as the step's answer.
        /// </summary>
        public ICommand YesOptionCommand => ItemTappedCommand;

        /// <summary>
        /// Declines the option: back to the step before.
        /// </summary>
        public ICommand NoOptionCommand => BackStepCommand;

        /// <summary>
        /// Goes on with the values typed into the step's inputs.
        /// </summary>
        public ICommand ProceedOptionCommand => ItemTappedCommand;
    }
}
