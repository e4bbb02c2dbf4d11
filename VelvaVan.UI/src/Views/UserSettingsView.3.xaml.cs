/*
 * Builds the country selection list in code, creating one horizontal row per item with an SVG
 * radio button and a title label. Each row takes its country item as binding context, and its
 * command is bound to SelectWorkflowCommand on the nearest ancestor whose context is the
 * UserSettingsViewModel, with the item as parameter. Sizes, fonts and styles come from
 * FindResource, which checks page resources before application resources.
 */
namespace VelvaVan.UI.Views;

using System.Collections.Generic;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Views.Animations;
using StackLayout = Pelvilix.MVVM.Views.Controls.StackLayout;
using SvgRadioButton = Pelvilix.MVVM.Views.Controls.SvgRadioButton;

[ XamlCompilation(XamlCompilationOptions.Compile) ]
public partial class UserSettingsView : BaseApplicationPage<UserSettingsViewModel>
{
    #region Methods Private

    /// <summary>
    /// Loads the languages list.
    /// </summary>
    /// <param name="countriesList">
    /// The countries List.
    /// </param>
    private void LoadLanguagesList(IReadOnlyCollection<CountryItemViewModel>? countriesList)
    {
        // A null list leaves the current rows in place, while an empty list clears them and adds
        // nothing.
        if (countriesList == null)
        {
            return;
        }

        // Clearing first means a repeated call replaces the rows rather than appending duplicates.
        this.LayoutContentViewsCountries.Children.Clear();

        foreach (var countryItem in countriesList)
        {
            var radioButton = this.LoadDataTemplate() as StackLayout;

            // Giving the row the item as its context lets the Title, IsSelected and "." bindings
            // inside the template resolve against that item.
            radioButton?.SetValue(BindableObject.BindingContextProperty, countryItem);

            this.LayoutContentViewsCountries.Children.Add(radioButton);
        }
    }

    /// <summary>
    /// Creates the row shown for a single country item.
    /// </summary>
    /// <returns>
    /// The row layout with its radio button and title.
    /// </returns>
    private object LoadDataTemplate()
    {
        var layout = new StackLayout();
        layout.SetValue(StackLayout.AnimationProperty, AnimationTypes.None);
        // The row's own context is the country item, so the command has to be found on an
        // ancestor's UserSettingsViewModel context.
        layout.SetBinding(
            StackLayout.CommandProperty,
            new Binding(
                "SelectWorkflowCommand",
                source: new RelativeBindingSource(
                    RelativeBindingSourceMode.FindAncestorBindingContext,
                    typeof(UserSettingsViewModel))));
        // The "." path passes the bound country item itself as the command parameter.
        layout.SetBinding(StackLayout.CommandParameterProperty, new Binding("."));
        layout.HeightRequest = this.FindResource<double>("keyTitleHeigth");
        layout.HorizontalOptions = LayoutOptions.FillAndExpand;
        layout.Orientation = StackOrientation.Horizontal;
        layout.Spacing = 0d;
        layout.VerticalOptions = LayoutOptions.Center;

        var radioButton = new SvgRadioButton();
        radioButton.HorizontalOptions = LayoutOptions.Start;
        radioButton.SetBinding(SvgRadioButton.IsSelectedProperty, "IsSelected");
        radioButton.Style = this.FindResource<Style>("CommonSvgRadioButton");
        radioButton.VerticalOptions = LayoutOptions.CenterAndExpand;
        layout.Children.Add(radioButton);

        var titleLabel = new Label();
        titleLabel.Margin = new Thickness(8d, 0d, 0d, 0d);
        titleLabel.FontFamily = this.FindResource<string>("keyEltezaRoman");
        titleLabel.FontSize = this.FindResource<double>("key14_20");
        titleLabel.HorizontalOptions = LayoutOptions.StartAndExpand;
        titleLabel.SetBinding(Label.TextProperty, "Title");
        titleLabel.TextColor = Color.Black;
        titleLabel.VerticalOptions = LayoutOptions.CenterAndExpand;
        layout.Children.Add(titleLabel);

        return layout;
    }

    /// <summary>
    /// Looks up a resource on the page first, then on the application.
    /// </summary>
    /// <typeparam name="T">
    /// The resource type.
    /// </typeparam>
    /// <param name="key">
    /// The resource key.
    /// </param>
    /// <returns>
    /// The resource value.
    /// </returns>
    private T FindResource<T>(string key)
    {
        if (this.Resources != null && this.Resources.TryGetValue(key, out var value))
        {
            return (T)value;
        }

        // A key missing from both dictionaries makes the indexer throw, and a value of another
        // type makes the cast throw.
        return (T)Application.Current.Resources[key];
    }
    #endregion
}
