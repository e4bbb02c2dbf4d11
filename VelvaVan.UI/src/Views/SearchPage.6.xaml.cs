/*
 * Moves input focus within the search page's guided search area to the control that matches a
 * given tag.
 */
using VelvaVan.Core.Constants;
using VelvaVan.UI.ViewModels;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Extensions;

namespace VelvaVan.UI.Views
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class SearchPage : BaseApplicationPage<SearchViewModel>, IGuidedSearchView
	{
		public void FocusOn(ControlTag controlTag)
        {
			var focused = GuidedSearchFrame.Content.FindControl<Control>(controlTag);

			// When no control carries the tag, the request is silently ignored.
			if (focused != null)
            {
				// The history control is called through its own type, so its own SetFocus is
				// chosen when it declares one.
				if (focused is GuidedSearchHistoryControl guidedSearchHistoryListControl)
					guidedSearchHistoryListControl.SetFocus();
				else
					focused.SetFocus();
			}
        }
	}
}
