/*
 * Builds the JSON request body for a steel protection ticket from a SteelProtectionEJ entity. The
 * abstract base constructor copies each public property of the entity onto the same-named writable
 * public property of the concrete request by reflection, then does the same from the entity's
 * ProfessionalServiceInfo, and clears Documents last. Newtonsoft attributes give each property its
 * wire name, and ProjectIdJson turns an incoming Guid string or wrapped project into ProjectId.
 * The derived class adds the schema tag after the base mapping has run.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Data.Models.Web.Converters;
using VelvaVan.Data.Models.Web.Responses;
using VelvaVan.Standard.Models.Web.Requests.ProfessionalService.Interfaces;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Requests.ProfessionalService
{
	/// <summary>
	/// Shared fields of a steel protection request, filled by reflection from the entity and then
	/// from its info, in that order.
	/// </summary>
	public abstract class SteelProtectionFormRequestBase : IProfessionalServiceRequest
	{
		/// <summary>
		/// The order matters: when the entity and its info share a property name, the info value is
		/// copied second and wins.
		/// </summary>
		protected SteelProtectionFormRequestBase(SteelProtectionEJ steelProtection)
		{
			foreach (PropertyInfo property in typeof(SteelProtectionEJ).GetProperties())
			{
				// GetType returns the concrete subclass, so properties declared in derived types
				// are matched as well.
				PropertyInfo propertyInstance = GetType().GetProperty(property.Name, BindingFlags.Instance | BindingFlags.Public);
				// Source properties with no matching name, or only a read-only match, are skipped
				// without error; a same-named property of a different type would make SetValue
				// throw.
				if (propertyInstance != null && propertyInstance.CanWrite)
				{
					propertyInstance.SetValue(this, property.GetValue(steelProtection));
				};
			}

			foreach (PropertyInfo property in typeof(ProfessionalServiceInfo).GetProperties())
			{
				PropertyInfo propertyInstance = GetType().GetProperty(property.Name, BindingFlags.Instance | BindingFlags.Public);
				if (propertyInstance != null && propertyInstance.CanWrite)
				{
					// The ProfessionalServiceInfo must not be null or GetValue throws.
					propertyInstance.SetValue(this, property.GetValue(steelProtection.ProfessionalServiceInfo));
				};
			}

			// no need to duplicate the documents here
			Documents = null;
		}

		/// <summary>
		/// Called by the derived parameterless constructor, so a deserialized request starts with
		/// every field at its default.
		/// </summary>
		protected SteelProtectionFormRequestBase()
		{

		}

		[JsonProperty("requestId")]
		public Guid RequestId { get; set; }

		[JsonProperty("ticketName")]
		public string TicketName { get; set; }

		[JsonProperty("contactName")]
		public string ContactName { get; set; }

		[JsonProperty("requesterLabel")]
		public string RequesterLabel { get; set; }

		[JsonProperty("requesterEmail")]
		public string RequesterEmail { get; set; }

		[JsonProperty("readableTicketId")]
		public string ReadableTicketId { get; set; }

		[JsonProperty("email")]
		public string Email { get; set; }

		[JsonProperty("project")]
		public object ProjectObject { get; set; }

		[JsonProperty("projectCity")]
		public string ProjectCity { get; set; }

		[JsonProperty("projectAddress")]
		public string ProjectAddress { get; set; }

		[JsonProperty("projectStateProvince")]
		public string ProjectStateProvince { get; set; }

		[JsonProperty("projectZip")]
		public string ProjectZip { get; set; }

		[JsonProperty("projectArchitectEnginner")]
		public string ProjectArchitectEnginner { get; set; }

		/// <summary>
		/// ProjectId travels only as projectId through ProjectIdJson, never under its own name.
		/// </summary>
		[JsonIgnore]
		public Guid ProjectId { get; set; }

		/// <summary>
		/// Same parsing as the revision request: a Guid string or a wrapped project; bad input is
		/// logged and leaves ProjectId unchanged.
		/// </summary>
		[JsonProperty("projectId"), JsonConverter(typeof(GuidConverter))]
		public object ProjectIdJson
		{
			// Always returns a string, so an unset id is written as the text of Guid.Empty rather
			// than as null.
			get { return ProjectId.ToString(); }
			set
			{
				// Null and empty input return early without logging, so ProjectId keeps whatever
				// it already holds.
				if (value == null)
				{
					return;
				}

				string val = value.ToString();
				if (string.IsNullOrEmpty(val))
				{
					return;
				}

				// Guid.TryParse accepts its standard text formats, so a bare id sets ProjectId
				// directly; anything else falls through to the JSON parse.
				if (Guid.TryParse(val, out Guid guid))
				{
					ProjectId = guid;
					return;
				}

				try
				{
					// The text must have the DataResponse<Project> shape; if Data is null, reading
					// Data.ID throws and the exception lands in the catch below.
					DataResponse<Project> response = JsonConvert.DeserializeObject<DataResponse<Project>>(val);
					// Guid.Empty is treated as no project and is never assigned.
					if (response != null && response.Data.ID != Guid.Empty)
					{
						ProjectId = response.Data.ID;
					}
				}
				catch (Exception ex)
				{
					// The exception is logged and swallowed, so the rest of the request still
					// deserializes.
					Pelvilix.Services.LogService.Log(ex, "", "ProjectIdJson");
				}
			}
		}

		/// <summary>
		/// Passed through as an untyped object with no parsing.
		/// </summary>
		[JsonProperty("unassignProjectId")]
		public object UnassignProjectId { get; set; }

		[JsonProperty("contactPhoneNumber")]
		public string ContactPhoneNumber { get; set; }

		[JsonProperty("countryPhoneCode")]
		public string CountryPhoneCode { get; set; }

		[JsonProperty("isCustomer")]
		public bool IsCustomer { get; set; }

		[JsonProperty("assignProject")]
		public bool AssignProject { get; set; }

		[JsonProperty("comments")]
		public string Comments { get; set; }

		[JsonProperty("company_uid")]
		public string Company_uid { get; set; }

		/// <summary>
		/// Reflection matching is case-sensitive, so a source property must be named
		/// Company_User_Id exactly to fill this.
		/// </summary>
		[JsonProperty("company_user_id")]
		public string Company_User_Id { get; set; }

		[JsonProperty("company_name")]
		public string Company_name { get; set; }

		[JsonProperty("company_mo")]
		public string Company_mo { get; set; }

		[JsonProperty("company_zip")]
		public string Company_zip { get; set; }

		[JsonProperty("company_city")]
		public string Company_city { get; set; }

		[JsonProperty("additionalComments")]
		public string AdditionalComments { get; set; }

		[JsonProperty("documents")]
		public List<Models.App.Entities.ProfessionalServices.Document> Documents { get; set; }


		#region Individual Fields

		/// <summary>
		/// These fields are filled by the same reflection, which matches C# property names, not
		/// JSON names, against the entity and info types.
		/// </summary>
		[JsonProperty("applicationType")]
		public string ApplicationType { get; set; }

		[JsonProperty("steelProtectionApplicationDetails")]
		public string ApplicationDetail { get; set; }

		[JsonProperty("steelProtectionOtherApplicationDetails")]
		public string OtherApplicationDetail { get; set; }

		[JsonProperty("steelProtectionProductDetails")]
		public string ProductDetail { get; set; }

		[JsonProperty("steelProtectionServiceItems")]
		public string ServiceItem { get; set; }

		[JsonProperty("steelProtectionOtherServiceItem")]
		public string OtherServiceItem { get; set; }

		[JsonProperty("steelProtectionServiceItemDimensions")]
		public string ServiceItemDimensions { get; set; }

		[JsonProperty("steelProtectionRating")]
		public string SteelProtectionRating { get; set; }

		[JsonProperty("steelProtectionOtherRating")]
		public string SteelProtectionOtherRating { get; set; }

		/// <summary>
		/// Nullable so an unanswered choice can be sent as null rather than false.
		/// </summary>
		[JsonProperty("steelProtectionfcd")]
		public bool? FirestopCustomDetail { get; set; }

		[JsonProperty("steelProtectionMultipleServiceItemDetails")]
		public string MultipleServiceItemDetails { get; set; }

		[JsonProperty("steelProtectionUnableToFullyCoatServiceItem")]
		public string UnableToFullyCoatServiceItem { get; set; }

		[JsonProperty("steelProtectionComment")]
		public string SteelProtectionComment { get; set; }

		[JsonProperty("originalExternalId")]
		public string OriginalExternalId { get; set; }

		[JsonProperty("externalId")]
		public string ExternalId { get; set; }

		#endregion
	}

	/// <summary>
	/// Adds the schema tag, which the base class does not send.
	/// </summary>
	public class SteelProtectionFormRequest : SteelProtectionFormRequestBase
	{
		/// <summary>
		/// Declared only on the concrete type, so __schema is sent only by this class.
		/// </summary>
		[JsonProperty("__schema")]
		public string Schema { get; set; }

		public SteelProtectionFormRequest()
		{

		}

		/// <summary>
		/// The base constructor runs first, so setting Schema here overrides any Schema value the
		/// reflection copied from the sources.
		/// </summary>
		public SteelProtectionFormRequest(SteelProtectionEJ steelProtection) : base(steelProtection)
		{
			// Set only in the mapping constructor; the parameterless one leaves Schema null.
			Schema = "ej";
		}
	}
}
