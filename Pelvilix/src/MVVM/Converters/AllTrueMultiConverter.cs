/*
 * Combines several bound values into one bool that is true only when every value is a bool set to
 * true. It can also push a true result back, making every source true.
 */
using System;
using System.Globalization;
using System.Linq;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Converters
{
    /// <summary>
    /// Converter that returns true if all the participating values are true
    /// </summary>
    public class AllTrueMultiConverter : IMultiValueConverter
    {
        #region IMultiValueConverter implementation

        public object Convert(object[] values, Type targetType, object parameter, CultureInfo culture)
        {
            // A null array or a target type that cannot hold a bool gives false. An empty array
            // passes every check and gives true.
            if (values == null || !targetType.IsAssignableFrom(typeof(bool)))
            {
                return false;
            }

            foreach (var item in values)
            {
                // Any non-bool value, null included, makes the result false, so an unset binding
                // keeps the combination false.
                if (item is bool)
                {
                    if ((bool)item == false)
                    {
                        return false;
                    }
                }
                else
                    return false;
            }

            return true;
        }

        public object[] ConvertBack(object value, Type[] targetTypes, object parameter, CultureInfo culture)
        {
            var converted = value is bool && targetTypes.All(t => t.IsAssignableFrom(typeof(bool)));

            // Only true can flow back, since it means every source is true. False gives null
            // because the false source cannot be known.
            if (converted && (bool)value)
                return targetTypes.Select(t => (object)true).ToArray();

            return null;
        }

        #endregion
    }
}
