/*
 * Builds the JSON body of a revision professional-service request. The copying constructor uses
 * reflection to copy public properties of a RevisionEJ, then of its ProfessionalServiceInfo, onto
 * same-named writable properties here. It then marks the schema as "revision" and clears
 * Documents. Subclasses choose whether to fill Documents again. The projectId field accepts either
 * a Guid string or a serialized project response, and the result ends up in ProjectId.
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
	/// The Draft and Review subclasses refill Documents; the Back subclass leaves it null.
	/// </summary>
	public class RevisionFormRequest : IProfessionalServiceRequest
	{
		[JsonProperty("requestId")]
		public Guid RequestId { get; set; }

		[JsonProperty("ejNumber")]
		public string EjNumber { get; set; }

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

		/// <summary>
		/// Typed as object, so whatever Newtonsoft reads for "project" is kept without conversion.
		/// </summary>
		[JsonProperty("project")]
		public object ProjectObject { get; set; }

		[JsonProperty("projectName")]
		public string ProjectName { get; set; }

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
		/// Not serialized by itself; it goes out and comes in only through ProjectIdJson.
		/// </summary>
		[JsonIgnore]
		public Guid ProjectId { get; set; }

		/// <summary>
		/// On read it returns ProjectId's string form. On write it tries the value as a Guid first,
		/// then as project JSON. Null, empty or unusable input leaves ProjectId as it was.
		/// </summary>
		[JsonProperty("projectId"), JsonConverter(typeof(GuidConverter))]
		public object ProjectIdJson
		{
			get { return ProjectId.ToString(); }
			set
			{
				if (value == null)
				{
					return;
				}

				string val = value.ToString();
				if (string.IsNullOrEmpty(val))
				{
					return;
				}

				// A value such as "3f2504e0-4f89-11d3-9a0c-0305e82c3301" parses here and is stored
				// directly, skipping the JSON attempt.
				if (Guid.TryParse(val, out Guid guid))
				{
					ProjectId = guid;
					return;
				}

				try
				{
					// Any non-Guid text is tried as a DataResponse<Project>, and a project with an
					// empty ID is ignored. If Data is null, the ID access throws and the catch
					// below handles it.
					DataResponse<Project> response = JsonConvert.DeserializeObject<DataResponse<Project>>(val);
					if (response != null && response.Data.ID != Guid.Empty)
					{
						ProjectId = response.Data.ID;
					}
				}
				catch (Exception ex)
				{
					// The error is logged and not rethrown, so a bad projectId does not stop the
					// rest of the request from deserializing.
					Pelvilix.Services.LogService.Log(ex, "", "ProjectIdJson");
				}
			}
		}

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

		[JsonProperty("__schema")]
		public string Schema { get; set; }

		[JsonProperty("originalExternalId")]
		public string OriginalExternalId { get; set; }

		[JsonProperty("externalId")]
		public string ExternalId { get; set; }

		/// <summary>
		/// The parameterless constructor used by deserialization; the copying constructor chains to
		/// it.
		/// </summary>
		public RevisionFormRequest()
		{

		}

		public RevisionFormRequest(RevisionEJ revision) : this()
		{
			// Only names that match a public writable property here are copied, and values are
			// assigned as they are. A match between properties of different types makes SetValue
			// throw.
			foreach (PropertyInfo property in typeof(RevisionEJ).GetProperties())
			{
				// GetType() returns the runtime type, so properties declared on a subclass can
				// also be filled.
				PropertyInfo propertyInstance = GetType().GetProperty(property.Name, BindingFlags.Instance | BindingFlags.Public);
				if (propertyInstance != null && propertyInstance.CanWrite)
				{
					propertyInstance.SetValue(this, property.GetValue(revision));
				};
			}

			// Service-info values are copied second, so for a name both types share, the service
			// info's value wins. ProfessionalServiceInfo must not be null, since reading an
			// instance property of null throws.
			foreach (PropertyInfo property in typeof(ProfessionalServiceInfo).GetProperties())
			{
				PropertyInfo propertyInstance = GetType().GetProperty(property.Name, BindingFlags.Instance | BindingFlags.Public);
				if (propertyInstance != null && propertyInstance.CanWrite)
				{
					propertyInstance.SetValue(this, property.GetValue(revision.ProfessionalServiceInfo));
				};
			}

			// Assigned after both copies so that a copied Schema value cannot replace it.
			Schema = "revision";

			// no need to duplicate the documents here
			Documents = null;
		}
	}
}
