/*
 * Provides the step templates for the professional service creation page. Each static property
 * holds a ControlTemplate that CreateStepTemplate builds once, when the type is initialized. When
 * a template is applied, it creates a new view of the given type and binds that view's
 * BindingContext to a named property of the templated parent's parent's binding context. Each step
 * view therefore gets its own child view model from the page's view model, with no code-behind
 * wiring per step.
 */
using Xamarin.CommunityToolkit.UI.Views.Options;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using VelvaVan.UI.ViewModels;

namespace VelvaVan.UI.Views
{
    public partial class CreateProfessionalServicePage : BaseApplicationPage<CreateProfessionalServiceViewModel>
    {
        #region Step Templates

        /// <summary>
        /// Getter-only static initializers run once, so one template instance is shared by every
        /// use. Each application still builds a separate view.
        /// </summary>
        public static ControlTemplate ContactInformationTemplate { get; } =
            CreateStepTemplate<ContactInformationView>("ContactInformationVm");

        public static ControlTemplate AdditionalCommentsTemplate { get; } =
            CreateStepTemplate<AdditionalCommentsView>("AdditionalCommentVm");

        public static ControlTemplate AssemblyDetailTemplate { get; } =
            CreateStepTemplate<AssemblyDetailView>("AssemblyDetailVm");

        public static ControlTemplate RatingTemplate { get; } =
            CreateStepTemplate<RatingView>("RatingVm");

        public static ControlTemplate EndoShieldRatingTemplate { get; } =
            CreateStepTemplate<EndoShieldRatingView>("EndoRatingVm");

        public static ControlTemplate EndoShieldApplicationDetailsTemplate { get; } =
            CreateStepTemplate<EndoShieldApplicationDetailsView>("EndoShieldDetailsVm");

        public static ControlTemplate EndoShieldAdditionalDetailsTemplate { get; } =
            CreateStepTemplate<EndoShieldAdditionalDetailsView>("EndoShieldAdditionalDetailsVm");

        public static ControlTemplate AdditionalDetailsTemplate { get; } =
            CreateStepTemplate<AdditionalDetailsView>("AdditionalDetailsVm");

        public static ControlTemplate ApplicationTypeDetailsTemplate { get; } =
            CreateStepTemplate<ApplicationTypeDetailsView>("ApplicationTypeDetailsVm");

        public static ControlTemplate ReviewTemplate { get; } =
            CreateStepTemplate<ReviewView>("ReviewScreenVm");

        /// <summary>
        /// The view model name here uses a capital "VM" suffix. Binding paths are matched to
        /// property names with exact case, so this string must match the view model's property
        /// exactly.
        /// </summary>
        public static ControlTemplate SteelProtectionApplicationDetailsTemplate { get; } =
            CreateStepTemplate<SteelProtectionApplicationDetails>("SteelProtectionApplicationDetailsVM");

        public static ControlTemplate SteelProtectionRatingTemplate { get; } =
            CreateStepTemplate<SteelProtectionRatingView>("SteelProtectionRatingVM");

        public static ControlTemplate SteelProtectionAdditionalDetailsTemplate { get; } =
            CreateStepTemplate<SteelProtectionAdditionalDetailsView>("SteelProtectionAdditionalDetailsVM");

        #endregion

        #region Private Methods

        /// <summary>
        /// The new() constraint lets the factory construct the view. The BindableObject constraint
        /// provides SetBinding.
        /// </summary>
        private static ControlTemplate CreateStepTemplate<TView>(string viewModelProperty)
            where TView : BindableObject, new()
        {
            // This delegate runs each time the template is applied, not when the template is
            // created.
            return new ControlTemplate(() =>
            {
                var view = new TView();
                // For example, "RatingVm" gives the path "Parent.BindingContext.RatingVm". The
                // path is resolved from the templated control, up to its Parent, and then into
                // that parent's BindingContext.
                view.SetBinding(BindableObject.BindingContextProperty, new TemplateBinding("Parent.BindingContext." + viewModelProperty));
                return view;
            });
        }

        #endregion
    }
}
