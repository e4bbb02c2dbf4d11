/*
 * Tree node models read from JSON. The base type holds an id, left and right integers, the id of
 * the tree it belongs to, an entity type and name, and an archived flag. The generic subclass adds
 * a Children list of T, where T must be a reference type.
 */
namespace VelvaVan.Standard.Models.Web.Responses
{
    using System;
    using VelvaVan.Standard.Models.App.Enums;
    using Newtonsoft.Json;

    public class HierarchyEntity
    {
        [JsonProperty("id")]
        public Guid Id { get; set; }

        [JsonProperty("left")]
        public int Left { get; set; }

        [JsonProperty("right")]
        public int Right { get; set; }

        [JsonProperty("treeId")]
        public Guid TreeId { get; set; }

        [JsonProperty("entityType")]
        public enEntityType EntityType { get; set; }

        [JsonProperty("entityName")]
        public string EntityName { get; set; }

        [JsonProperty("archived")]
        public bool IsArchived { get; set; }
    }

    public class HierarchyEntity<T> : HierarchyEntity where T : class
    {
        /// <summary>
        /// Children stays null when the JSON has no children key, since nothing here creates the
        /// list.
        /// </summary>
        [JsonProperty("children")]
        public System.Collections.Generic.IList<T> Children { get; set; }
    }
}
