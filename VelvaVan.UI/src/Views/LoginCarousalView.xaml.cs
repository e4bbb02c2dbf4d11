/*
 * Xamarin.Forms page for LoginCarousalViewModel that loads its XAML layout and lets callers scroll
 * its carousel to an item.
 */
namespace VelvaVan.UI.Views {
    using global::Xamarin.Forms;
    using global::Xamarin.Forms.Xaml;
    using global::VelvaVan.Core.Constants;
    using global::VelvaVan.UI.ViewModels;
    using global::Pelvilix.MVVM.Extensions;
    using global::Pelvilix.MVVM.Views.Controls;
    
    
    public partial class LoginCarousalView : BaseApplicationPage<LoginCarousalViewModel>, ILoginCarousalView {
        
        public LoginCarousalView() : 
                base(false, true, true, false, double.MinValue, true) {
            // Builds the XAML controls, including ctrCarousel, which ScrollToPosition needs.
            this.InitializeComponent();
        }

        /// <summary>
        /// Explicit interface member, callable only through an ILoginCarousalView reference.
        /// </summary>
        void global::VelvaVan.UI.Views.ILoginCarousalView.ScrollToPosition(int position)
        {
            // Uses -1 as the group index for an ungrouped list, with an animated scroll.
            this.ctrCarousel.ScrollTo(position, -1, global::Xamarin.Forms.ScrollToPosition.MakeVisible, true);
        }
    }
}
