/*
 * Extends the collection view so that it can set its own HeightRequest from RowHeight and its item
 * count. OnPropertyChanged triggers a recalculation when Y or ItemsSource changes. CalculateHeight
 * does nothing if a height is already requested, if RowHeight is zero, if there is no source, if
 * there are no items, or if the layout is not a grid.
 */
using System.Linq;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Controls
{
    public class CollectionView : global::Xamarin.Forms.CollectionView
    {
        public static readonly BindableProperty RowHeightProperty =
            BindableProperty.Create(nameof(RowHeight), typeof(double), typeof(CollectionView), default(double));

        public double RowHeight
        {
            get => (double) GetValue(RowHeightProperty);
            set => SetValue(RowHeightProperty, value);
        }

        protected override void OnPropertyChanged(string propertyName = null)
        {
            base.OnPropertyChanged(propertyName);

            // Recalculates when Y changes, which happens when the view is positioned, or when the items source changes.
            if (propertyName == YProperty.PropertyName || propertyName == ItemsSourceProperty.PropertyName) CalculateHeight();
        }

        protected override SizeRequest OnMeasure(double widthConstraint, double heightConstraint)
        {
            return base.OnMeasure(widthConstraint, heightConstraint);
        }

        private void CalculateHeight()
        {
            // Once this method sets a positive HeightRequest, later calls stop at this check, so
            // the height stays fixed until HeightRequest is cleared.
            if (HeightRequest > 0d || RowHeight == 0d) return;
            if (ItemsSource == null) return;

            // OfType turns the non-generic source into a sequence that Count can walk; counting
            // enumerates every item.
            var items = ItemsSource.OfType<object>();
            var itemsCount = items.Count();
            if (ItemsLayout is GridItemsLayout itemsLayout)
                if (itemsCount > 0)
                {
                    // Example with 7 items and a span of 3: the remainder is 1 and there are 2
                    // full rows, so the height is 2R + 1.6R = 3.6R. With 6 items, the remainder is
                    // 0 and the height is 2R.
                    var lastRowItemsCount = itemsCount % itemsLayout.Span;
                    var rowsCount = itemsCount / itemsLayout.Span;
                    HeightRequest = rowsCount * RowHeight + (lastRowItemsCount > 0 ? 1.6 * RowHeight : 0d);
                }
        }
    }
}
