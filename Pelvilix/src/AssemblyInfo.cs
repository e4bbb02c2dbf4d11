using Xamarin.Forms;

// The framework's XAML namespace: its controls, attached properties and markup extensions.
[assembly: XmlnsDefinition("http://xamarin.com/schemas/pelvilix", "Pelvilix.MVVM.Views.Controls")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/pelvilix", "Pelvilix.MVVM.AttachedProperties")]
[assembly: XmlnsDefinition("http://xamarin.com/schemas/pelvilix", "Pelvilix.MVVM.Extensions")]
