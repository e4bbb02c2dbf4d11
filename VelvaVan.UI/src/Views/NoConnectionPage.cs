using VelvaVan.Core.Constants;
using VelvaVan.Standard.Models.App;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.Enums;
using Pelvilix.MVVM.Extensions;
using Pelvilix.MVVM.Views.Pages;

namespace VelvaVan.UI.Views
{
	/// <summary>
	/// No connection page
	/// </summary>
	public partial class NoConnectionPage : BaseApplicationPage<NoConnectionViewModel>
	{
		#region Lifecycle
		/// <summary>
		/// Constructor
		/// </summary>
		public NoConnectionPage() : base(false, true, true, false, double.MinValue, true) => InitializeComponent();
		#endregion

		#region Methods
		/// <summary>
		/// Execute a command
		/// </summary>
		/// <param name="command">command</param>
		/// <param name="customCommand">Current View custom command</param>
		/// <param name="parameters">Parameters</param>
		protected override void CommandExecutedProtected(enCommand command, enCustomCommand customCommand, dynamic parameters = null)
		{
			
		}
        #endregion
    }
}
