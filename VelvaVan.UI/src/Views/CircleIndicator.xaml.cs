/*
 * A circular badge built on a Grid that shows text over a filled, outlined shape. It has four
 * bindable properties: border colour, text colour, text and fill colour. Each one has a static
 * change callback that pushes the new value onto the Path or CountText element from the XAML. The
 * constructor copies the starting values across once the XAML has loaded.
 */
using System.Runtime.CompilerServices;
using Xamarin.Forms;

namespace VelvaVan.UI.Views
{
    public partial class CircleIndicator : Grid
    {
        public static readonly BindableProperty BorderColorProperty =
            BindableProperty.Create(nameof(BorderColor), typeof(Color), typeof(CircleIndicator), Color.White,
                propertyChanged: OnBorderColorPropertyChanged);
        public static readonly BindableProperty TextColorProperty =
            BindableProperty.Create(nameof(TextColor), typeof(Color), typeof(CircleIndicator), Color.White,
                propertyChanged: OnTextColorPropertyChanged);
        public static readonly BindableProperty TextProperty =
            BindableProperty.Create(nameof(Text), typeof(string), typeof(CircleIndicator), null,
                propertyChanged: OnTextPropertyChanged);
        /// <summary>
        /// The default fill is a fixed red. Borders and text default to white.
        /// </summary>
        public static readonly BindableProperty ContentBackgroundColorProperty =
            BindableProperty.Create(nameof(ContentBackgroundColor), typeof(Color), typeof(CircleIndicator), Color.FromHex("#D0051E"),
                propertyChanged: OnContentBackgroundColorPropertyChanged);

        public Color BorderColor
        {
            get { return (Color)GetValue(BorderColorProperty); }
            set { SetValue(BorderColorProperty, value); }
        }
        public Color TextColor
        {
            get { return (Color)GetValue(TextColorProperty); }
            set { SetValue(TextColorProperty, value); }
        }
        public string Text
        {
            get { return (string)GetValue(TextProperty); }
            set { SetValue(TextProperty, value); }
        }
        public Color ContentBackgroundColor
        {
            get { return (Color)GetValue(ContentBackgroundColorProperty); }
            set { SetValue(ContentBackgroundColorProperty, value); }
        }

        /// <summary>
        /// A new SolidColorBrush is made on each change instead of changing the current brush.
        /// </summary>
        private static void OnBorderColorPropertyChanged(BindableObject bindable, object oldValue,
            object newValue)
        {
            ((CircleIndicator)bindable).Path.Stroke = new SolidColorBrush((Color)newValue);
        }
        private static void OnTextColorPropertyChanged(BindableObject bindable, object oldValue,
            object newValue)
        {
            ((CircleIndicator)bindable).CountText.TextColor = (Color)newValue;
        }
        /// <summary>
        /// A null value is passed straight to the label, which is also the default.
        /// </summary>
        private static void OnTextPropertyChanged(BindableObject bindable, object oldValue,
            object newValue)
        {
            ((CircleIndicator)bindable).CountText.Text = (string)newValue;
        }
        private static void OnContentBackgroundColorPropertyChanged(BindableObject bindable, object oldValue,
            object newValue)
        {
            ((CircleIndicator)bindable).Path.Fill = new SolidColorBrush((Color)newValue);
        }

        public CircleIndicator()
        {
            // This must run first, because it creates Path and CountText, which the lines below
            // use.
            InitializeComponent();
            // Change callbacks run only when a value is set, not for a property's default. These
            // four lines make the default colours and text appear before anything is bound.
            Path.Fill = new SolidColorBrush(ContentBackgroundColor);
            Path.Stroke = new SolidColorBrush(BorderColor);
            CountText.Text = Text;
            CountText.TextColor = TextColor;
        }
    }
}
