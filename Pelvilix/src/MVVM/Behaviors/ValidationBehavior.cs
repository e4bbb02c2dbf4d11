using Xamarin.Forms;

namespace Pelvilix.MVVM.Behaviors
{
    /// <summary>
    /// Checks the Text of its view whenever it changes and tells the result through IsValid,
    /// which writes back to its binding source.
    /// </summary>
    public abstract class ValidationBehavior : BehaviorBase<VisualElement>
    {
        #region DP
        public static readonly BindableProperty IsValidProperty =
            BindableProperty.Create(nameof(IsValid), typeof(bool), typeof(ValidationBehavior), false, BindingMode.OneWayToSource);

        private static readonly BindableProperty ValueProperty =
            BindableProperty.Create("Value", typeof(object), typeof(ValidationBehavior),
                propertyChanged: (bindable, oldValue, newValue) => ((ValidationBehavior)bindable).Validate());
        #endregion

        #region Properties
        public bool IsValid
        {
            get => (bool)GetValue(IsValidProperty);
            set => SetValue(IsValidProperty, value);
        }
        #endregion

        #region Methods
        protected override void OnAttachedTo(VisualElement bindable)
        {
            base.OnAttachedTo(bindable);

            SetBinding(ValueProperty, new Binding(nameof(Entry.Text), source: bindable));
            Validate();
        }

        protected override void OnDetachingFrom(VisualElement bindable)
        {
            RemoveBinding(ValueProperty);

            base.OnDetachingFrom(bindable);
        }

        /// <summary>
        /// Checks the value again, for instance when a rule of the check has changed.
        /// </summary>
        protected void Validate()
        {
            IsValid = ValidateProtected(GetValue(ValueProperty));
        }

        protected abstract bool ValidateProtected(object value);
        #endregion
    }
}
