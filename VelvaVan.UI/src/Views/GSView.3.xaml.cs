/*
 * Builds the guided search page's layout in code and binds each control to a view-model member by
 * name. Bindings set no source, so they resolve against the binding context the page passes down.
 * The header holds back and settings buttons, and the footer holds start-over and show-results
 * buttons. The scrolling middle holds the steps list and two item lists that swap visibility on
 * one flag. The middle stack and its scroll view are kept in fields so other members of the class
 * can reach them.
 */
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using FFImageLoading.Forms;
using VelvaVan.Core;
using Pelvilix;
using System;
using Pelvilix.Services.Contracts;

namespace VelvaVan.UI.Views;

public partial class GSView : BaseApplicationPage<VelvaVan.UI.ViewModels.GuidedSearchViewModel>, IGuidedSearchView, IView
{
    private void InitializeLayout()
    {
        var backButton = new Button();
        backButton.SetBinding(Button.CommandProperty, nameof(GuidedSearchViewModel.BackStepCommand));

        var settingsButton = new Button();
        settingsButton.SetBinding(Button.CommandProperty, nameof(GuidedSearchViewModel.NavigateToSettingsCommand));

        var header = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Children = { backButton, settingsButton }
        };

        var gridItemsView = new CollectionView();
        gridItemsView.SetBinding(ItemsView.ItemsSourceProperty, nameof(GuidedSearchViewModel.GridItems));
        gridItemsView.SetBinding(VisualElement.IsVisibleProperty, nameof(GuidedSearchViewModel.IsAllOptionsInputs), converter: new Pelvilix.MVVM.Converters.InverseBooleanConverter());

        var inputItemsView = new CollectionView();
        inputItemsView.SetBinding(ItemsView.ItemsSourceProperty, nameof(GuidedSearchViewModel.InputItems));
        inputItemsView.SetBinding(VisualElement.IsVisibleProperty, nameof(GuidedSearchViewModel.IsAllOptionsInputs));

        var stepsView = new CollectionView { SelectionMode = SelectionMode.Single };
        stepsView.SetBinding(ItemsView.ItemsSourceProperty, nameof(GuidedSearchViewModel.Steps));
        // TwoWay lets a tap in the list write SelectedStep back to the view model, and a change in
        // the view model moves the list's selection.
        stepsView.SetBinding(SelectableItemsView.SelectedItemProperty, nameof(GuidedSearchViewModel.SelectedStep), BindingMode.TwoWay);

        ctrStackPanel = new StackLayout
        {
            Children = { stepsView, gridItemsView, inputItemsView }
        };

        ctrScroll = new ScrollView { Content = ctrStackPanel };

        var startOverButton = new Button();
        startOverButton.SetBinding(Button.CommandProperty, nameof(GuidedSearchViewModel.StartOverCommand));
        startOverButton.SetBinding(VisualElement.IsVisibleProperty, nameof(GuidedSearchViewModel.IsFooterOptionVisible));

        var showResultsButton = new Button();
        showResultsButton.SetBinding(Button.CommandProperty, nameof(GuidedSearchViewModel.ShowSearchResultsCommand));
        // Both footer buttons bind to IsFooterOptionVisible, so they appear and hide together.
        showResultsButton.SetBinding(VisualElement.IsVisibleProperty, nameof(GuidedSearchViewModel.IsFooterOptionVisible));

        var footer = new StackLayout
        {
            Orientation = StackOrientation.Horizontal,
            Children = { startOverButton, showResultsButton }
        };

        // The stack is vertical by default, so the header sits at the top, the scroll view in the
        // middle and the footer at the bottom.
        Content = new StackLayout
        {
            Children = { header, ctrScroll, footer }
        };
    }
}
