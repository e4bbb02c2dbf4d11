using System;
using System.Threading.Tasks;

namespace Pelvilix.Models.Contracts
{
    /// <summary>
    /// An entity of the local store: keyed, cached and synchronized.
    /// </summary>
    public interface IBaseEntity : ICacheable, ISynchronizable
    {
        Guid ID { get; set; }
        DateTime CreatedAt { get; set; }
        DateTime ModifiedAt { get; set; }
        DateTime DeletedAt { get; set; }

        Task<bool> AddOrUpdate();
        Task<bool> Delete();
        void VerifyBeforeAdd();
        void VerifyBeforeUpdate();
        Task VerifyBeforeDelete();
        void MarkUnSynced();
    }
}
