/*
 * Serves as the base for web solution payloads and is generic over the typical type T. It adds
 * JSON-mapped name, type, instance ids, description, state, archive flag, typicals and permissions
 * to a BaseUserEntity.
 */
using System;
using System.Collections.Generic;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Bases
{
	public abstract class WebBaseSolution<T> : BaseUserEntity where T : class
	{
		[JsonProperty("name")]
		public string Name { get; set; }

		[JsonProperty("type")]
		public enSolutionType Type { get; set; }

		[JsonProperty("instanceIds")]
		public IList<Guid> InstanceIDs { get; set; }

		[JsonProperty("description")]
		public string Description { get; set; }

		/// <summary>
		/// The JSON "id" lands in IdJson, a property of its own, and is not written into any id the
		/// base entity holds.
		/// </summary>
		[JsonProperty("id")]
		public Guid IdJson { get; set; }

		[JsonProperty("state")]
		public string State { get; set; }

		[JsonProperty("archived")]
		public bool IsArchived { get; set; }

		/// <summary>
		/// T is limited to reference types by the class constraint.
		/// </summary>
		[JsonProperty("typicals")]
		public IEnumerable<T> Typicals { get; set; }

		[JsonProperty("permissions")]
		public BasePermission permissions { get; set; }
	}
}
