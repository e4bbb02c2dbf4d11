/*
 * One-way binding converter that turns an enDocumentType into an icon name from Icons. Pdf, Excel,
 * Word and Html each get their own icon, and Picture and Other share the document icon.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App.Enums;

using Xamarin.Forms;

namespace VelvaVan.UI.Converters
{
	public class DocumentTypeToIconNameConverter : IValueConverter
	{
        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Unboxing cast: a null value throws NullReferenceException, and a boxed value of
            // another type throws InvalidCastException.
            enDocumentType documentType = (enDocumentType)value;
            // Any enum value that no case lists is returned as this empty string.
            string iconName = string.Empty;

            switch (documentType)
            {
                case enDocumentType.Pdf:
                    iconName = Icons.csPDF_ICON;
                    break;
                case enDocumentType.Excel:
                    iconName = Icons.csEXCEL_ICON;
                    break;
                case enDocumentType.Word:
                    iconName = Icons.csWORD_ICON;
                    break;
                case enDocumentType.Html:
                    iconName = Icons.csHTML_ICON;
                    break;
                // Pictures and files of no known kind have no icon of their own and share the generic
                // document icon.
                case enDocumentType.Picture:
                case enDocumentType.Other:
                    iconName = Icons.csDOCUMENT_ICON;
                    break;
            }

            return iconName;
        }

        /// <summary>
        /// Throws, so only one-way bindings can use this converter.
        /// </summary>
        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
		    => throw new NotImplementedException();
    }
}
