/*
 * A view model with an empty constructor and no members of its own, so it behaves only as its base
 * does.
 */
using Xamarin.Forms;

namespace VelvaVan.UI.ViewModels
{
    public class NoConnectionViewModel : BaseApplicationViewModel
	{
		public NoConnectionViewModel()
		{
		}
    }
}
