/*
 * Turns its Source into an embedded-resource image source, taking the name from a string or from a
 * Binding's path text.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace Pelvilix.MVVM.Extensions
{
    [ContentProperty("Source")]
    public class ImageResourceExtension : IMarkupExtension
    {
        public object Source { get; set; }

        public object ProvideValue(IServiceProvider serviceProvider)
        {
            if (Source == null)
            {
                return null;
            }

            if (Source is string source)
            {
                return ImageSource.FromResource(source);
            }

            if (Source is Binding binding)
            {
                // The binding is not evaluated; its Path string itself is used as the resource
                // name.
                return ImageSource.FromResource(binding.Path);
            }

            return null;
        }
    }
}
