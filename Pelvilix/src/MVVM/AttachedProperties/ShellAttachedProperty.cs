using Xamarin.Forms;

namespace Pelvilix.MVVM.AttachedProperties
{
    /// <summary>
    /// Whether reselecting the bottom tab already shown pops the shell back to the tab's root.
    /// </summary>
    public static class ShellAttachedProperty
    {
        #region DP
        public static readonly BindableProperty IsPopToRootWhenReselectedBottomTabItemProperty =
            BindableProperty.CreateAttached("IsPopToRootWhenReselectedBottomTabItem", typeof(bool), typeof(ShellAttachedProperty), true);
        #endregion

        #region Methods
        public static bool GetIsPopToRootWhenReselectedBottomTabItem(BindableObject bindable) => (bool)bindable.GetValue(IsPopToRootWhenReselectedBottomTabItemProperty);

        public static void SetIsPopToRootWhenReselectedBottomTabItem(BindableObject bindable, bool value) => bindable.SetValue(IsPopToRootWhenReselectedBottomTabItemProperty, value);
        #endregion
    }
}
