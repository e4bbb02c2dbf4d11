/*
 * Shows a popup that asks the user for text, and shows a suffix label while the entry holds text
 * or has focus. The constructor makes a tap on the frame focus the entry, then starts Init, which
 * subscribes to the entry's property changes and focuses it after a delay. Dispose removes that
 * subscription.
 */
using System;
using System.ComponentModel;
using System.Threading.Tasks;
using VelvaVan.Core.Models.App.UserDialogs.Interfaces;
using VelvaVan.Standard.Models.App.UserDialogs;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Data.Extensions;
using Pelvilix.Models;

namespace VelvaVan.UI.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class InputTextUserDialog : BasePopupView<InputTextUserDialogViewModel,InputDialogPopupInfo>, IShowInputValueUserDialog
    {
        public InputTextUserDialog(InputDialogPopupInfo model) : base(model)
        {
            InitializeComponent();

            // A tap anywhere on the frame moves focus into the entry.
            frame.GestureRecognizers.Add(new TapGestureRecognizer
            {
                Command = new Command(() =>
                {
                    entry.Focus();
                })
            });

            // Init is not awaited, so the constructor returns before the delayed focus happens.
            Init().SafeFireAndForget();
        }

        void Entry_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Entry.TextProperty.PropertyName)
                SetLabelVisibility();
            else if (e.PropertyName == Entry.IsFocusedProperty.PropertyName)
                SetLabelVisibility();
        }

        /// <summary>
        /// Empty text with no focus hides the label, and typing or focusing shows it.
        /// </summary>
        void SetLabelVisibility() => suffixLabel.IsVisible = !string.IsNullOrEmpty(entry.Text) || entry.IsFocused ? true : false;

        async Task Init()
        {
            // The handler is subscribed before the delay, so any change during the wait already
            // updates the label.
            entry.PropertyChanged += Entry_PropertyChanged;
        
            await Task.Delay(300);
            entry.Focus();
        }
        
        #region dispose pattern

        private bool _disposed;

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// The first call sets _disposed, so later calls skip the unsubscribe.
        /// </summary>
        private void Dispose(bool disposing)
        {
            // Check to see if Dispose has already been called.
            if (!_disposed)
            {
                if (disposing)
                    entry.PropertyChanged -= Entry_PropertyChanged;
            }
            _disposed = true;
        }
        #endregion
    }
}
