/*
 * Maps a professional-service status to a faint background colour. Each status's named colour is
 * read from the application resources when the converter is created, its alpha is set to 0.1, and
 * the result is cached in a per-instance dictionary. Convert then only parses the status and looks
 * it up. Initial, PendingForApprobation, PendingPlanning and PendingScheduling all share the
 * Initial resource.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;

using VelvaVan.Standard.Models.App.Enums;
using Xamarin.Forms;

namespace VelvaVan.UI.Converters
{
    public class ProfessionalServiceStatusToBackground : IValueConverter
    {
        /// <summary>
        /// A found resource is cast to Color, which throws if it is another type, and keeps its RGB
        /// with alpha set to 0.1. For example, opaque (1,0,0,1) becomes (1,0,0,0.1). A missing key
        /// gives opaque black.
        /// </summary>
        private static Color GetAppColor(string name)
        {
            if (Application.Current.Resources.TryGetValue(name, out object color))
            {
                Color theColor = (Color)color;
                theColor = Color.FromRgba(theColor.R, theColor.G, theColor.B, 0.1);
                return theColor;
            }
            else
                return Color.Black;
        }

        /// <summary>
        /// A field initializer, so it runs when the converter is constructed: Application.Current
        /// and its resources must be loaded by then, and later changes to those resources are not
        /// picked up.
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
            // Round-tripping through ToString lets the value be the enum itself or its name as a
            // string. A null value throws on ToString, and a name that isn't in the enum makes
            // Enum.Parse throw ArgumentException.
            enProfessionalServiceStatus status = (enProfessionalServiceStatus)Enum.Parse(typeof(enProfessionalServiceStatus), value!.ToString());

            // A status that parses but has no dictionary entry makes the indexer throw
            // KeyNotFoundException.
            return (Color?)_statusColorDictionary[status] ?? Color.Black;
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            => throw new NotImplementedException();
    }
}
