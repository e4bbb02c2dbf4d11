/*
 * Loads this contact details page's XAML layout at runtime, then fills the page's control fields
 * by looking up named elements.
 */
namespace VelvaVan.UI.Views.JALLALIA;

using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Pelvilix.MVVM;

public partial class CCMSContactDetailsView : BaseApplicationPage<CCMSContactDetailsViewModel>
{
	private void __InitComponentRuntime()
	{
		// This must run first, because FindByName only finds elements after the markup is loaded
		// into this page.
		global::Xamarin.Forms.Xaml.Extensions.LoadFromXaml(this, typeof(CCMSContactDetailsView));
		// Each string must match an x:Name in the markup, or the field stays null.
		searchBar = this.FindByName<global::Xamarin.Forms.SearchBar>("searchBar");
		RefreshView = this.FindByName<global::Xamarin.Forms.RefreshView>("RefreshView");
		frame = this.FindByName<global::Xamarin.Forms.Frame>("frame");
		middleFrame = this.FindByName<global::Xamarin.Forms.Frame>("middleFrame");
		innerFrame = this.FindByName<global::Xamarin.Forms.Frame>("innerFrame");
	}
}
