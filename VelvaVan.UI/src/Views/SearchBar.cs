using System;
using System.Threading;
using System.Windows.Input;
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// The app's search bar: its text is SearchText (kept in step with the view model both ways),
    /// and once the user stops typing for a moment UserStoppedTypingCommand runs with the text.
    /// </summary>
    public class SearchBar : Xamarin.Forms.SearchBar, IDisposable
    {
        #region Constants

        private static readonly TimeSpan csStoppedTypingDelay = TimeSpan.FromMilliseconds(600);

        #endregion

        #region Bindable properties

        public static readonly BindableProperty SearchTextProperty =
            BindableProperty.Create(nameof(SearchText), typeof(string), typeof(SearchBar), null, BindingMode.TwoWay, propertyChanged: (b, o, n) => ((SearchBar)b).Text = (string)n);

        public static readonly BindableProperty IsVisibleClearButtonProperty =
            BindableProperty.Create(nameof(IsVisibleClearButton), typeof(bool), typeof(SearchBar), false);

        public static readonly BindableProperty UserStoppedTypingCommandProperty =
            BindableProperty.Create(nameof(UserStoppedTypingCommand), typeof(ICommand), typeof(SearchBar));

        #endregion

        #region Fields

        private CancellationTokenSource _typing;

        #endregion

        #region Constructors

        public SearchBar()
        {
            TextChanged += OnTextChanged;
        }

        #endregion

        #region Properties

        public string SearchText
        {
            get => (string)GetValue(SearchTextProperty);
            set => SetValue(SearchTextProperty, value);
        }

        public bool IsVisibleClearButton
        {
            get => (bool)GetValue(IsVisibleClearButtonProperty);
            set => SetValue(IsVisibleClearButtonProperty, value);
        }

        public ICommand UserStoppedTypingCommand
        {
            get => (ICommand)GetValue(UserStoppedTypingCommandProperty);
            set => SetValue(UserStoppedTypingCommandProperty, value);
        }

        #endregion

        #region Methods

        public void SetFocus()
        {
            Focus();
        }

        /// <summary>
        /// Drops a pending stopped-typing run. The page calls it when it disappears, which it also
        /// does under a dialog it comes back from, so the text is still listened to.
        /// </summary>
        public void Dispose()
        {
            _typing?.Cancel();
        }

        private void OnTextChanged(object sender, TextChangedEventArgs e)
        {
            SearchText = e.NewTextValue;

            _typing?.Cancel();
            var typing = _typing = new CancellationTokenSource();
            Device.StartTimer(csStoppedTypingDelay, () =>
            {
                if (!typing.IsCancellationRequested && UserStoppedTypingCommand?.CanExecute(SearchText) == true)
                    UserStoppedTypingCommand.Execute(SearchText);

                return false;
            });
        }

        #endregion
    }
}
