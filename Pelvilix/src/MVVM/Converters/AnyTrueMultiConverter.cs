/*
 * Combines several bound values into one bool that is true when any value is true. It can also
 * push a false result back, making every source false.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Converters
{
    /// <summary>
    /// Converter that returns true if any of the participating values is true
    /// </summary>
    public class AnyTrueMultiConverter : IMultiValueConverter
    {
        #region IMultiValueConverter implementation

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            if (values == null || !targetType.IsAssignableFrom(typeof(bool)))
            {
                return false;
            }

            // Values are checked in order: a true returns at once, but a non-bool met first makes
            // the result false. So {null, true} gives false while {true, null} gives true.
            foreach (var item in values)
            {
                if (item is bool)
                {
                    if ((bool)item == true)
                    {
                        return true;
                    }
                }
                else
                {
                    return false;
                }
            }

            return false;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            var converted = value is bool && targetTypes.All(t => t.IsAssignableFrom(typeof(bool)));

            // Only false can flow back, since it means every source is false. True gives null
            // because the true source cannot be known.
            if (converted && !(bool)value)
                return targetTypes.Select(t => (object)false).ToArray();

            return null;
        }

        #endregion
    }
}
