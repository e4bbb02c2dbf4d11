// Stand-in for FFImageLoading.Forms' CachedImage: an image view (Source, Aspect) with the loading
// placeholder the app's image controls set. On this machine nothing is drawn, so the placeholder is
// only kept.
using Xamarin.Forms;

namespace FFImageLoading.Forms
{
    public class CachedImage : Image
    {
        #region Bindable Properties

        public static readonly BindableProperty LoadingPlaceholderProperty =
            BindableProperty.Create(nameof(LoadingPlaceholder), typeof(ImageSource), typeof(CachedImage));

        #endregion

        #region Properties

        [TypeConverter(typeof(ImageSourceConverter))]
        public ImageSource LoadingPlaceholder
        {
            get => (ImageSource)GetValue(LoadingPlaceholderProperty);
            set => SetValue(LoadingPlaceholderProperty, value);
        }

        #endregion
    }
}
