namespace Pelvilix.Data.Models
{
    /// <summary>
    /// A popup that shows one model.
    /// </summary>
    public class PopupInfo<T> : PopupInfo
    {
        public PopupInfo(T model)
        {
            Model = model;
        }

        public T Model { get; set; }
    }
}
