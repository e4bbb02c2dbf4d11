using System;
namespace Pelvilix.Services.Contracts
{
    /// <summary>
    /// Provide methods to work with event bubbling
    /// </summary>
    /// <remarks>Useful to clear event subscriptions</remarks>
    public interface IBusObject
    {
        /// <summary>
        /// Unsubscribes events handlers from delegate/event
        /// </summary>
        void UnsubscribeEvents();

        /// <summary>
        /// Raised when object unsubscribed from all events
        /// </summary>
        event EventHandler UnSubscribeEvent;
    }
}
