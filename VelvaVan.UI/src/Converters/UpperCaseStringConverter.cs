using System;
using System.Globalization;

using Xamarin.Forms;

namespace VelvaVan.UI.Converters
{
    /// <summary>
    /// Shows a text in upper case (button captions); null stays null.
    /// </summary>
    public class UpperCaseStringConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return value?.ToString().ToUpper(culture);
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            throw new NotSupportedException();
        }
    }
}
