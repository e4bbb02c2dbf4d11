/*
 * Wires a fixed set of answer buttons to the view model's answer-option command, passing each
 * button's index as its parameter and copying text and enabled state from the matching answer
 * option. The constructor does this once after InitializeComponent, and UpdateButtonView repeats
 * it later. When the smart hint is hidden, both stacks report size changes to one handler.
 * FocusOnLast scrolls the search list either to a content view near the end of the main stack or
 * to the focus stack.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using VelvaVan.UI.ViewModels;
using FFImageLoading.Svg.Forms;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix;
using Button = Xamarin.Forms.Button;
using Point = Xamarin.Forms.Point;

namespace VelvaVan.UI.Views
{
    [XamlFilePath("Views/Search/SearchPage.xaml")]
    public partial class SearchPage : BaseApplicationPage<SearchViewModel>, IGuidedSearchView
    {
        public SearchPage()
            : base()
        {
            timer = 3;
            InitializeComponent();
            BindingContext = ViewModel;
            SortListView.SelectedItem = ViewModel.CurrentSortType;
            for (int i = 0; i < ButtonsParent.Children.Count; i++)
            {
                ((Button)ButtonsParent.Children[i]).Command = ViewModel.Constructor.AnswerOptionCommand;
                ((Button)ButtonsParent.Children[i]).CommandParameter = i;
                // Buttons past the number of answer options get empty text, but their enabled
                // state keeps whatever it had.
                if (i >= ViewModel.AnswerOptions.Count)
                {
                    ((Button)ButtonsParent.Children[i]).Text = "";
                    continue;
                }
                ((Button)ButtonsParent.Children[i]).Text = ViewModel.AnswerOptions[i].ButtonText;
                ((Button)ButtonsParent.Children[i]).IsEnabled = ViewModel.AnswerOptions[i].IsEnabled;
            }

            if (!SmartHint.IsVisible)
            {
                // The handler runs once directly before either stack is subscribed, so it has to
                // cope with a null event argument.
                StackLayout_SizeChanged(HotStack, null);
                ColdStack.SizeChanged += StackLayout_SizeChanged;
                HotStack.SizeChanged += StackLayout_SizeChanged;
            }
        }

        private List<WorkingView> lastViews;

        public void UpdateButtonView()
        {
            for (int i = 0; i < ButtonsParent.Children.Count; i++)
            {
                ((Button)ButtonsParent.Children[i]).Command = ViewModel.Constructor.AnswerOptionCommand;
                ((Button)ButtonsParent.Children[i]).CommandParameter = i;
                if (i >= ViewModel.AnswerOptions.Count)
                {
                    ((Button)ButtonsParent.Children[i]).Text = "";
                    continue;
                }
                // A null ButtonText ends the whole update, so this button and all later ones keep
                // their previous text and state.
                if (ViewModel.AnswerOptions[i].ButtonText == null)
                {
                    return;
                }

                ((Button)ButtonsParent.Children[i]).Text = ViewModel.AnswerOptions[i].ButtonText;
                ((Button)ButtonsParent.Children[i]).IsEnabled = ViewModel.AnswerOptions[i].IsEnabled;
            }
        }

        public void FocusOnLast()
        {
            if (MainStackLayout.Children.Count > 2)
            {
                // The search starts at the third child from the end and walks backward until it
                // finds a ContentView. The counter stops the walk at the first child.
                var last = MainStackLayout.Children[MainStackLayout.Children.Count - 3];
                int counter = 1;
                
                // With 7 children the walk starts at index 4 and may reach index 0; if no
                // ContentView is found, it scrolls to index 0 anyway.
                while (!(last is ContentView) && counter <= MainStackLayout.Children.Count - 3)
                {
                    last = MainStackLayout.Children[MainStackLayout.Children.Count - 3 - counter];
                    counter++;
                }
                // The scroll is not awaited, so this method returns before the animation finishes.
                SearchListScroll.ScrollToAsync((View)last, ScrollToPosition.Start, true);
            }
            else
            {
                SearchListScroll.ScrollToAsync(FocusStack, ScrollToPosition.End, true);
            }
        }
    }
}
