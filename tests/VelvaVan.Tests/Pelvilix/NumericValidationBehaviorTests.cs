/*
 * Checks that NumericValidationBehavior takes its minimum and maximum from bound properties of the
 * item and writes its verdict back into the item's IsCanMoveNext. With bounds of 10 and 50, empty
 * text, "ten", "9" and "51" are invalid. "10" and "50" are valid, so both bounds are inclusive.
 */
using Pelvilix.MVVM.Behaviors;
using Xamarin.Forms;
using Xunit;

namespace VelvaVan.Tests.Pelvilix
{
    public class NumericValidationBehaviorTests
    {
        private class OptionItem
        {
            /// <summary>
            /// Starts true, so a false result can only have been written by the behavior through
            /// its binding.
            /// </summary>
            public bool IsCanMoveNext { get; set; } = true;

            public double MinValue { get; set; }

            public double MaxValue { get; set; }
        }

        [Theory]
        [InlineData("", false)]
        [InlineData("ten", false)]
        [InlineData("9", false)]
        [InlineData("10", true)]
        [InlineData("50", true)]
        [InlineData("51", false)]
        public void TheItemMayMoveOnOnlyWithANumberFromItsMinimumToItsMaximum(string text, bool isValid)
        {
            var item = new OptionItem { MinValue = 10, MaxValue = 50 };

            // As an item template builds it: the behavior is bound before the item arrives.
            var isCanMoveNext = Host.PlatformServices.Start().Invoke(() =>
            {
                var entry = new Entry();
                var validation = new NumericValidationBehavior();
                validation.SetBinding(ValidationBehavior.IsValidProperty, new Binding(nameof(OptionItem.IsCanMoveNext)));
                validation.SetBinding(NumericValidationBehavior.MaximumValueProperty, new Binding(nameof(OptionItem.MaxValue)));
                validation.SetBinding(NumericValidationBehavior.MinimumValueProperty, new Binding(nameof(OptionItem.MinValue)));
                entry.Behaviors.Add(validation);
                // The binding context is set only after all three bindings and the behavior are in
                // place.
                entry.BindingContext = item;

                // Setting the text runs the validation. The result is read from the item, so it
                // can reach the item only through the IsValid binding.
                entry.Text = text;
                return item.IsCanMoveNext;
            });

            Assert.Equal(isValid, isCanMoveNext);
        }
    }
}
