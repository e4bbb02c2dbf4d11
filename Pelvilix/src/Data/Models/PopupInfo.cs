using System;
using System.Threading.Tasks;

namespace Pelvilix.Data.Models
{
    /// <summary>
    /// What a popup shows and what its buttons do; the actions get the popup's selected value.
    /// </summary>
    public class PopupInfo
    {
        public string Title { get; set; }

        public string OkText { get; set; }

        public string CancelText { get; set; }

        public Func<object, Task> OkAction { get; set; }

        public Func<object, Task> CancelAction { get; set; }
    }
}
