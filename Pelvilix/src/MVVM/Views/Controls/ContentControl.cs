/*
 * Builds the view's content from DataTemplate. A new template rebuilds it at once. With a
 * DataTemplateSelector, a new binding context rebuilds it too, because the selector's choice
 * depends on that context.
 */
using Xamarin.Forms;

namespace Pelvilix.MVVM.Views.Controls
{
    /// <summary>
    /// A content view whose content can also come from DataTemplate, made for its binding context
    /// (a selector picks the template for it).
    /// </summary>
    public class ContentControl : ContentView
    {
        #region DP
        public static readonly BindableProperty DataTemplateProperty =
            BindableProperty.Create(nameof(DataTemplate), typeof(DataTemplate), typeof(ContentControl),
                propertyChanged: (bindable, oldValue, newValue) => ((ContentControl)bindable).CreateContent());
        #endregion

        #region Properties
        public DataTemplate DataTemplate
        {
            get => (DataTemplate)GetValue(DataTemplateProperty);
            set => SetValue(DataTemplateProperty, value);
        }
        #endregion

        #region Methods
        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();

            if (DataTemplate is DataTemplateSelector)
                CreateContent();
        }

        private void CreateContent()
        {
            var template = DataTemplate is DataTemplateSelector selector ? selector.SelectTemplate(BindingContext, this) : DataTemplate;

            // A null template keeps the current content; a template whose root is not a View sets
            // Content to null.
            if (template != null)
                Content = template.CreateContent() as View;
        }
        #endregion
    }
}
