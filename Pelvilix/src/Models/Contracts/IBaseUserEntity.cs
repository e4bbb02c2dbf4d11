using System;

namespace Pelvilix.Models.Contracts
{
    /// <summary>
    /// An entity that belongs to a user.
    /// </summary>
    public interface IBaseUserEntity : IBaseEntity
    {
        Guid? CreatedBy { get; set; }
        Guid? ModifiedBy { get; set; }
        Guid UserID { get; set; }
    }
}
