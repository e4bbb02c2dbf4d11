using System.Windows.Input;
using Pelvilix.MVVM.Views.Animations;

namespace Pelvilix.MVVM.Views.Effects
{
    /// <summary>
    /// Pressing and Released bracket one gesture; Cancelled ends it without a release.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Start gesture completed
        /// </summary>
        Pressing,
        /// <summary>
        /// Stop gesture completed
        /// </summary>
        Released,
        /// <summary>
        /// The gesture invalidated and canceled
        /// </summary>
        Cancelled,
        /// <summary>
        /// Ignored by Built-in rules - Android only
        /// </summary>
        Ignored
    }

    public interface ITouchAndPressEffect
    {
        ICommand Command { get; set; }

        object CommandParameter { get; set; }

        bool IsEnabled { get; set; }

        AnimationTypes Animation { get; set; }

        double? AnimationParameter { get; set; }

        /// <summary>
        /// Implementations receive each gesture stage as an EventType value.
        /// </summary>
        void ConsumeEvent(EventType gestureType);
    }

}
