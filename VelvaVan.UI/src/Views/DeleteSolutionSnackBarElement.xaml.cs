/*
 * Backs a snack bar that offers to undo a pending solution deletion. The args passed in carry the
 * solution id and a cancellation token source, which is the state shared between Undo and
 * Complete. If Undo runs first, it cancels that source and raises a refresh command for the
 * solution, and a later Complete then skips the delete. Otherwise Complete asks the solution
 * service to delete that single id.
 */
using VelvaVan.Core.Models.App.Arguments;
using VelvaVan.Core.Models.App.SnackBars;
using VelvaVan.Services.Contracts;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms.Xaml;
using Pelvilix.Data.Models;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views
{
    public partial class DeleteSolutionSnackBarElement : IDeleteSolutionSnackBarElement
    {
        private readonly DeleteSolutionSnackBarInfoArgs
            _deleteSolutionSnackBarInfoArgs;

        private readonly ISolutionService _solutionService;
        private readonly ICommandsBus<Standard.Models.App.Enums.enCustomCommand> _commandsBus;

        public DeleteSolutionSnackBarElement(DeleteSolutionSnackBarInfoArgs deleteSolutionSnackBarInfoArgs, ISolutionService solutionService, ICommandsBus<Standard.Models.App.Enums.enCustomCommand> commandsBus)
        {
            _deleteSolutionSnackBarInfoArgs = deleteSolutionSnackBarInfoArgs;
            // The command exists before InitializeComponent and before the view binds to itself,
            // so the XAML undo binding resolves to a command.
            UndoCommand = new DelegateCommand("UndoCommand", OnUndoCommand);
            _solutionService = solutionService;
            _commandsBus = commandsBus;
            InitializeComponent();
            BindingContext = this;
        }

        private void OnUndoCommand(object obj)
        {
            Undo();
        }

        public Task Complete()
        {
            // The token is checked at completion time, so an Undo at any point before Complete is
            // enough to keep the solution.
            if (_deleteSolutionSnackBarInfoArgs.CancellationTokenSource.Token
                .IsCancellationRequested == false)
            {
                return _solutionService.DeleteSolutions(new []
                {
                    _deleteSolutionSnackBarInfoArgs.IdSolution
                });
            }
            
            return Task.CompletedTask;
        }
        
        public void Undo()
        {
            // Cancel runs before the refresh is raised, so the token is already cancelled by the
            // time the refresh command goes out.
            _deleteSolutionSnackBarInfoArgs.CancellationTokenSource.Cancel();
            _commandsBus.RaiseCommand(Standard.Models.App.Enums.enCustomCommand.FORCE_SOLUTION_REFRESH, _deleteSolutionSnackBarInfoArgs.IdSolution);
        }

        public bool IsAutoClosed()
        {
            return true;
        }

        public ISnackBarElement GetNewInstance()
        {
            // The new instance receives the same args object, so it shares this element's token
            // source and solution id.
            return DependencyService.Instance.Get<IDeleteSolutionSnackBarElement>(Pelvilix.Enums.enDependencyFetchTarget.NewInstance, _deleteSolutionSnackBarInfoArgs);
        }

        public ICommand UndoCommand { get; }
        public CancellationToken CancellationToken => _deleteSolutionSnackBarInfoArgs.CancellationTokenSource.Token;
        public double SnackbarTranslationY => 0;
        public bool IsUseTranslationY => false;
        
        public void UnsubscribeEvents()
        {
            // Clearing the binding context detaches the XAML bindings from this element, including
            // the undo command.
            BindingContext = null;
        }
    }
}
