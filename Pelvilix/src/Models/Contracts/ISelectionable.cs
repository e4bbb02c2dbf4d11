using System;

namespace Pelvilix.Models.Contracts
{
    /// <summary>
    /// Raises SelectedEvent when it is selected.
    /// </summary>
    public interface ISelectionable
    {
        event EventHandler SelectedEvent;
    }
}
