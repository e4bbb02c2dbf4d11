/*
 * When either bound changes, the base class's check runs again, so setting a bound after the text
 * updates IsValid at once. The text itself reaches ValidateProtected through the base class's
 * binding.
 */
using System.Globalization;
using Xamarin.Forms;

namespace Pelvilix.MVVM.Behaviors
{
    /// <summary>
    /// Valid when the text is a number from MinimumValue to MaximumValue, both included; empty
    /// text is not valid.
    /// </summary>
    public class NumericValidationBehavior : ValidationBehavior
    {
        #region DP
        /// <summary>
        /// The infinite defaults leave a side open, so with no bounds set any number that parses
        /// passes.
        /// </summary>
        public static readonly BindableProperty MinimumValueProperty =
            BindableProperty.Create(nameof(MinimumValue), typeof(double), typeof(NumericValidationBehavior), double.NegativeInfinity,
                propertyChanged: (bindable, oldValue, newValue) => ((NumericValidationBehavior)bindable).Validate());

        public static readonly BindableProperty MaximumValueProperty =
            BindableProperty.Create(nameof(MaximumValue), typeof(double), typeof(NumericValidationBehavior), double.PositiveInfinity,
                propertyChanged: (bindable, oldValue, newValue) => ((NumericValidationBehavior)bindable).Validate());
        #endregion

        #region Properties
        public double MinimumValue
        {
            get => (double)GetValue(MinimumValueProperty);
            set => SetValue(MinimumValueProperty, value);
        }

        public double MaximumValue
        {
            get => (double)GetValue(MaximumValueProperty);
            set => SetValue(MaximumValueProperty, value);
        }
        #endregion

        #region Methods
        protected override bool ValidateProtected(object value)
        {
            // Parsing uses the current culture with NumberStyles.Float: a sign, a decimal
            // separator and an exponent are allowed, but group separators are not. Under German
            // "1,5" is 1.5; under English it fails. A null value gives a null string, which fails.
            return double.TryParse(value?.ToString(), NumberStyles.Float, CultureInfo.CurrentCulture, out var number)
                && number >= MinimumValue
                && number <= MaximumValue;
        }
        #endregion
    }
}
