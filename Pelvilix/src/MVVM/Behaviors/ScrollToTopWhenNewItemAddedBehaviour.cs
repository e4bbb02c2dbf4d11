/*
 * Keeps newly added items in view. When ItemsSource is set to a collection that raises change
 * notifications, the behaviour subscribes to it. On each Add it waits half a second, scrolls the
 * new index to the top and raises OnNewItemAdded on the command bus. Setting a different source
 * moves the subscription, and detaching removes it.
 */
using Xamarin.Forms;
using Pelvilix.Services;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Threading.Tasks;
using Pelvilix.Services.Contracts;
using Pelvilix.Enums;
using System;
using Pelvilix.Data.Extensions;
using DependencyService = Pelvilix.Services.DependencyService;

namespace Pelvilix.MVVM.Behaviors
{
    public class ScrollToTopWhenNewItemAddedBehaviour : BehaviorBase<CollectionView>
    {
        private INotifyCollectionChanged _notifyCollectionChanged;

        protected override void OnViewPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            base.OnViewPropertyChanged(sender, e);

            if(e.PropertyName == nameof(View.ItemsSource))
            {
                if(!(View.ItemsSource is null) && View.ItemsSource is INotifyCollectionChanged notifyCollectionChanged)
                {
                    // The previous collection is unsubscribed only when the new source is a
                    // different object.
                    if(!(_notifyCollectionChanged is null) && _notifyCollectionChanged != notifyCollectionChanged)
                    {
                        _notifyCollectionChanged.CollectionChanged -= NotifyCollectionChanged_CollectionChanged;
                    }

                    _notifyCollectionChanged = notifyCollectionChanged;
                    _notifyCollectionChanged.CollectionChanged += NotifyCollectionChanged_CollectionChanged;
                }
            }
        }

        private async void NotifyCollectionChanged_CollectionChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            await Task.Yield();

            switch (e.Action)
            {
                // Only Add is handled; removes, moves, replaces and resets are ignored.
                case NotifyCollectionChangedAction.Add:
                    await Task.Delay(TimeSpan.FromSeconds(0.5));
                    // -1 is the default group index, used for an ungrouped list; the item is
                    // placed at the start of the viewport, animated.
                    View.ScrollTo(e.NewStartingIndex, -1, ScrollToPosition.Start, true);
                    // Only the first of the added items is passed as the command parameter.
                    DependencyService.Instance.Get<ICommandsBus>().RaiseCommand(enCommand.OnNewItemAdded, e.NewItems[0]);
                    break;

            }
        }

        protected override void OnDetachingFrom(CollectionView bindable)
        {
            base.OnDetachingFrom(bindable);

            if(!(_notifyCollectionChanged is null))
            {
                _notifyCollectionChanged.CollectionChanged -= NotifyCollectionChanged_CollectionChanged;
            }
        }
    }
}
