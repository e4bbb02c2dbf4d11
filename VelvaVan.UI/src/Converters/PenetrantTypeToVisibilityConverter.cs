/*
 * Returns a bool telling whether a picker item's Option equals the option key tied to a one-letter
 * converter parameter. Anything that can't be checked yields false.
 */
using System;
using System.Globalization;

using VelvaVan.UI.ViewModels;

using Xamarin.Forms;

namespace VelvaVan.UI.Converters
{
    public class PenetrantTypeToVisibilityConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            bool isValidType;

            // A null value or a value of any other type gives false rather than an exception.
            if (value is not EJPickerItemViewModel viewModel)
                return false;

            if (parameter is not string typeOption || string.IsNullOrEmpty(typeOption))
                return false;

            // The == comparison is ordinal and case-sensitive. For example, parameter "D" with
            // Option "ej.create.penetrant.duct" gives true, while a letter outside M, N, D and S
            // gives false.
            switch (typeOption)
            {
                case "M":
                    isValidType = viewModel.Option == "ej.create.penetrant.metallic";
                    break;
                case "N":
                    isValidType = viewModel.Option == "ej.create.penetrant.non_metallic";
                    break;
                case "D":
                    isValidType = viewModel.Option == "ej.create.penetrant.duct";
                    break;
                case "S":
                    isValidType = viewModel.Option == "ej.create.penetrant.mechanical_support";
                    break;
                default:
                    isValidType = false;
                    break;
            }

            return isValidType;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
