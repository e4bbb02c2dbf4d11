/*
 * Holds cached objects in memory, with one concurrent dictionary of string key to item for each
 * runtime type, created on demand by ItemsOf. A second map marks the types whose whole set was
 * loaded through SetItems. GetItems returns a list only for those types and null for any other, so
 * a null result tells the caller to load from storage. Single items can be added, read or removed
 * without marking their type complete, and Clean empties both maps.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using Pelvilix.Models.Contracts;
using Pelvilix.Services.Contracts;

namespace Pelvilix.Services
{
    /// <summary>
    /// Keeps the objects in memory by their type and key; a Guid key is kept as its string.
    /// </summary>
    public class CacheService : ICacheService
    {
        #region Fields

        private readonly ConcurrentDictionary<Type, ConcurrentDictionary<string, ICacheable>> _items = new ConcurrentDictionary<Type, ConcurrentDictionary<string, ICacheable>>();
        private readonly ConcurrentDictionary<Type, bool> _completeTypes = new ConcurrentDictionary<Type, bool>();

        #endregion

        #region Methods

        public void AddOrUpdate(ICacheable item)
        {
            // Converting the key with ToString makes a Guid key and its string form share one
            // entry.
            AddOrUpdate(item, item.Key.ToString());
        }

        public void AddOrUpdate(ICacheable item, string key)
        {
            // The item is stored under its runtime type, so GetItem<T> finds it only when T is
            // exactly that type, not a base type or an interface.
            ItemsOf(item.GetType())[key] = item;
        }

        public bool Exists<T>(Guid key)
        {
            return Exists<T>(key.ToString());
        }

        public bool Exists<T>(string key)
        {
            return ItemsOf(typeof(T)).ContainsKey(key);
        }

        public T GetItem<T>(Guid key)
        {
            return GetItem<T>(key.ToString());
        }

        public T GetItem<T>(string key)
        {
            return ItemsOf(typeof(T)).TryGetValue(key, out var item) ? (T)item : default;
        }

        public List<T> GetItems<T>()
        {
            // Returns null, not an empty list, for a type never filled by SetItems; items added
            // one at a time do not make a type complete.
            return _completeTypes.ContainsKey(typeof(T)) ? ItemsOf(typeof(T)).Values.Cast<T>().ToList() : null;
        }

        public void SetItems<T>(IEnumerable<T> items) where T : ICacheable
        {
            var typeItems = ItemsOf(typeof(T));
            typeItems.Clear();
            foreach (var item in items)
                typeItems[item.Key.ToString()] = item;

            // The type is marked complete only after the loop, so GetItems keeps returning null
            // until the whole set is in.
            _completeTypes[typeof(T)] = true;
        }

        public void Remove(ICacheable item)
        {
            ItemsOf(item.GetType()).TryRemove(item.Key.ToString(), out _);
        }

        public void Clean()
        {
            // After this, every type must be loaded again through SetItems before GetItems returns
            // a list.
            _completeTypes.Clear();
            _items.Clear();
        }

        private ConcurrentDictionary<string, ICacheable> ItemsOf(Type type)
        {
            // Because GetOrAdd makes an empty dictionary for an unknown type, Exists returns false
            // and GetItem returns default instead of failing.
            return _items.GetOrAdd(type, x => new ConcurrentDictionary<string, ICacheable>());
        }

        #endregion
    }
}
