/*
 * Converts a possibly null bool for a binding, and converts back by negating that result.
 */
using System;
using System.Globalization;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Converters
{
    // Returns true if passed a null, the boolean value itself otherwise.
    public class NullBooleanConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            if (value == null)
            {
                return true;
            }

            return (bool)value;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Reuses Convert and negates it, so null and true map back to false while false maps
            // back to true.
            return !(bool)Convert(value, targetType, parameter, culture);
        }
    }
}
