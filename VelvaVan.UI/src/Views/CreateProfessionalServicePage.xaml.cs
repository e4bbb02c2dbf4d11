/*
 * Page for the create-professional-service view model that also raises a close-full-page command
 * on the shared command bus whenever its events are unsubscribed.
 */
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.UI.ViewModels;
using Pelvilix.MVVM.Views.Pages;

namespace VelvaVan.UI.Views
{
    public partial class CreateProfessionalServicePage : BaseApplicationPage<CreateProfessionalServiceViewModel>
    {
        public CreateProfessionalServicePage() : base(true, false, true)
        {
            InitializeComponent();
        }

        protected override void UnsubscribeEventsProtected()
        {
            base.UnsubscribeEventsProtected();
            // Raised after the base cleanup, so the page's own subscriptions are already removed.
            _commandsBus.RaiseCommand(enCustomCommand.CloseFullPage);
        }
    }
}
