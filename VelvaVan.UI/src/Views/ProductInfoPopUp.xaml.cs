using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.ViewModels;
using Pelvilix.MVVM.Views.Controls;
using Pelvilix.Services;
using VelvaVan.UI.ViewModels;
using Xamarin.Essentials;

namespace VelvaVan.UI.Views 
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class ProductInfoPopUp : BaseModalPage<ProductInfoPopUpViewModel>
	{
		/// <summary>
		/// Sizes the image from the live display width, not layout, so the picture fits before the
		/// popup is measured. The XAML HeightRequest stays fixed; AspectFit keeps proportions
		/// inside it.
		/// </summary>
		public ProductInfoPopUp()
		{
			// Must run first: img is only assigned by InitializeComponent, so setting WidthRequest
			// before it would throw.
			InitializeComponent();
            // DisplayWidth is in physical pixels, so the margin is scaled by Density. Example:
            // 1080 px at density 3 on a phone gives 1080 - 24*3 = 1008.
            var essentialsService = Pelvilix.Services.DependencyService.Instance.Get<Pelvilix.Services.Contracts.IEssentialsService>();
          
            /* 
             * Padding of:
             *  - padding-left and padding-right, each are 12dp, though net padding is 
             *    (actual ammountInHalf * device pixel density of device). So,
             *     - padding is 12dp + 12dp equals to Width of 24 (for Phones) and 
             *     -  8dp + 8dp equals to Width of 16 (for Tablets)
            */
            img.WidthRequest = essentialsService.DisplayWidth - ((essentialsService.DeviceIdiom == Pelvilix.Enums.enDeviceIdiom.Tablet? 16: 24) 
                * essentialsService.Density);
          
        }
	}
}
