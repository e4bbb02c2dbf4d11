using Xamarin.Forms;
using Pelvilix.Services;
using Pelvilix.Services.Contracts;


namespace VelvaVan.UI.ViewModels
{
    /// <summary>
    /// One row in a review section; each part is hidden when its text is null or empty.
    /// </summary>
    public class ReviewPropertyBlock
    {
        private const double PageMargin = 40;
        
        public string Subtitle { get; set; }

        public string PropertyName { get; set; }

        public string PropertyValue { get; set; }

        public string FreeText { get; set; }

        public bool IsSubtitleVisible => !string.IsNullOrEmpty(Subtitle);

        public bool IsPropertyVisible => !string.IsNullOrEmpty(PropertyName);

        public bool IsPropertyValueVisible => !string.IsNullOrEmpty(PropertyValue);

        public bool IsFreeTextVisible => !string.IsNullOrEmpty(FreeText);

        /// <summary>
        /// Half of the screen width minus a 40-unit page margin, in layout units (display pixels
        /// divided by density), e.g. (1080 / 3 − 40) / 2 = 160; the value is read again on
        /// every get.
        /// </summary>
        public double WidthLabel
        {
            get
            {
                var info = Pelvilix.Services.DependencyService.Instance.Get<IEssentialsService>(Pelvilix.Enums.enDependencyFetchTarget.GlobalInstance, null).DeviceDisplay.MainDisplayInfo;
                return (info.Width / info.Density - PageMargin) / 2;
            }
        }

        public bool IsDimmed { get; set; }
    }
}
