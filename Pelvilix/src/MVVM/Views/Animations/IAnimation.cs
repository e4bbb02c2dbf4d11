/*
 * Contract for an animation that starts and stops on a given bindable object.
 */
namespace Pelvilix.MVVM.Views.Animations
{
    public interface IAnimation
    {
        void Start(Xamarin.Forms.BindableObject bindable);

        void Stop(Xamarin.Forms.BindableObject bindable);
    }
}
