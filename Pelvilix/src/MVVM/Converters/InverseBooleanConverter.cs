/*
 * Negates a bool in both binding directions.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Converters
{
    public class InverseBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // The unboxing cast throws on null or any non-bool, so both directions need a real
            // bool.
            return !(bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            return !(bool)value;
        }
    }
}
