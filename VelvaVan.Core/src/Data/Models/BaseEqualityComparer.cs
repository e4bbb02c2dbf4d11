using System;
using System.Collections.Generic;
using Pelvilix.Models.Contracts;

namespace VelvaVan.Data.Models
{
    /// <summary>
    /// Two entities are equal when they have the same ID.
    /// </summary>
    public class BaseEqualityComparer<T> : IEqualityComparer<T> where T : IBaseEntity
    {
        public bool Equals(T x, T y)
            => ReferenceEquals(x, y) || (x != null && y != null && x.ID == y.ID);

        public int GetHashCode(T obj)
            => obj.ID.GetHashCode();
    }
}
