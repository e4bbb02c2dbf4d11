/*
 * Lets an item's selected state be read and set from outside.
 */
namespace Pelvilix.Models.Contracts
{
    public interface ISelectable
    {
        bool IsSelected { get; set; }
    }
}
