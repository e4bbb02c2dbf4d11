// Stand-in for Xamarin.CommunityToolkit's Expander: a header that is always shown and a content that
// is shown only while IsExpanded is true. Tapping the header switches IsExpanded, which binds two
// ways by default.
using Xamarin.Forms;

namespace Xamarin.CommunityToolkit.UI.Views
{
    public class Expander : Xamarin.Forms.StackLayout
    {
        #region Bindable Properties

        public static readonly BindableProperty HeaderProperty =
            BindableProperty.Create(nameof(Header), typeof(View), typeof(Expander), propertyChanged: OnHeaderPropertyChanged);

        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(Expander), propertyChanged: OnContentPropertyChanged);

        public static readonly BindableProperty IsExpandedProperty =
            BindableProperty.Create(nameof(IsExpanded), typeof(bool), typeof(Expander), false, BindingMode.TwoWay,
                propertyChanged: (bindable, oldValue, newValue) => ((Expander)bindable).UpdateContent());

        #endregion

        #region Constructors

        public Expander()
        {
            Spacing = 0;
            _headerTapGestureRecognizer = new TapGestureRecognizer
            {
                Command = new Command(() => IsExpanded = !IsExpanded)
            };
        }

        #endregion

        #region Fields

        private readonly TapGestureRecognizer _headerTapGestureRecognizer;

        #endregion

        #region Properties

        public View Header
        {
            get => (View)GetValue(HeaderProperty);
            set => SetValue(HeaderProperty, value);
        }

        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public bool IsExpanded
        {
            get => (bool)GetValue(IsExpandedProperty);
            set => SetValue(IsExpandedProperty, value);
        }

        #endregion

        #region Helpers

        private static void OnHeaderPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var expander = (Expander)bindable;

            if (oldValue is View oldHeader)
            {
                oldHeader.GestureRecognizers.Remove(expander._headerTapGestureRecognizer);
                expander.Children.Remove(oldHeader);
            }

            if (newValue is View newHeader)
            {
                newHeader.GestureRecognizers.Add(expander._headerTapGestureRecognizer);
                expander.Children.Insert(0, newHeader);
            }
        }

        private static void OnContentPropertyChanged(BindableObject bindable, object oldValue, object newValue)
        {
            var expander = (Expander)bindable;

            if (oldValue is View oldContent)
            {
                expander.Children.Remove(oldContent);
            }

            expander.UpdateContent();
        }

        /// <summary>
        /// The content is a child only while expanded, below the header.
        /// </summary>
        private void UpdateContent()
        {
            var content = Content;

            if (content == null)
            {
                return;
            }

            var isShown = Children.Contains(content);

            // Here the content is added or removed at once, with no animation, unlike
            // Xamarin.CommunityToolkit's Expander, which animates its content's height over its
            // AnimationLength.
            if (IsExpanded && !isShown)
            {
                Children.Add(content);
            }
            else if (!IsExpanded && isShown)
            {
                Children.Remove(content);
            }
        }

        #endregion
    }
}
