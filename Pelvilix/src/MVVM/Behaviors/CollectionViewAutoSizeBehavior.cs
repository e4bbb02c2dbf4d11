/*
 * Grows the attached CollectionView's HeightRequest to fit its item views. Each added child is
 * tracked, and its SizeChanged handler adds the child's height plus ItemSpacing to a running
 * total. The total is applied only while it stays at or under MaxHeightRequest. Detaching removes
 * the handlers.
 */
using Xamarin.Forms;
using System;
using System.Collections.Generic;

namespace Pelvilix.MVVM.Behaviors
{
    public class CollectionViewAutoSizeBehavior : BehaviorBase<CollectionView>
    {
        /// <summary>
        /// With this default of double.MinValue no total can fit, so the height changes only once a
        /// maximum is set.
        /// </summary>
        public double MaxHeightRequest { get; set; } = double.MinValue;
        public double ItemSpacing { get; set; }

        private List<View> _itemsView;
        private double _calculcatedHeightRequest = 0d;
        /// <summary>
        /// Height plus spacing last counted for each item, so a later resize swaps that item's
        /// share instead of adding it again.
        /// </summary>
        private Dictionary<View, double> _countedHeights = new Dictionary<View, double>();

        protected override void OnAttachedTo(CollectionView bindable)
        {
            base.OnAttachedTo(bindable);
            bindable.ChildAdded += ChildsAdded;
            _itemsView = new List<View>();
        }

        protected override void OnDetachingFrom(CollectionView bindable)
        {
            base.OnDetachingFrom(bindable);
            bindable.ChildAdded -= ChildsAdded;
            // Each view is kept so that its SizeChanged handler can be removed on detach.
            foreach (var item in _itemsView)
                item.SizeChanged -= ChildSize;
        }

        private void ChildsAdded(object sender, ElementEventArgs e)
        {
         
            var view = e.Element as View;
            view.SizeChanged += ChildSize;
            
            _itemsView.Add(view);
        }

        private void ChildSize(object sender, EventArgs e)
        {
            var item = sender as View;

            // A size change replaces the item's previously counted height in the total. Heights 40,
            // spacing 8, max 100: 48, then 96; the third (144) is dropped.
            _countedHeights.TryGetValue(item, out var counted);
            var tmp = _calculcatedHeightRequest - counted + item.Height + ItemSpacing;

            if(tmp <= MaxHeightRequest)
            {
                _calculcatedHeightRequest = tmp;
                _countedHeights[item] = item.Height + ItemSpacing;
                View.HeightRequest = _calculcatedHeightRequest;
            }

         
        }
    }
}
