/*
 * Maps a professional-service status to its full-strength colour, using the same resource keys as
 * ProfessionalServiceStatusToBackground but without changing the alpha. The colours are looked up
 * once per converter instance and cached, and Convert parses the incoming value and indexes that
 * cache. Four statuses (Initial and the three Pending ones) resolve to the same Initial colour.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using VelvaVan.Standard.Models.App.Enums;
using Xamarin.Forms;

namespace VelvaVan.UI.Converters
{
    public class ProfessionalServiceStatusToColor : IValueConverter
    {
        /// <summary>
        /// Returns the resource as stored, cast to Color. An absent key falls back to Color.Black,
        /// which cannot be told apart from a resource that is itself black.
        /// </summary>
        private static Color GetAppColor(string name)
        {
            if (Application.Current.Resources.TryGetValue(name, out object color))
            {
                return (Color)color;
            }
            else
                return Color.Black;
        }

        /// <summary>
        /// Filled during construction, so the application resources must already hold these keys.
        /// Otherwise the entry silently becomes black.
        /// </summary>
        Dictionary<enProfessionalServiceStatus, Color> _statusColorDictionary = new()
        {
            { enProfessionalServiceStatus.Cancelled, GetAppColor("keyProfessionalServiceStatusColorCancelled") },
            { enProfessionalServiceStatus.Complete, GetAppColor("keyProfessionalServiceStatusColorCompleted") },
            { enProfessionalServiceStatus.Draft, GetAppColor("keyProfessionalServiceStatusColorDraft") },
            { enProfessionalServiceStatus.InfoNeeded, GetAppColor("keyProfessionalServiceStatusColorInfoNeeded") },
            { enProfessionalServiceStatus.Initial, GetAppColor("keyProfessionalServiceStatusColorInitial") },
            { enProfessionalServiceStatus.PendingForApprobation, GetAppColor("keyProfessionalServiceStatusColorInitial") },
            { enProfessionalServiceStatus.PendingPlanning, GetAppColor("keyProfessionalServiceStatusColorInitial") },
            { enProfessionalServiceStatus.InProgress, GetAppColor("keyProfessionalServiceStatusColorInProgress") },
            { enProfessionalServiceStatus.PendingScheduling, GetAppColor("keyProfessionalServiceStatusColorInitial") },
            { enProfessionalServiceStatus.Received, GetAppColor("keyProfessionalServiceStatusColorReceived") },
            { enProfessionalServiceStatus.Archived, GetAppColor("keyProfessionalServiceStatusColorArchived") },
        };

        public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
        {
            // Accepts the enum or its name, because the value is converted to text and parsed
            // back. A null value or an unknown name throws.
            enProfessionalServiceStatus status = (enProfessionalServiceStatus)Enum.Parse(typeof(enProfessionalServiceStatus), value!.ToString());

            // The dictionary indexer throws KeyNotFoundException for any status value without an
            // entry.
            return (Color?)_statusColorDictionary[status] ?? Color.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
