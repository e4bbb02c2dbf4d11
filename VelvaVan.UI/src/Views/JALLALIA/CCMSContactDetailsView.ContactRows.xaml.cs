/*
 * Builds, in code, the item template for the ctrSuggestions list. Each suggestion row is a two-row
 * grid: a contact block (a card icon beside stacked name, email, company and phone labels) above a
 * separator. Both stack layouts and the icon bind their command directly, and each label does so
 * through its own tap gesture. All of them point at SelectCommand on the nearest ancestor
 * CCMSContactDetailsViewModel and pass the row's item. Styles, margins, colours and fonts come
 * from FindResource, which checks page resources before application resources.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelvaVan.UI.ViewModels;
using Pelvilix.MVVM.Extensions;
using Pelvilix.MVVM.Views.Controls;
using Pelvilix.MVVM.ViewModels;
using VelvaVan.Core.Constants;
using Grid = Xamarin.Forms.Grid;
using Label = Xamarin.Forms.Label;

namespace VelvaVan.UI.Views.JALLALIA
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CCMSContactDetailsView : BaseApplicationPage<CCMSContactDetailsViewModel>
	{
		public CCMSContactDetailsView()
		{
			InitializeComponent ();
			// ctrSuggestions comes from InitializeComponent, so this assignment must follow it.
			// The factory form of DataTemplate calls LoadDataTemplate for each content creation,
			// giving every row its own controls.
			ctrSuggestions.ItemTemplate = new DataTemplate(LoadDataTemplate);
		}

        private object LoadDataTemplate()
        {
            // Row 0 takes the remaining height for the contact block, and row 1 is a fixed 2 units
            // for the separator.
            var grid = new Grid()
            {
                RowSpacing = 0,
                BackgroundColor = Color.White,
                RowDefinitions = new RowDefinitionCollection()
                {
                    new RowDefinition() { Height = new GridLength(1, GridUnitType.Star) },
                    new RowDefinition() { Height = new GridLength(2, GridUnitType.Absolute)}
                }
            };

            var contactLayout = new Pelvilix.MVVM.Views.Controls.StackLayout()
            {
                Margin = (Thickness)FindResource("keyThickness32"),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Spacing = 2
            };
            // The outer layout, the inner layout, the icon and every label carry the same command
            // and parameter bindings, so a tap on any of them reaches SelectCommand with the same
            // item.
            BindSelectCommand(contactLayout,
                Pelvilix.MVVM.Views.Controls.StackLayout.CommandProperty,
                Pelvilix.MVVM.Views.Controls.StackLayout.CommandParameterProperty);

            var contactIcon = new SvgImage
            {
                HeightRequest = 32,
                WidthRequest = 32,
                Source = Icons.csCONTACTCARD_ICON
            };
            BindSelectCommand(contactIcon, SvgImage.CommandProperty, SvgImage.CommandParameterProperty);
            contactLayout.Children.Add(contactIcon);

            var detailsLayout = new Pelvilix.MVVM.Views.Controls.StackLayout()
            {
                Orientation = StackOrientation.Vertical,
                Margin = (Thickness)FindResource("keyLeftThickness"),
                Spacing = 0
            };
            BindSelectCommand(detailsLayout,
                Pelvilix.MVVM.Views.Controls.StackLayout.CommandProperty,
                Pelvilix.MVVM.Views.Controls.StackLayout.CommandParameterProperty);

            var displayNameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = (Style)FindResource("EntryLabel"),
                VerticalOptions = LayoutOptions.Center
            };
            // Plain path bindings resolve against the row's binding context, which is the
            // suggestion item. The nameof references keep these paths in step with
            // UserSuggestionViewModel's property names.
            displayNameLabel.SetBinding(Label.TextProperty, nameof(UserSuggestionViewModel.DisplayName));
            displayNameLabel.GestureRecognizers.Add(CreateSelectGesture());
            detailsLayout.Children.Add(displayNameLabel);

            var emailLabel = new Label
            {
                Style = (Style)FindResource("key12_16Label"),
                VerticalOptions = LayoutOptions.Center,
                TextColor = (Color)FindResource("keyFilterColor"),
                FontFamily = (string)FindResource("keyEltezaRoman")
            };
            emailLabel.SetBinding(Label.TextProperty, nameof(UserSuggestionViewModel.Email));
            emailLabel.GestureRecognizers.Add(CreateSelectGesture());
            detailsLayout.Children.Add(emailLabel);

            var companyNameLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = (Style)FindResource("key12_16Label"),
                VerticalOptions = LayoutOptions.Center
            };
            companyNameLabel.SetBinding(Label.TextProperty, nameof(UserSuggestionViewModel.CompanyName));
            companyNameLabel.GestureRecognizers.Add(CreateSelectGesture());
            detailsLayout.Children.Add(companyNameLabel);

            var phoneNumberLabel = new Label
            {
                HorizontalOptions = LayoutOptions.Start,
                LineBreakMode = LineBreakMode.TailTruncation,
                Style = (Style)FindResource("key12_16Label"),
                VerticalOptions = LayoutOptions.Center
            };
            phoneNumberLabel.SetBinding(Label.TextProperty, nameof(UserSuggestionViewModel.PhoneNumber));
            phoneNumberLabel.GestureRecognizers.Add(CreateSelectGesture());
            detailsLayout.Children.Add(phoneNumberLabel);

            contactLayout.Children.Add(detailsLayout);
            // contactLayout gets no Grid.SetRow call, so it sits in row 0 by default.
            grid.Children.Add(contactLayout);

            var separator = new BoxView
            {
                Style = (Style)FindResource("Separator")
            };
            // Places the separator in the fixed 2-unit row under the contact block.
            Grid.SetRow(separator, 1);
            grid.Children.Add(separator);

            return grid;
        }

        /// <summary>
        /// Page-level resources take precedence over application resources (their merged
        /// dictionaries included). A key in neither throws, so every key used in the template must
        /// exist in one of them. A value kept per platform (the fonts) gives this platform's.
        /// </summary>
        private object FindResource(string key)
        {
            // Resources is tested for null before lookup, and a page miss falls through to
            // Application.Current.Resources, reusing the same out variable. For example, a key
            // held only in the application dictionary fails the page lookup and is then found in
            // the second one.
            if ((Resources == null || !Resources.TryGetValue(key, out var value)) && !Application.Current.Resources.TryGetValue(key, out value))
            {
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }

            // Only OnPlatform<string> is converted to the current platform's value. Any other
            // value is returned as stored and cast by the caller.
            return value is OnPlatform<string> onPlatform ? (string)onPlatform : value;
        }

        /// <summary>
        /// Each call returns a new recognizer, so every label gets its own instance with identical
        /// bindings.
        /// </summary>
        private static TapGestureRecognizer CreateSelectGesture()
        {
            var tapGesture = new TapGestureRecognizer();
            BindSelectCommand(tapGesture, TapGestureRecognizer.CommandProperty, TapGestureRecognizer.CommandParameterProperty);
            return tapGesture;
        }

        private static void BindSelectCommand(BindableObject target, BindableProperty commandProperty, BindableProperty commandParameterProperty)
        {
            // FindAncestorBindingContext walks up the visual tree to the first ancestor whose
            // BindingContext is a CCMSContactDetailsViewModel, so the command comes from the
            // page's view model rather than from the row item.
            target.SetBinding(commandProperty, new Binding(nameof(CCMSContactDetailsViewModel.SelectCommand),
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestorBindingContext, typeof(CCMSContactDetailsViewModel))));
            // The path "." binds to the binding context itself, so the command parameter is the
            // whole suggestion item.
            target.SetBinding(commandParameterProperty, new Binding("."));
        }
	}
}
