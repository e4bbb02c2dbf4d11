/*
 * Pairs a response holding a list of comments with a string key, so the two travel together
 * wherever an ICacheable is accepted.
 */
namespace VelvaVan.Data.Models.App.Models
{
    using System;
    using System.Collections.Generic;
    using VelvaVan.Standard.Models.App.Entities;
    using Pelvilix.Data.Models;
    using Pelvilix.Models.Contracts;

    public class CommentsListModel : ICacheable
    {
        public CommentsListModel(Response<IList<Comment>> model, string key)
        {
            Model = model;
            Key = key;
        }

        /// <summary>
        /// The string key passed to the constructor, stored unchanged.
        /// </summary>
        public string Key { get; }

        public Response<IList<Comment>> Model { get; }

        Guid ICacheable.Key => throw new NotImplementedException();
    }
}
