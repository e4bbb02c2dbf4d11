using Pelvilix.Data.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace VelvaVan.UI.Views
{
    /// <summary>
    /// Obsługuje rozkładanie elementów wchodzącego na ekran keyboarda
    /// </summary>
    public partial class CommentsView : StackLayout, ICommentsView
    {
        /// <summary>
        /// Offset wysokości wiersza z polem wpisania wiadomości w layoucie
        /// </summary>
        private const int _layoutHeightOffset = 45;

        /// <summary>
        /// Minimalna ilość elementów przy której dostosowany jest CollectionView
        /// </summary>
        private const int _collectionMinmumCount = 4;

        /// <summary>
        /// Index elementu do przewinięcia
        /// </summary>
        private object _indexToScroll;

        /// <summary>
        /// Określa na którym elemencie znajduje się dolna krawędź CollectionView
        /// </summary>
        private int _collectionViewBottomItemIndex = -1;

        /// <summary>
        /// Wrapper do serwisu obsługującego zachowania wymagające kontaktu z platformą
        /// </summary>
        private readonly Pelvilix.Services.Contracts.IEssentialsService _essentialsService;

        /// <summary>
        /// Konstruktor
        /// </summary>
        public CommentsView()
        {
            InitializeComponent();

            PropertyChanged += CommentsView_PropertyChanged;

            ctrEntry.Focused += CtrEntry_Focused;

            ctrEntry.Unfocused += CtrEntry_Unfocused;

            _essentialsService = Pelvilix.Services.DependencyService.Instance.Get<Pelvilix.Services.Contracts.IEssentialsService>();

            // przycisk wysyłający wiadomość
            ctrSend.GestureRecognizers.Add(new TapGestureRecognizer() { Command = new Command(() =>
            {
                // Tapping send disables the button until the entry loses focus, which re-enables
                // it only when text remains.
                ctrSend.IsEnabled = false;

                SetStackBackground();
            }) });
        }

        private void CtrEntry_Unfocused(object sender, FocusEventArgs e)
        {
            // po zmianie tła przycisku by wyglądał jak ma
            ctrSend.IsEnabled = !string.IsNullOrEmpty(ctrEntry.Text);

            SetStackBackground();

            // Both translations return to 0 so the row and list settle back after the keyboard
            // hides.
            ctrStack.TranslateTo(0, 0, 250);

            ctrCollectionView.TranslateTo(0, 0, 250);

            // Clears the handler so later keyboard height changes no longer translate the row or
            // the list.
            Pelvilix.Services.DependencyService.Instance.Get<Pelvilix.Services.Contracts.IKeyboardService>().SetKeyboardHeightChangedAction(null);
        }

        private void CtrEntry_Focused(object sender, FocusEventArgs e)
        {
            ctrSend.IsEnabled = true;

            SetStackBackground();

            // Dostosowanie layoutu do wchodzącego keyboardu 
            Pelvilix.Services.DependencyService.Instance.Get<Pelvilix.Services.Contracts.IKeyboardService>().SetKeyboardHeightChangedAction((height) =>
            {
                // dostosowanie dolnego layoutu
                if (height > 0)
                {
                    if (Device.RuntimePlatform == Device.Android) //wymagany offset ze względi na layouty w xamlu
                    {
                        // On Android the shift is reduced by 45, so a 300 px keyboard moves the
                        // row up 255 px.
                        ctrStack.TranslateTo(0, 0 - height + _layoutHeightOffset, 250);
                    }
                    else
                    {
                        ctrStack.TranslateTo(0, 0 - height, 250);
                    }
                }
                
                // jeśli keyboard przykrywa ostatnie elementy collection view i items count jest wystarczający to dostosuj
                if (height > 0 && (ctrCollectionView.ItemsSource as System.Collections.ICollection).Count > _collectionMinmumCount)
                {
                    if (Device.RuntimePlatform == Device.Android) //wymagany offset ze względi na layouty w xamlu
                    {
                        ctrCollectionView.TranslateTo(0, 0 - height + _layoutHeightOffset, 250);
                    }
                    else
                    {
                        ctrCollectionView.TranslateTo(0, 0 - height, 250);
                    }
                }
            });

        }

        private void SetStackBackground()
        {
            // The row color follows the button state, so this must run after every IsEnabled
            // change.
            ctrStack.BackgroundColor = ctrSend.IsEnabled ? Color.FromHex("B7B3AA") : Color.FromHex("E7E5E2");
        }

        private void CommentsView_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Oczekujące przewinięcie do poszczególnego elementu w momencie załadowania widoku (zmiany Height) 
            if (e.PropertyName == "Height" && _collectionViewBottomItemIndex == (ctrCollectionView.ItemsSource as System.Collections.ICollection).Count - 1)
            {
                // Replays the last requested scroll when the view is resized while the bottom
                // visible item is the last one; before any scroll event the tracked index is -1,
                // so an empty list (count - 1 = -1) also matches.
                ScrollToIndexInner(_indexToScroll).SafeFireAndForget();
            }
        }

        /// <summary>
        /// Przewinięcie <see cref="CollectionView"/> do podanego indeksu
        /// </summary>
        /// <param name="index"><see cref="object"/> - index elementu</param>
        /// <param name="animate"><see cref="bool"/> - animacja (domyślnie false)</param>
        public System.Threading.Tasks.Task ScrollToIndex(object index, bool animate = false)
        {
            // Remembered so a later Height change can replay the same scroll; only this public
            // entry point records the target, the replay does not.
            _indexToScroll = index;

            return ScrollToIndexInner(index, animate);
        }

        private async System.Threading.Tasks.Task ScrollToIndexInner(object index, bool animate = false)
        {
            await System.Threading.Tasks.Task.Run(() =>
            {
                // A null target is a no-op, including a replay before any ScrollToIndex call.
                if (index == null) { return; }

                _essentialsService.ExecuteInMainThread(async () =>
                {
                    // Ze względu na rozłożenie informacji w terminarzu trzeba poczekać chwilę aż view się dostosuje do zawartości
                    await System.Threading.Tasks.Task.Delay(System.TimeSpan.FromMilliseconds(500));

                    ctrCollectionView.ScrollTo(index, position: Xamarin.Forms.ScrollToPosition.End, animate: animate);
                });
            });
        }

        /// <summary>
        /// Odznacz pole do wpisania wiadomości
        /// </summary>
        public void UnFocusInputField()
        {
            // Null check guards a call before the XAML controls exist.
            ctrEntry?.Unfocus();
        }

        private void CollectionView_Scrolled(object sender, Xamarin.Forms.ItemsViewScrolledEventArgs e)
        {
            if (e.LastVisibleItemIndex != _collectionViewBottomItemIndex)
            {
                // Tracks the last visible item so a resize only re-scrolls when the list was
                // already at its end.
                _collectionViewBottomItemIndex = e.LastVisibleItemIndex;
            }
        }
    }
}
