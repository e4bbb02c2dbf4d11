/*
 * Shows a bindable list of step view models twice, as a horizontally scrolling header strip and as
 * a drop-down list, and keeps a two-way bindable selected step. Picking a step, by tapping a
 * header or through the binding, goes through ChangeSelectedItem, which resets the name, selection
 * and last-item flags on the steps and collapses the drop-down. Replacing the collection links it
 * to both layouts and subscribes to its changes and to header layout changes, which scroll the
 * selected header into view. A shared command bus collapses the drop-down on forward navigation
 * and is unsubscribed on back navigation.
 */
using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels;
using System;
using System.Collections.ObjectModel;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Enums;
using Pelvilix.MVVM.Commands;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;
using DependencyService = Pelvilix.Services.DependencyService;
using static Pelvilix.Data.Extensions.EnumerableExtensions;
using static Pelvilix.Data.Extensions.SafeFireAndForgetExtensions;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class StepperView
    {
        /// <summary>
        /// Changing the collection runs OnItemsPropertyChanged, which rebinds both layouts and
        /// resets the drop-down.
        /// </summary>
        public static readonly BindableProperty ItemsProperty =
            BindableProperty.Create(nameof(Items),
                typeof(ObservableCollection<StepItemViewModel>), typeof(StepperView),
                defaultBindingMode: BindingMode.OneWay, propertyChanged: OnItemsPropertyChanged);
        public ObservableCollection<StepItemViewModel> Items
        {
            get => (ObservableCollection<StepItemViewModel>)GetValue(ItemsProperty);
            set => SetValue(ItemsProperty, value);
        }

        /// <summary>
        /// Two-way, so a step picked in the view flows back to the bound view model.
        /// </summary>
        public static readonly BindableProperty SelectedItemProperty =
            BindableProperty.Create(nameof(SelectedItem),
                typeof(StepItemViewModel), typeof(StepperView),
                defaultBindingMode: BindingMode.TwoWay, propertyChanged: OnSelectedItemChanged);
        public StepItemViewModel SelectedItem
        {
            get => (StepItemViewModel)GetValue(SelectedItemProperty);
            set => SetValue(SelectedItemProperty, value);
        }

        /// <summary>
        /// Used only to size the drop-down, e.g. a phone with 3 steps gets 85 * 3 + 61 = 316.
        /// </summary>
        readonly double _dropDownCellHeight = Device.Idiom == TargetIdiom.Phone ? 85 : 90;
        readonly double _topMarginDropDown = Device.Idiom == TargetIdiom.Phone ? 61 : 80;

        public StepperView()
        {
            InitializeComponent();
            ctrArrowShowDropDown.Command = new DelegateCommand("ShowArrowStepperViewCommand", () =>
            {
                ChangeControlState(true);
            });
            ctrDropDownHide.Command = new DelegateCommand("HideArrowStepperViewCommand", () =>
            {
                ChangeControlState(false);
            });

            // This handler is only removed on a back navigation click.
            DependencyService.Instance.Get<ICommandsBus<enCustomCommand>>().CommandExecuted += StepperView_CommandExecuted;
        }

        private void StepperView_CommandExecuted(enCommand command, enCustomCommand customCommand, object param = null)
        {
            switch (customCommand)
            {
                case enCustomCommand.NavForwardClick:
                    ChangeControlState(false);
                    break;
                case enCustomCommand.NavBackClick:
                    // After this, forward clicks no longer collapse the drop-down for this view.
                    DependencyService.Instance.Get<ICommandsBus<enCustomCommand>>().CommandExecuted -= StepperView_CommandExecuted;
                    break;
            }
        }

        private static void OnItemsPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (bindable is StepperView stepperView)
            {
                // The same collection instance feeds both the header strip and the drop-down.
                BindableLayout.SetItemsSource(stepperView.ctrHeadersItems, stepperView.Items);
                BindableLayout.SetItemsSource(stepperView.ctrDropDownItems, stepperView.Items);

                stepperView.ChangeControlState();

                stepperView.SubscribeEvents();
            }
        }

        private void SubscribeEvents()
        {
            if (Items != null)
            {
                Items.CollectionChanged += Items_CollectionChanged;
            }
            ctrHeadersItems.LayoutChanged += CtrHeadersItems_LayoutChanged;
        }

        private void CtrHeadersItems_LayoutChanged(object sender, EventArgs e)
        {
            ScrollToElement().SafeFireAndForget(false);
        }

        private void Items_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            switch (e.Action)
            {
                case NotifyCollectionChangedAction.Remove:
                    // An empty collection has no last item to mark.
                    if (Items.Count > 0)
                    {
                        Items.Last().IsLastItem = true;
                    }
                    break;
            }

            // A null collection makes the lifted comparison false, so the arrow is hidden.
            ctrArrowShowDropDown.IsVisible = Items?.Count > 1;
        }

        private static void OnSelectedItemChanged(BindableObject bindable, object oldValue, object newValue)
        {
            // Compares references, so setting the same step again does not re-run the selection
            // logic.
            if (bindable is StepperView stepperView && oldValue != newValue)
            {
                stepperView.ChangeSelectedItem(newValue as StepItemViewModel);
            }
        }

        Task ScrollToElement()
        {
            var element = ctrHeadersItems.Children.FirstOrDefault(x => x.BindingContext == SelectedItem);
            if (element != null)
            {
                var index = ctrHeadersItems.Children.IndexOf(element);
                // Sums the widths of the headers before the one preceding the selected one, e.g.
                // index 3 adds children 0 and 1, while index 0 or 1 gives 0.
                var indentWidth = ctrHeadersItems.Children.Take(index - 1).Sum(x => x.Bounds.Width);

                var elementsCount = ctrHeadersItems.Children.Count;
                // No scroll when that offset is under half the strip width and there are at most
                // three headers, e.g. width 300, offset 120, 3 headers.
                if (indentWidth < ctrHeadersItems.Width/ 2 && elementsCount <= 3)
                {
                    return Task.CompletedTask;
                }

                return ctrHeadersItemsScroll.ScrollToAsync(element, ScrollToPosition.MakeVisible, false);
            }

            return Task.CompletedTask;
        }

        void OnTapped(object sender, EventArgs eventArgs)
        {
            // Each header's binding context is its step view model.
            ChangeSelectedItem((sender as BindableObject).BindingContext as StepItemViewModel);
        }

        protected internal void ChangeSelectedItem(StepItemViewModel vm)
        {
            try
            {
                // A step not in the collection gives -1, so Take hides no names and Skip touches
                // every step.
                var index = Items.IndexOf(vm);
                // The view stays hidden while the flags change, and the finally block shows it
                // again even after the early return or an exception.
                this.IsVisible = false;

                // Earlier steps hide their names, and the picked and later steps show a name only
                // if visited and already marked selected.
                Items.Take(index).ForEach(x => x.IsShowName = false);
                Items.Skip(index).ForEach(x => x.IsShowName = x.IsWasVisited && x.IsSelected);

                // Re-picking the current step only refreshes the last-item flag when it is the
                // final step.
                if (SelectedItem == vm)
                {
                    if (SelectedItem == Items.Last())
                    {
                        Items.ForEach(x => x.IsLastItem = false);
                        SelectedItem.IsLastItem = true;
                    }
                    return;
                }

                Items.ForEach(x =>
                {
                    x.IsSelected = false;
                    x.IsLastItem = false;
                });

                // Collapses the drop-down before the selection changes.
                ChangeControlState();
                // Setting the property runs OnSelectedItemChanged, which calls this method again
                // with SelectedItem already equal to vm, so that inner call takes the early
                // return.
                SelectedItem = vm;
                Items.Last().IsLastItem = true;

                // Picking the first step on a guided search also runs that view model's back
                // command.
                if (index == 0 && BindingContext is BaseGuidedSearchViewModel vmGuided)
                {
                    vmGuided.BackCommand.Execute();
                }
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers never see them.
                LogService.Log(ex);
                return;
            }
            finally
            {
                this.IsVisible = true;
            }
        }

        protected internal void ChangeControlState(bool? isDropDownVisible = null)
        {
            // Null is treated as collapsing the drop-down.
            isDropDownVisible = isDropDownVisible ?? false;
            ctrDropDownFragment.IsVisible = isDropDownVisible.Value;
            // The arrow shows only while collapsed and with more than one step.
            ctrArrowShowDropDown.IsVisible = !isDropDownVisible.Value && Items?.Count > 1;
            ctrDropDownHide.IsVisible = isDropDownVisible.Value;

            if (isDropDownVisible.Value)
            {
                // Height grows with the step count, e.g. a tablet with 4 steps gets 90 * 4 + 80 =
                // 440.
                ctrDropDownFragmentContent.HeightRequest = _dropDownCellHeight * (Items?.Count() ?? 0) + _topMarginDropDown;
            }
        }
    }
}
