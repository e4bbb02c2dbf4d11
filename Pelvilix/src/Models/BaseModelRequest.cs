using System;
using Pelvilix.Models.Contracts;

namespace Pelvilix.Models
{
    /// <summary>
    /// A web request about one entity: it is addressed by the entity's ID.
    /// </summary>
    public abstract class BaseModelRequest<T> where T : IBaseEntity
    {
        protected BaseModelRequest(T model)
        {
            Model = model;
        }

        public T Model { get; }

        public Guid ID => Model.ID;

        public bool IsValid() => Model != null;
    }
}
