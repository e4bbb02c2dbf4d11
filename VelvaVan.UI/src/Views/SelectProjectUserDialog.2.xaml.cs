/*
 * Code-behind for a page that lets the user pick projects and create a new one. It keeps the view
 * model's selected-project list in step by LocalId, records where the project list was last
 * scrolled, and runs the save flow for a new project. That flow hides the add form, shows
 * refreshing, awaits creation, then either selects the result or reopens the form.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelvaVan.UI.ViewModels;
using Pelvilix.MVVM.ViewModels;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectProjectUserDialog : BaseApplicationPage<SelectProjectUserDialogViewModel>, ISelectProjectUserDialogView
    {

        public SelectProjectUserDialog()
        {
            InitializeComponent();
        }

        private void RemoveItemFromSelectedArray(ProjectViewModel projectViewModel)
        {
            // Stays at -1 unless a project with the same LocalId is found; only the first match is
            // taken.
            int removeIndex = -1;
            for (int i = 0; i < ViewModel.SelectedProjectsArray.Count; i++)
            {
                if (projectViewModel.LocalId == ViewModel.SelectedProjectsArray[i].LocalId)
                {
                    removeIndex = i;
                    break;
                }
            }

            // With no match, the list is left unchanged and a console message is written instead.
            if (removeIndex > -1)
                ViewModel.SelectedProjectsArray.RemoveAt(removeIndex);
            else
                Console.WriteLine($@"Oops!, I cannot find it, message from Alex");
        }

        /// <summary>
        /// Hold the latest scroll offsets and last visible item index; -1 means no scroll event has
        /// arrived yet.
        /// </summary>
        double _lastScrollY = 0, _lastScrollX = 0;
        int _lastVisibleIndex = -1;

        void CtrCollectionView_Scrolled(object sender, Xamarin.Forms.ItemsViewScrolledEventArgs e)
        {
            _lastScrollY = e.VerticalOffset;
            _lastScrollX = e.HorizontalOffset;
            _lastVisibleIndex = e.LastVisibleItemIndex;
        }

        void CreateNewProjectView_SaveTapped(object sender, EventArgs e)
        {
            // Taps are ignored while the view model reports it is busy.
            if (!ViewModel.Busy)
            {
                Device.BeginInvokeOnMainThread(async () =>
                {
                    // Form data is gathered before the form is hidden.
                    ViewModel.CreateProjectViewModel.CollectionData();
                    ViewModel.IsAddNewProject = false;
                    await Task.Delay(100);
                    ViewModel.IsRefreshing = true;
                    await Task.Delay(100);
                    var isSuccess = await ViewModel.CreateProject();
                    if (isSuccess)
                    {
                        ViewModel.IsAddNewProject = false;
                        ViewModel.CreateProjectViewModel.Reset();
                        // Success hands the page itself and empty tap args to the shared selection
                        // handler.
                        await ViewModel.MyHandleProjectSelection(this, TapGestureRecognizerEventArgs.Empty);
                    }
                    else
                    {
                        ViewModel.IsAddNewProject = true;
                        ViewModel.IsRefreshing = false;
                    }
                });
                
                
            }
        }
    }
}
