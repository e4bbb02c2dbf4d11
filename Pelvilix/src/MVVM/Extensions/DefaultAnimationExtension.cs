/*
 * Builds one of the animation objects from an AnimationTypes value in XAML, passing on its
 * interval and optional parameter. Source is the content property, so the type can be written as
 * the element's content.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Pelvilix.MVVM.Views.Animations;

namespace Pelvilix.MVVM.Extensions
{
    [ContentProperty(nameof(Source))]
    public sealed class DefaultAnimationExtension : IMarkupExtension<BaseAnimation>
    {
        public double? Parameter { get; set; }

        /// <summary>
        /// Used as the interval for the created animation when XAML sets none.
        /// </summary>
        public int Interval { get; set; } = 500;

        public AnimationTypes Source { get; set; }

        public BaseAnimation ProvideValue(IServiceProvider serviceProvider)
        {
            switch (Source)
            {
                case AnimationTypes.Beat:
                    return new BeatAnimation(Interval, Parameter);
                case AnimationTypes.Fade:
                    return new FadeAnimation(Interval, Parameter);
                case AnimationTypes.VerticalShake:
                    return new VerticalShakeAnimation(Interval, Parameter);
                case AnimationTypes.HorizontalShake:
                    return new HorizontalShakeAnimation(Interval, Parameter);
                // None and Scale have no case, so they end in a null result.
                default:
                    break;
            }

            return null;
        }

        /// <summary>
        /// The non-generic member hands off to the typed one, so both give the same result.
        /// </summary>
        object IMarkupExtension.ProvideValue(IServiceProvider serviceProvider)
        {
            return ProvideValue(serviceProvider);
        }
    }
}
