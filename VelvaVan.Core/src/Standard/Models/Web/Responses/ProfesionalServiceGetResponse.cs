/*
 * Maps a JSON professional-service record onto a typed response and then, once Newtonsoft.Json has
 * filled it, builds a detailed domain object from the record's nested "dataContext" payload. Plain
 * properties are filled first. The "type" or "__schema" strings choose ProfessionalServicesType,
 * "state" drives Status, and the creator and modifier strings are parsed into Guids. Any JSON
 * property that matches no member lands in the extension-data dictionary. OnDeserialized then
 * reads "dataContext" from that dictionary and picks an entity class by service type and, for EJ
 * records, by application type. Each entity built gets a ProfessionalServiceInfo that shares the
 * top-level audit fields, ticket name and status and points back at the entity; failures in that
 * second stage are logged, not thrown.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using VelvaVan.Standard.Models.App.Entities;
using VelvaVan.Standard.Models.App.Entities.ProfessionalServices;
using VelvaVan.Standard.Models.App.Enums;
using VelvaVan.Standard.Models.Web.Responses.ProfessionalServices;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.Web.Responses
{
    /// <summary>
    /// Deserialization target with two stages. The public properties mirror top-level JSON fields,
    /// while ProfessionalServiceBaseObject is computed afterwards and cannot be set from outside
    /// the class. Several inbound properties have setters and no getters, so only their parsed
    /// values survive on the instance and the raw text is not kept.
    /// </summary>
    public class ProfesionalServiceGetResponse
    {
        #region Constructors

        /// <summary>
        /// Creating the extension-data dictionary here lets OnDeserialized call ContainsKey on it
        /// when the JSON had no unmatched properties and the serializer never added anything, so
        /// that method needs no null check.
        /// </summary>
        public ProfesionalServiceGetResponse()
        {
            _additionalData = new Dictionary<string, JToken>();
        }

        #endregion Constructors

        #region Properties

        #region ProfessionalService

        /// <summary>
        /// Bound to "Id". OnDeserialized reads it as the fallback request id whenever the nested
        /// context's RequestId equals Guid.Empty. It is already set by then, because the serializer
        /// populates members before it invokes the OnDeserialized callback.
        /// </summary>
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        /// <summary>
        /// Setter-only bridge: the text under "createdBy" is parsed into the Guid property
        /// CreatedBy, and there is no getter to read the text back.
        /// </summary>
        [JsonProperty("createdBy")]
        public string CreatedByJson
        {
            set
            {
                // A null value or text that is not a Guid skips the assignment, so CreatedBy keeps
                // its current value, Guid.Empty on a fresh instance. For example "abc" fails
                // TryParse and nothing is written. Calling ToString on a string only returns the
                // same reference, or null through the ?. operator.
                if (Guid.TryParse(value?.ToString(), out var createdByValue)) CreatedBy = createdByValue;
            }
        }

        /// <summary>
        /// Same parse-or-skip bridge as CreatedByJson, but its target is nullable. A missing or
        /// unparsable "lastModifiedBy" therefore leaves ModifiedBy null rather than Guid.Empty, and
        /// null is what reaches the built entity and its info.
        /// </summary>
        [JsonProperty("lastModifiedBy")]
        public string ModifiedByJson
        {
            set
            {
                // Guid.TryParse accepts the standard Guid text layouts, with or without hyphens or
                // braces. On failure the block is skipped and no exception escapes the setter.
                if (Guid.TryParse(value?.ToString(),out var createdValue))
                {
                    ModifiedBy = createdValue;
                }
            }
        }

        /// <summary>
        /// Excluded from JSON so the serializer reaches this value only through CreatedByJson.
        /// OnDeserialized copies it onto both the entity and its ProfessionalServiceInfo.
        /// </summary>
        [JsonIgnore]
        public Guid CreatedBy { get; set; }

        /// <summary>
        /// Null means no valid modifier Guid was received. It is copied unchanged, null included,
        /// into every object OnDeserialized builds.
        /// </summary>
        [JsonIgnore]
        public Guid? ModifiedBy { get; set; }

        /// <summary>
        /// Non-nullable. If "createdOn" is absent it keeps default(DateTime), which is
        /// DateTime.MinValue, and that value flows into the entity and the info as if it were a
        /// real timestamp.
        /// </summary>
        [JsonProperty("createdOn")]
        public DateTime CreatedAt { get; set; }

        /// <summary>
        /// Same rule as CreatedAt: a record without "lastModifiedOn" carries DateTime.MinValue into
        /// the built objects, not a null.
        /// </summary>
        [JsonProperty("lastModifiedOn")]
        public DateTime ModifiedAt { get; set; }

        /// <summary>
        /// Like the other timestamps this is a plain DateTime, so a record never deleted shows
        /// DateTime.MinValue here and in the copies made by OnDeserialized.
        /// </summary>
        [JsonProperty("DeletedAt")]
        public DateTime DeletedAt { get; set; }

        /// <summary>
        /// Has no attribute, so Newtonsoft.Json binds it by property name, also matching a JSON key
        /// that differs only in case. It becomes TicketName on every ProfessionalServiceInfo built
        /// below.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Bound by name like Name. OnDeserialized does not read it, so it stays on this response
        /// only.
        /// </summary>
        public string Description { get; set; }

        /// <summary>
        /// Contains the relationship to the type which is extended by the current entity
        /// </summary>
        [JsonProperty("type")]
        public string TypeJSON
        {
            // Write-only entry point for "type". It shares SetProfessionalServiceType with Schema,
            // so both JSON fields feed the same enum.
            set => SetProfessionalServiceType(value);
        }

        /// <summary>
        /// Either "__schema" or "type" can set the service type. When both appear, the one the
        /// serializer reads later wins, unless its value is unrecognised; in that case the earlier
        /// result stays.
        /// </summary>
        [JsonProperty("__schema")]
        public string Schema
        {
            set => SetProfessionalServiceType(value);
        }

        /// <summary>
        /// Maps lowercase type tokens onto enProfessionalServicesType. Matching is exact and
        /// case-sensitive, so "EJ" or "Question" hit no case. An unknown or null value assigns
        /// nothing, so the property keeps whatever it held, which is the enum's default on a fresh
        /// instance.
        /// </summary>
        private void SetProfessionalServiceType(string value)
        {
            switch (value)
            {
                // "ej" is the only token that sends OnDeserialized into the inner switch on
                // application type.
                case "ej":
                    ProfessionalServicesType = enProfessionalServicesType.EJ;
                    break;

                // Revision requests get their own entity, RevisionEJ, built from
                // RevisionDataContext without looking at the application type.
                case "revision":
                    ProfessionalServicesType = enProfessionalServicesType.RevisionEJ;
                    break;

                // Singular and plural spellings both map to Question, so the payload may use
                // either form.
                case "question":
                case "questions":
                    ProfessionalServicesType = enProfessionalServicesType.Question;
                    break;

                // CalculationService has no branch in OnDeserialized, so such records keep
                // ProfessionalServiceBaseObject null even when a dataContext is present.
                case "cs":
                    ProfessionalServicesType = enProfessionalServicesType.CalculationService;
                    break;
            }
        }

        /// <summary>
        /// Can only be assigned through the type and schema setters. OnDeserialized switches on it
        /// and copies it into each ProfessionalServiceInfo.
        /// </summary>
        [JsonIgnore]
        public enProfessionalServicesType ProfessionalServicesType { get; private set; }

        /// <summary>
        /// Bound by name. The code that builds the entity does not use it.
        /// </summary>
        public string SerialId { get; set; }

        /// <summary>
        /// Separate from the "archived" state text. This flag is read directly from JSON and has no
        /// effect on Status, and Status has no effect on it.
        /// </summary>
        [JsonProperty("archived")]
        public bool IsArchived { get; set; }

        /// <summary>
        /// Stays false when "isShared" is missing from the payload, because the serializer only
        /// assigns properties it finds.
        /// </summary>
        [JsonProperty("isShared")]
        public bool IsShared { get; set; } = false;


        /// <summary>
        /// Backing field, so the raw state text can be read back unchanged while Status holds the
        /// parsed form.
        /// </summary>
        private string _state;

        /// <summary>
        /// Setting State is what keeps Status in step: every assignment updates both.
        /// </summary>
        [JsonProperty("state")]
        public string State
        {
            get => _state;
            set
            {
                // The raw text is stored before Status is derived, so State reads back exactly
                // what was assigned, casing included.
                _state = value;
                // Recomputed on every set. For example State = "In Progress" yields InProgress,
                // while null or unknown text yields None. The JSON is read before OnDeserialized
                // runs, so the info objects see this derived value.
                Status = GetStatusByString(_state);
            }
        }

        /// <summary>
        /// Copied verbatim into ProfessionalServiceInfo.StatusColor. It is not derived from Status
        /// or State.
        /// </summary>
        [JsonProperty("statusColor")]
        public string StatusColor { get; set; }

        /// <summary>
        /// Ignored by JSON and normally written by the State setter. Its setter is public, so a
        /// later direct assignment replaces the derived value without changing State.
        /// </summary>
        [JsonIgnore]
        public enProfessionalServiceStatus Status { get; set; }

        /// <summary>
        /// Result of the second deserialization stage: a PenetrationEJ, SteelProtectionEJ,
        /// EndoShieldEJ, CurtainWallEJ, JointEJ, RevisionEJ or Question. It stays null when there
        /// is no dataContext, no matching branch, application type None, or an exception before the
        /// assignment.
        /// </summary>
        [JsonIgnore]
        public ProfessionalServiceBase ProfessionalServiceBaseObject { get; private set; }

        /// <summary>
        /// Fallback source for contact name, phone and country code when the dataContext leaves
        /// them null or empty. It may itself be null, and then those fields end up null through the
        /// ?. operator.
        /// </summary>
        [JsonProperty("contactPerson")]
        public Person ContactPerson { get; set; }

        /// <summary>
        /// External ID of the professional service.
        /// </summary>
        [JsonProperty("originalExternalId")]
        public string OriginalExternalId { get; set; }

        /// <summary>
        /// External ID of the professional service.
        /// </summary>
        [JsonProperty("externalId")]
        public string ExternalId { get; set; }

        /// <summary>
        /// EJ number of professional service
        /// </summary>
        [JsonProperty("ejNumber")]
        public string EjNumber { get; set; }

        #endregion ProfessionalService

        #region Additional Data


        /// <summary>
        /// Newtonsoft.Json puts every JSON property that matches no member here, keyed by its name.
        /// This is how the nested "dataContext" object reaches OnDeserialized, since no property
        /// declares it.
        /// </summary>
        [JsonExtensionData] private IDictionary<string, JToken> _additionalData;


        /// <summary>
        /// Invoked by the serializer after all members, the extension data included, are populated,
        /// so Id, Name, Status, ProfessionalServicesType and the audit fields are already set. It
        /// chooses an entity class, parses the nested context into the matching data-context type,
        /// builds the entity and then its ProfessionalServiceInfo.
        /// </summary>
        [System.Runtime.Serialization.OnDeserialized]
        private void OnDeserialized(System.Runtime.Serialization.StreamingContext context)
        {
            // The whole second stage is wrapped, so a malformed or unexpected context never makes
            // the outer deserialization fail. The response is still returned with its top-level
            // fields.
            try
            {
                // A record without a "dataContext" property stops here, with
                // ProfessionalServiceBaseObject left null.
                if (!_additionalData.ContainsKey("dataContext")) return;
                // The direct cast requires a JSON object. An array, a string or a JSON null under
                // that key throws InvalidCastException, which the catch below logs.
                var jObject = (JObject)_additionalData["dataContext"];

                // The context is written back to text and parsed into the general response type,
                // to read ApplicationType for the EJ branch. Each branch then parses the same text
                // again into its specific type, so one payload is parsed more than once, and a
                // failure in this general parse aborts every branch.
                var res = JsonConvert.DeserializeObject<ProfesionalServiceDataContextGetResponse>(jObject.ToString());


                // Based on application type, initialize conresponding class

                switch (ProfessionalServicesType)
                {
                    #region EJ

                    // EJ requests are split further by application type, and each application type
                    // has its own entity class and data-context class.
                    case enProfessionalServicesType.EJ:
                        // The choice uses ApplicationType from the general parse in res. Inside
                        // each case, the ApplicationType copied onto the entity comes from the
                        // specific context instead.
                        switch (res.ApplicationType)
                        {
                            // An EJ record with application type None builds nothing and leaves
                            // ProfessionalServiceBaseObject null without raising an error.
                            case enApplicationType.None:
                                break;

                            // This branch and every later one yields an entity plus a
                            // ProfessionalServiceInfo. The info's ID and RequestId use the same Id
                            // fallback as the entity. Its contact name, phone and country code
                            // prefer the context's non-empty values over ContactPerson, and its
                            // ProfessionalServiceBaseObject points back at the entity, so the two
                            // objects reference each other.
                            case enApplicationType.Penetration:
                                // Re-parses the same context text into PenetrationDataContext.
                                // That type carries the penetration fields plus the shared
                                // contact, company, document and request fields read into the info
                                // object.
                                var dataContext = JsonConvert.DeserializeObject<PenetrationDataContext>(jObject.ToString());
                                // The entity must be assigned before the info is built, because
                                // the info captures this property's current value; in the other
                                // order the info would hold null. Audit fields come from the top
                                // level. RequestId falls back to Id when the context's value
                                // equals Guid.Empty, so a context whose RequestId is Guid.Empty
                                // takes the record's Id.
                                ProfessionalServiceBaseObject = new PenetrationEJ
                                {
                                    PenetrationFRating = dataContext.PenetrationFRating,
                                    TRating = dataContext.TRating,
                                    TRatingDescription = dataContext.TRatingDescription,
                                    PenetrationLRating = dataContext.PenetrationLRating,
                                    PenetrationMovement = dataContext.PenetrationMovement,
                                    PenetrationWRating = dataContext.PenetrationWRating,
                                    Insulation = dataContext.Insulation,
                                    Sleeve = dataContext.Sleeve,
                                    SleeveExtentionBeyondAssembly = dataContext.SleeveExtentionBeyondAssembly,
                                    SleeveType = dataContext.SleeveType,
                                    SleeveDescription = dataContext.SleeveDescription,
                                    PenetrationType = dataContext.PenetrationType,
                                    InsulationType = dataContext.InsulationType,
                                    PenetrationAccessibility = dataContext.PenetrationAccessibility,
                                    PenetrantCategory_0 = dataContext.PenetrantCategory_0,
                                    PenetrantMaxPenetrantSize_0 = dataContext.PenetrantMaxPenetrantSize_0,
                                    PenetrantPercentCableFill_0 = dataContext.PenetrantPercentCableFill_0,
                                    PenetrantMetallicPipe_0 = dataContext.PenetrantMetallicPipe_0,
                                    PenetrantNonMetallicPipe_0 = dataContext.PenetrantNonMetallicPipe_0,
                                    PenetrantDuct_0 = dataContext.PenetrantDuct_0,
                                    ApplicationType = dataContext.ApplicationType,
                                    FirestopCustomDetail = dataContext.FirestopCustomDetail,
                                    PA50 = dataContext.PA50,
                                    BarrierType = dataContext.BarrierType,
                                    MinBarrierTypeAssemblyThickness = dataContext.MinBarrierTypeAssemblyThickness,
                                    MaxInsulationThickness = dataContext.MaxInsulationThickness,
                                    OpeningType = dataContext.OpeningType,
                                    DiameterOpening = dataContext.DiameterOpening,
                                    MinAnnularSpace = dataContext.MinAnnularSpace,
                                    MaxAnnularSpace = dataContext.MaxAnnularSpace,
                                    PenetrationDesiredFirestopOne = dataContext.PenetrationDesiredFirestopOne,
                                    PenetrationDesiredFirestopTwo = dataContext.PenetrationDesiredFirestopTwo,
                                    PenetrantMinPenetrantSize_0 = dataContext.PenetrantMinPenetrantSize_0,
                                    PenetrantMechanicalSupport_0 = dataContext.PenetrantMechanicalSupport_0,
                                    SizeOpening = dataContext.SizeOpening,
                                    MinAnnularSpaceOpening = dataContext.MinAnnularSpaceOpening,
                                    MaxAnnularSpaceOpening = dataContext.MaxAnnularSpaceOpening,
                                    StudWidth = dataContext.StudWidth,
                                    MultiplePenetrantsComments = dataContext.MultiplePenetrantsComments,
                                    BarrierTypeOther = dataContext.BarrierTypeOther,
                                    QuantityPenetratingItem = dataContext.QuantityPenetratingItem,
                                    CreatedBy = CreatedBy,
                                    CreatedAt = CreatedAt,
                                    ModifiedAt = ModifiedAt,
                                    ModifiedBy = ModifiedBy,
                                    DeletedAt = DeletedAt,
                                    RequestId = dataContext.RequestId == Guid.Empty ? Id : dataContext.RequestId,
                                    ExternalId = dataContext.ExternalId,
                                    OriginalExternalId = dataContext.OriginalExternalId
                                };

                                (ProfessionalServiceBaseObject as PenetrationEJ).ProfessionalServiceInfo = new ProfessionalServiceInfo
                                {
                                    ID = dataContext.RequestId == Guid.Empty ? Id : dataContext.RequestId,
                                    RequestId = dataContext.RequestId == Guid.Empty ? Id : dataContext.RequestId,
                                    TicketName = Name,
                                    ProfessionalServiceType = ProfessionalServicesType,
                                    Status = Status,
                                    StatusColor = StatusColor,
                                    ContactName = string.IsNullOrEmpty(dataContext.ContactName)
                                        ? ContactPerson?.Name
                                        : dataContext.ContactName,
                                    Email = dataContext.Email,
                                    ProjectIdColumn = dataContext.ProjectId,
                                    UnassignProjectId = dataContext.UnassignProjectId?.ToString(),
                                    ContactPhoneNumber = string.IsNullOrEmpty(dataContext.ContactPhoneNumber)
                                        ? ContactPerson?.Phone
                                        : dataContext.ContactPhoneNumber,
                                    CountryPhoneCode = string.IsNullOrEmpty(dataContext.CountryPhoneCode)
                                        ? ContactPerson?.CountryPhoneCode
                                        : dataContext.CountryPhoneCode,
                                    IsCustomer = dataContext.IsCustomer,
                                    AssignProject = dataContext.AssignProject,
                                    Comments = dataContext.Comments,
                                    Company_uid = dataContext.Company_uid,
                                    Company_name = dataContext.Company_name,
                                    Company_mo = dataContext.Company_mo,
                                    Company_zip = dataContext.Company_zip,
                                    Company_city = dataContext.Company_city,
                                    AdditionalComments = dataContext.AdditionalComments,
                                    Documents = dataContext.Documents,
                                    CreatedBy = CreatedBy,
                                    CreatedAt = CreatedAt,
                                    ModifiedAt = ModifiedAt,
                                    ModifiedBy = ModifiedBy,
                                    DeletedAt = DeletedAt,
                                    RequesterLabel = dataContext.RequesterLabel,
                                    RequesterEmail = dataContext.RequesterEmail,
                                    ReadableTicketId = dataContext.ReadableTicketId,
                                    ProfessionalServiceBaseObject = ProfessionalServiceBaseObject
                                };

                                // Leaves the inner switch. Control then reaches the outer break
                                // and the method returns.
                                break;

                            // Steel-protection records follow the same pattern of entity plus info
                            // with their own field set. Unlike the curtain-wall branch, no value
                            // is defaulted here.
                            case enApplicationType.SteelProtection:
                                // Parses the same text into SteelProtectionDataContext. Fields
                                // absent from the JSON keep their type defaults and are copied as
                                // they are.
                                var steelProtectionDataContext = JsonConvert.DeserializeObject<SteelProtectionDataContext>(jObject.ToString());

                                // Assigned before its info for the same reason as the penetration
                                // entity: the info captures this property's current value.
                                ProfessionalServiceBaseObject = new SteelProtectionEJ
                                {
                                    ApplicationType = steelProtectionDataContext.ApplicationType,
                                    ApplicationDetail = steelProtectionDataContext.ApplicationDetail,
                                    OtherApplicationDetail = steelProtectionDataContext.OtherApplicationDetail,
                                    ProductDetail = steelProtectionDataContext.ProductDetail,
                                    ServiceItem = steelProtectionDataContext.ServiceItem,
                                    OtherServiceItem = steelProtectionDataContext.OtherServiceItem,
                                    ServiceItemDimensions = steelProtectionDataContext.ServiceItemDimensions,
                                    SteelProtectionRating = steelProtectionDataContext.SteelProtectionRating,
                                    SteelProtectionOtherRating = steelProtectionDataContext.SteelProtectionOtherRating,
                                    FirestopCustomDetail = steelProtectionDataContext.FirestopCustomDetail,
                                    MultipleServiceItemDetails = steelProtectionDataContext.MultipleServiceItemDetails,
                                    UnableToFullyCoatServiceItem = steelProtectionDataContext.UnableToFullyCoatServiceItem,
                                    SteelProtectionComment = steelProtectionDataContext.SteelProtectionComment,
                                    CreatedBy = CreatedBy,
                                    CreatedAt = CreatedAt,
                                    ModifiedAt = ModifiedAt,
                                    ModifiedBy = ModifiedBy,
                                    DeletedAt = DeletedAt,
                                    RequestId = steelProtectionDataContext.RequestId == Guid.Empty ? Id : steelProtectionDataContext.RequestId,
                                    ExternalId = steelProtectionDataContext.ExternalId,
                                    OriginalExternalId = steelProtectionDataContext.OriginalExternalId
                                };
                                (ProfessionalServiceBaseObject as SteelProtectionEJ).ProfessionalServiceInfo = new ProfessionalServiceInfo
                                {
                                    ID = steelProtectionDataContext.RequestId == Guid.Empty ? Id : steelProtectionDataContext.RequestId,
                                    RequestId = steelProtectionDataContext.RequestId == Guid.Empty ? Id : steelProtectionDataContext.RequestId,
                                    TicketName = Name,
                                    ProfessionalServiceType = ProfessionalServicesType,
                                    Status = Status,
                                    StatusColor = StatusColor,
                                    ContactName = string.IsNullOrEmpty(steelProtectionDataContext.ContactName)
                                        ? ContactPerson?.Name
                                        : steelProtectionDataContext.ContactName,
                                    Email = steelProtectionDataContext.Email,
                                    ProjectIdColumn = steelProtectionDataContext.ProjectId,
                                    UnassignProjectId = steelProtectionDataContext.UnassignProjectId?.ToString(),
                                    CountryPhoneCode = string.IsNullOrEmpty(steelProtectionDataContext.CountryPhoneCode)
                                            ? ContactPerson?.CountryPhoneCode
                                            : steelProtectionDataContext.CountryPhoneCode,
                                    ContactPhoneNumber = string.IsNullOrEmpty(steelProtectionDataContext.ContactPhoneNumber)
                                            ? ContactPerson?.Phone
                                            : steelProtectionDataContext.ContactPhoneNumber,
                                    IsCustomer = steelProtectionDataContext.IsCustomer,
                                    AssignProject = steelProtectionDataContext.AssignProject,
                                    Comments = steelProtectionDataContext.Comments,
                                    Company_uid = steelProtectionDataContext.Company_uid,
                                    Company_name = steelProtectionDataContext.Company_name,
                                    Company_mo = steelProtectionDataContext.Company_mo,
                                    Company_zip = steelProtectionDataContext.Company_zip,
                                    Company_city = steelProtectionDataContext.Company_city,
                                    AdditionalComments = steelProtectionDataContext.AdditionalComments,
                                    Documents = steelProtectionDataContext.Documents,
                                    CreatedBy = CreatedBy,
                                    CreatedAt = CreatedAt,
                                    ModifiedAt = ModifiedAt,
                                    ModifiedBy = ModifiedBy,
                                    DeletedAt = DeletedAt,
                                    RequesterLabel = steelProtectionDataContext.RequesterLabel,
                                    RequesterEmail = steelProtectionDataContext.RequesterEmail,
                                    ReadableTicketId = steelProtectionDataContext.ReadableTicketId,
                                    ProfessionalServiceBaseObject = ProfessionalServiceBaseObject,

                                };

                                // Ends the steel-protection case. The info built above is already
                                // attached to the entity.
                                break;

                            // EndoShield records carry a size range, a rating and service-item
                            // choices. Each text field ending in Other is copied next to its
                            // selection, unchanged.
                            case enApplicationType.EndoShield:

                                // Re-parses the context into EndoShieldDataContext. Only the
                                // entity's fields differ from the other branches; the info mapping
                                // is the same.
                                var endoShieldDataContext = JsonConvert.DeserializeObject<EndoShieldDataContext>(jObject.ToString());

                                // Entity first, then the info that refers back to it. RequestId
                                // uses the Guid.Empty-to-Id fallback described above.
                                ProfessionalServiceBaseObject = new EndoShieldEJ
                                {
                                    ApplicationType = endoShieldDataContext.ApplicationType,
                                    EndoShieldComment = endoShieldDataContext.EndoShieldComment,
                                    EndoShieldFRating = endoShieldDataContext.EndoShieldFRating,
                                    EndoShieldFRatingOther = endoShieldDataContext.EndoShieldFRatingOther,
                                    EndoShieldApplication = endoShieldDataContext.EndoShieldApplication,
                                    EndoShieldApplicationOther = endoShieldDataContext.EndoShieldApplicationOther,
                                    EndoShieldServiceItem = endoShieldDataContext.EndoShieldServiceItem,
                                    EndoShieldServiceOther = endoShieldDataContext.EndoShieldServiceOther,
                                    MinimumSize = endoShieldDataContext.MinimumSize,
                                    MaximumSize = endoShieldDataContext.MaximumSize,
                                    FirestopCustomDetail = endoShieldDataContext.FirestopCustomDetail,
                                    MultipleServiceItemsWrappingTogether = endoShieldDataContext.MultipleServiceItemsWrappingTogether,
                                    ServiceItemsNotWrapped = endoShieldDataContext.ServiceItemsNotWrapped,
                                    CreatedBy = CreatedBy,
                                    CreatedAt = CreatedAt,
                                    ModifiedAt = ModifiedAt,
                                    ModifiedBy = ModifiedBy,
                                    DeletedAt = DeletedAt,
                                    RequestId = endoShieldDataContext.RequestId == Guid.Empty ? Id : endoShieldDataContext.RequestId,
                                    ExternalId = endoShieldDataContext.ExternalId,
                                    OriginalExternalId = endoShieldDataContext.OriginalExternalId,
                                };
                                (ProfessionalServiceBaseObject as EndoShieldEJ).ProfessionalServiceInfo = new ProfessionalServiceInfo
                                {
                                    ID = endoShieldDataContext.RequestId == Guid.Empty ? Id : endoShieldDataContext.RequestId,
                                    RequestId = endoShieldDataContext.RequestId == Guid.Empty ? Id : endoShieldDataContext.RequestId,
                                    TicketName = Name,
                                    ProfessionalServiceType = ProfessionalServicesType,
                                    Status = Status,
                                    StatusColor = StatusColor,
                                    ContactName = string.IsNullOrEmpty(endoShieldDataContext.ContactName)
                                        ? ContactPerson?.Name
                                        : endoShieldDataContext.ContactName,
                                    Email = endoShieldDataContext.Email,
                                    ProjectIdColumn = endoShieldDataContext.ProjectId,
                                    UnassignProjectId = endoShieldDataContext.UnassignProjectId?.ToString(),
                                    CountryPhoneCode = string.IsNullOrEmpty(endoShieldDataContext.CountryPhoneCode)
                                            ? ContactPerson?.CountryPhoneCode
                                            : endoShieldDataContext.CountryPhoneCode,
                                    ContactPhoneNumber = string.IsNullOrEmpty(endoShieldDataContext.ContactPhoneNumber)
                                            ? ContactPerson?.Phone
                                            : endoShieldDataContext.ContactPhoneNumber,
                                    IsCustomer = endoShieldDataContext.IsCustomer,
                                    AssignProject = endoShieldDataContext.AssignProject,
                                    Comments = endoShieldDataContext.Comments,
                                    Company_uid = endoShieldDataContext.Company_uid,
                                    Company_name = endoShieldDataContext.Company_name,
                                    Company_mo = endoShieldDataContext.Company_mo,
                                    Company_zip = endoShieldDataContext.Company_zip,
                                    Company_city = endoShieldDataContext.Company_city,
                                    AdditionalComments = endoShieldDataContext.AdditionalComments,
                                    Documents = endoShieldDataContext.Documents,
                                    CreatedBy = CreatedBy,
                                    CreatedAt = CreatedAt,
                                    ModifiedAt = ModifiedAt,
                                    ModifiedBy = ModifiedBy,
                                    DeletedAt = DeletedAt,
                                    RequesterLabel = endoShieldDataContext.RequesterLabel,
                                    RequesterEmail = endoShieldDataContext.RequesterEmail,
                                    ReadableTicketId = endoShieldDataContext.ReadableTicketId,
                                    ProfessionalServiceBaseObject = ProfessionalServiceBaseObject,
                                };

                                // Ends the EndoShield case.
                                break;

                            // Curtain-wall records are the only EJ branch that supplies defaults:
                            // three nullable flags are collapsed with the ?? operator.
                            case enApplicationType.CurtainWall:

                                // Parses the context into CurtainWallDataContext, whose L-rating,
                                // movement and vertical-assembly flags are nullable.
                                var curtainWallDataContext = JsonConvert.DeserializeObject<CurtainWallDataContext>(jObject.ToString());

                                // CurtainWallLRating, CurtainWallMovement and
                                // IsVerticalAssemblyCurtainWall become false when the context
                                // leaves them null. For example, a context with
                                // CurtainWallMovement null yields CurtainWallMovement = false on
                                // the entity, so "unknown" and "no" can no longer be told apart.
                                // All other fields pass through unchanged.
                                ProfessionalServiceBaseObject = new CurtainWallEJ
                                {
                                    ApplicationType = curtainWallDataContext.ApplicationType,
                                    CurtainWallType = curtainWallDataContext.CurtainWallType,
                                    CurtainWallConditionDescription = curtainWallDataContext.CurtainWallConditionDescription,
                                    CurtainWallMaxJointWidth = curtainWallDataContext.CurtainWallMaxJointWidth,
                                    CurtainWallFRating = curtainWallDataContext.CurtainWallFRating,
                                    CurtainWallLRating = curtainWallDataContext.CurtainWallLRating ?? false,
                                    CurtainWallAccessibility = curtainWallDataContext.CurtainWallAccessibility,
                                    CurtainWallMovement = curtainWallDataContext.CurtainWallMovement ?? false,
                                    MinAssemblyThickness = curtainWallDataContext.MinAssemblyThickness,
                                    DesiredOptionOne = curtainWallDataContext.DesiredOptionOne,
                                    DesiredOptionTwo = curtainWallDataContext.DesiredOptionTwo,
                                    JointPenetratingItemsDescription = curtainWallDataContext.JointPenetratingItemsDescription,
                                    HorizontalAssemblyCurtainWall = curtainWallDataContext.HorizontalAssemblyCurtainWall,
                                    IsJointPenetrated = curtainWallDataContext.IsJointPenetrated,
                                    FirestopCustomDetail = curtainWallDataContext.FirestopCustomDetail,
                                    PA50 = curtainWallDataContext.PA50,
                                    SpandrelAddressingMethod = curtainWallDataContext.SpandrelAddressingMethod,
                                    SpandrelAddressingMethodDescription = curtainWallDataContext.SpandrelAddressingMethodDescription,
                                    TypeExteriorFacade = curtainWallDataContext.TypeExteriorFacade,
                                    UpperTransomFloorHeight = curtainWallDataContext.UpperTransomFloorHeight,
                                    LowerTransomFloorHeight = curtainWallDataContext.LowerTransomFloorHeight,
                                    OtherAssembly = curtainWallDataContext.OtherAssembly,
                                    IsVerticalAssemblyCurtainWall = curtainWallDataContext.IsVerticalAssemblyCurtainWall ?? false,
                                    WallAssemblyType = curtainWallDataContext.WallAssemblyType,
                                    MinimumCurtainWallVerticalAssemblyThickness = curtainWallDataContext.MinimumCurtainWallVerticalAssemblyThickness,
                                    CurtainWallVerticalAssemblyStudWidth = curtainWallDataContext.CurtainWallVerticalAssemblyStudWidth,
                                    CurtainWallVerticalAssemblyOtherAssembly = curtainWallDataContext.CurtainWallVerticalAssemblyOtherAssembly,
                                    CreatedBy = CreatedBy,
                                    CreatedAt = CreatedAt,
                                    ModifiedAt = ModifiedAt,
                                    ModifiedBy = ModifiedBy,
                                    DeletedAt = DeletedAt,
                                    RequestId = curtainWallDataContext.RequestId == Guid.Empty ? Id : curtainWallDataContext.RequestId,
                                    ExternalId = curtainWallDataContext.ExternalId,
                                    OriginalExternalId = curtainWallDataContext.OriginalExternalId
                                };

                                (ProfessionalServiceBaseObject as CurtainWallEJ).ProfessionalServiceInfo = new ProfessionalServiceInfo
                                {
                                    ID = curtainWallDataContext.RequestId == Guid.Empty ? Id : curtainWallDataContext.RequestId,
                                    RequestId = curtainWallDataContext.RequestId == Guid.Empty ? Id : curtainWallDataContext.RequestId,
                                    TicketName = Name,
                                    ProfessionalServiceType = ProfessionalServicesType,
                                    Status = Status,
                                    StatusColor = StatusColor,
                                    ContactName = string.IsNullOrEmpty(curtainWallDataContext.ContactName)
                                        ? ContactPerson?.Name
                                        : curtainWallDataContext.ContactName,
                                    Email = curtainWallDataContext.Email,
                                    ProjectIdColumn = curtainWallDataContext.ProjectId,
                                    UnassignProjectId = curtainWallDataContext.UnassignProjectId?.ToString(),
                                    CountryPhoneCode = string.IsNullOrEmpty(curtainWallDataContext.CountryPhoneCode)
                                            ? ContactPerson?.CountryPhoneCode
                                            : curtainWallDataContext.CountryPhoneCode,
                                    ContactPhoneNumber = string.IsNullOrEmpty(curtainWallDataContext.ContactPhoneNumber)
                                            ? ContactPerson?.Phone
                                            : curtainWallDataContext.ContactPhoneNumber,
                                    IsCustomer = curtainWallDataContext.IsCustomer,
                                    AssignProject = curtainWallDataContext.AssignProject,
                                    Comments = curtainWallDataContext.Comments,
                                    Company_uid = curtainWallDataContext.Company_uid,
                                    Company_name = curtainWallDataContext.Company_name,
                                    Company_mo = curtainWallDataContext.Company_mo,
                                    Company_zip = curtainWallDataContext.Company_zip,
                                    Company_city = curtainWallDataContext.Company_city,
                                    AdditionalComments = curtainWallDataContext.AdditionalComments,
                                    Documents = curtainWallDataContext.Documents,
                                    CreatedBy = CreatedBy,
                                    CreatedAt = CreatedAt,
                                    ModifiedAt = ModifiedAt,
                                    ModifiedBy = ModifiedBy,
                                    DeletedAt = DeletedAt,
                                    RequesterLabel = curtainWallDataContext.RequesterLabel,
                                    RequesterEmail = curtainWallDataContext.RequesterEmail,
                                    ReadableTicketId = curtainWallDataContext.ReadableTicketId,
                                    ProfessionalServiceBaseObject = ProfessionalServiceBaseObject,
                                };
                                // Ends the curtain-wall case after the info is attached.
                                break;

                            // Joint records describe the joint itself and up to two horizontal and
                            // two vertical assemblies, with stud widths and minimum thicknesses
                            // for each.
                            case enApplicationType.Joint:

                                // Parses the context into JointDataContext. Like the other
                                // branches, it reads the same re-serialized text, not the original
                                // token.
                                var jointDataContext = JsonConvert.DeserializeObject<JointDataContext>(jObject.ToString());
                                // Every joint field is copied one to one with no defaults.
                                // Nullable or missing values reach the entity as they are,
                                // followed by the shared audit fields and the RequestId fallback.
                                ProfessionalServiceBaseObject = new JointEJ
                                {
                                    JointType = jointDataContext.JointType,
                                    MaximumJointWidth = jointDataContext.MaximumJointWidth,
                                    FloorAssemblyType = jointDataContext.FloorAssemblyType,
                                    WallAssemblyType1 = jointDataContext.WallAssemblyType1,
                                    JointAccessibility = jointDataContext.JointAccessibility,
                                    JointFRating = jointDataContext.JointFRating,
                                    JointMovement = jointDataContext.JointMovement,
                                    ApplicationType = jointDataContext.ApplicationType,
                                    FirestopCustomDetails = jointDataContext.FirestopCustomDetails,
                                    PA50 = jointDataContext.PA50,
                                    MinHorizontalAssemblyThickness = jointDataContext.MinHorizontalAssemblyThickness,
                                    VerticalAssemblyOther = jointDataContext.VerticalAssemblyOther,
                                    DesiredFirestopOne = jointDataContext.DesiredFirestopOne,
                                    DesiredFirestopTwo = jointDataContext.DesiredFirestopTwo,
                                    PenetratingItemsConfirm = jointDataContext.PenetratingItemsConfirm,
                                    PenetratingItemsSescribe = jointDataContext.PenetratingItemsSescribe,
                                    HorizontalAssemblyOne = jointDataContext.HorizontalAssemblyOne,
                                    HorizontalAssemblyTwo = jointDataContext.HorizontalAssemblyTwo,
                                    HorizontalAssemblyOneOther = jointDataContext.HorizontalAssemblyOneOther,
                                    HorizontalAssemblyTwoOther = jointDataContext.HorizontalAssemblyTwoOther,
                                    MinHorizontalAssemblyOneThickness = jointDataContext.MinHorizontalAssemblyOneThickness,
                                    MinHorizontalAssemblyTwoThickness = jointDataContext.MinHorizontalAssemblyTwoThickness,
                                    JointOtherDescription = jointDataContext.JointOtherDescription,
                                    VerticalAssemblyOne = jointDataContext.VerticalAssemblyOne,
                                    VerticalAssemblyTwo = jointDataContext.VerticalAssemblyTwo,
                                    StudWidthVerticalAssembly = jointDataContext.StudWidthVerticalAssembly,
                                    StudWidthVerticalOneAssembly = jointDataContext.StudWidthVerticalOneAssembly,
                                    StudWidthVerticalTwoAssembly = jointDataContext.StudWidthVerticalTwoAssembly,
                                    VerticalAssemblyOneOther = jointDataContext.VerticalAssemblyOneOther,
                                    VerticalAssemblyTwoOther = jointDataContext.VerticalAssemblyTwoOther,
                                    MinVerticalAssemblyOneThickness = jointDataContext.MinVerticalAssemblyOneThickness,
                                    MinVerticalAssemblyTwoThickness = jointDataContext.MinVerticalAssemblyTwoThickness,
                                    HorizontalAssemblyOther = jointDataContext.HorizontalAssemblyOther,
                                    MinVerticalAssemblyThickness = jointDataContext.MinVerticalAssemblyThickness,
                                    CreatedBy = CreatedBy,
                                    CreatedAt = CreatedAt,
                                    ModifiedAt = ModifiedAt,
                                    ModifiedBy = ModifiedBy,
                                    DeletedAt = DeletedAt,
                                    RequestId = jointDataContext.RequestId == Guid.Empty ? Id : jointDataContext.RequestId,
                                    ExternalId = jointDataContext.ExternalId,
                                    OriginalExternalId = jointDataContext.OriginalExternalId
                                };

                                (ProfessionalServiceBaseObject as JointEJ).ProfessionalServiceInfo = new ProfessionalServiceInfo
                                {
                                    ID = jointDataContext.RequestId == Guid.Empty ? Id : jointDataContext.RequestId,
                                    RequestId = jointDataContext.RequestId == Guid.Empty ? Id : jointDataContext.RequestId,
                                    TicketName = Name,
                                    ProfessionalServiceType = ProfessionalServicesType,
                                    Status = Status,
                                    StatusColor = StatusColor,
                                    ContactName = string.IsNullOrEmpty(jointDataContext.ContactName)
                                        ? ContactPerson?.Name
                                        : jointDataContext.ContactName,
                                    Email = jointDataContext.Email,
                                    ProjectIdColumn = jointDataContext.ProjectId,
                                    UnassignProjectId = jointDataContext.UnassignProjectId?.ToString(),
                                    CountryPhoneCode = string.IsNullOrEmpty(jointDataContext.CountryPhoneCode)
                                            ? ContactPerson?.CountryPhoneCode
                                            : jointDataContext.CountryPhoneCode,
                                    ContactPhoneNumber = string.IsNullOrEmpty(jointDataContext.ContactPhoneNumber)
                                            ? ContactPerson?.Phone
                                            : jointDataContext.ContactPhoneNumber,
                                    IsCustomer = jointDataContext.IsCustomer,
                                    AssignProject = jointDataContext.AssignProject,
                                    Comments = jointDataContext.Comments,
                                    Company_uid = jointDataContext.Company_uid,
                                    Company_name = jointDataContext.Company_name,
                                    Company_mo = jointDataContext.Company_mo,
                                    Company_zip = jointDataContext.Company_zip,
                                    Company_city = jointDataContext.Company_city,
                                    AdditionalComments = jointDataContext.AdditionalComments,
                                    Documents = jointDataContext.Documents,
                                    CreatedBy = CreatedBy,
                                    CreatedAt = CreatedAt,
                                    ModifiedAt = ModifiedAt,
                                    ModifiedBy = ModifiedBy,
                                    DeletedAt = DeletedAt,
                                    RequesterLabel = jointDataContext.RequesterLabel,
                                    RequesterEmail = jointDataContext.RequesterEmail,
                                    ReadableTicketId = jointDataContext.ReadableTicketId,
                                    ProfessionalServiceBaseObject = ProfessionalServiceBaseObject,
                                };

                                // Ends the joint case.
                                break;

                            // Any application type not listed in this switch throws. The outer
                            // catch logs it, so the caller gets a response whose
                            // ProfessionalServiceBaseObject is null instead of an exception.
                            default:
                                throw new NotImplementedException($"{res.ApplicationType} is not implemented.");
                        }

                        // Leaves the EJ case of the outer switch once the inner switch has
                        // finished.
                        break;

                    #endregion EJ

                    #region Review

                    // Revision requests skip the application-type split. One entity type holds
                    // them whatever res.ApplicationType says.
                    case enProfessionalServicesType.RevisionEJ:
                        // Parsed into RevisionDataContext. The entity's EjNumber comes from this
                        // context, not from the top-level EjNumber property.
                        var revisionDataContext = JsonConvert.DeserializeObject<RevisionDataContext>(jObject.ToString());

                        // Holds the audit fields, ids and EJ number. The info built next follows
                        // the same RequestId and contact fallbacks as the EJ branches.
                        ProfessionalServiceBaseObject = new RevisionEJ
                        {
                            EjNumber = revisionDataContext.EjNumber,
                            RequestId = revisionDataContext.RequestId == Guid.Empty ? Id : revisionDataContext.RequestId,
                            CreatedBy = CreatedBy,
                            CreatedAt = CreatedAt,
                            ModifiedAt = ModifiedAt,
                            ModifiedBy = ModifiedBy,
                            DeletedAt = DeletedAt,
                            ExternalId = revisionDataContext.ExternalId,
                            OriginalExternalId = revisionDataContext.OriginalExternalId
                        };
                        (ProfessionalServiceBaseObject as RevisionEJ).ProfessionalServiceInfo = new ProfessionalServiceInfo
                        {
                            ID = revisionDataContext.RequestId == Guid.Empty ? Id : revisionDataContext.RequestId,
                            RequestId = revisionDataContext.RequestId == Guid.Empty ? Id : revisionDataContext.RequestId,
                            TicketName = Name,
                            ProfessionalServiceType = ProfessionalServicesType,
                            Status = Status,
                            StatusColor = StatusColor,
                            ContactName = string.IsNullOrEmpty(revisionDataContext.ContactName)
                                ? ContactPerson?.Name
                                : revisionDataContext.ContactName,
                            Email = revisionDataContext.Email,
                            ProjectIdColumn = revisionDataContext.ProjectId,
                            UnassignProjectId = revisionDataContext.UnassignProjectId?.ToString(),
                            CountryPhoneCode = string.IsNullOrEmpty(revisionDataContext.CountryPhoneCode)
                                    ? ContactPerson?.CountryPhoneCode
                                    : revisionDataContext.CountryPhoneCode,
                            ContactPhoneNumber = string.IsNullOrEmpty(revisionDataContext.ContactPhoneNumber)
                                    ? ContactPerson?.Phone
                                    : revisionDataContext.ContactPhoneNumber,
                            IsCustomer = revisionDataContext.IsCustomer,
                            AssignProject = revisionDataContext.AssignProject,
                            Comments = revisionDataContext.Comments,
                            Company_uid = revisionDataContext.Company_uid,
                            Company_name = revisionDataContext.Company_name,
                            Company_mo = revisionDataContext.Company_mo,
                            Company_zip = revisionDataContext.Company_zip,
                            Company_city = revisionDataContext.Company_city,
                            AdditionalComments = revisionDataContext.AdditionalComments,
                            Documents = revisionDataContext.Documents,
                            CreatedBy = CreatedBy,
                            CreatedAt = CreatedAt,
                            ModifiedAt = ModifiedAt,
                            ModifiedBy = ModifiedBy,
                            DeletedAt = DeletedAt,
                            RequesterLabel=revisionDataContext.RequesterLabel,
                            RequesterEmail=revisionDataContext.RequesterEmail,
                            ReadableTicketId=revisionDataContext.ReadableTicketId,
                            ProfessionalServiceBaseObject = ProfessionalServiceBaseObject,
                        };
                        // Ends the revision case.
                        break;
                    #endregion Review

                    #region Question

                    // Question requests also skip the application-type split.
                    case enProfessionalServicesType.Question:
                        // Parses the context into QuestionDataContext, which supplies the request
                        // and contact fields for the info.
                        var questionDataContext = JsonConvert.DeserializeObject<QuestionDataContext>(jObject.ToString());

                        // Question has no type-specific fields here, so the entity holds only
                        // audit data and ids. The request details live in the
                        // ProfessionalServiceInfo that follows.
                        ProfessionalServiceBaseObject = new VelvaVan.Standard.Models.App.Entities.Question()
                        {
                            CreatedBy = CreatedBy,
                            CreatedAt = CreatedAt,
                            ModifiedAt = ModifiedAt,
                            ModifiedBy = ModifiedBy,
                            DeletedAt = DeletedAt,
                            RequestId = questionDataContext.RequestId == Guid.Empty ? Id : questionDataContext.RequestId,
                            ExternalId = questionDataContext.ExternalId,
                            OriginalExternalId = questionDataContext.OriginalExternalId

                        };

                        (ProfessionalServiceBaseObject as Question).ProfessionalServiceInfo = new ProfessionalServiceInfo
                        {
                            ID = questionDataContext.RequestId == Guid.Empty ? Id : questionDataContext.RequestId,
                            RequestId = questionDataContext.RequestId == Guid.Empty ? Id : questionDataContext.RequestId,
                            TicketName = Name,
                            ProfessionalServiceType = ProfessionalServicesType,
                            Status = Status,
                            StatusColor = StatusColor,
                            ContactName = string.IsNullOrEmpty(questionDataContext.ContactName)
                                ? ContactPerson?.Name
                                : questionDataContext.ContactName,
                            Email = questionDataContext.Email,
                            ProjectIdColumn = questionDataContext.ProjectId,
                            UnassignProjectId = questionDataContext.UnassignProjectId?.ToString(),
                            CountryPhoneCode = string.IsNullOrEmpty(questionDataContext.CountryPhoneCode)
                                    ? ContactPerson?.CountryPhoneCode
                                    : questionDataContext.CountryPhoneCode,
                            ContactPhoneNumber = string.IsNullOrEmpty(questionDataContext.ContactPhoneNumber)
                                    ? ContactPerson?.Phone
                                    : questionDataContext.ContactPhoneNumber,
                            IsCustomer = questionDataContext.IsCustomer,
                            AssignProject = questionDataContext.AssignProject,
                            Comments = questionDataContext.Comments,
                            Company_uid = questionDataContext.Company_uid,
                            Company_name = questionDataContext.Company_name,
                            Company_mo = questionDataContext.Company_mo,
                            Company_zip = questionDataContext.Company_zip,
                            Company_city = questionDataContext.Company_city,
                            AdditionalComments = questionDataContext.AdditionalComments,
                            Documents = questionDataContext.Documents,
                            CreatedBy = CreatedBy,
                            CreatedAt = CreatedAt,
                            ModifiedAt = ModifiedAt,
                            ModifiedBy = ModifiedBy,
                            DeletedAt = DeletedAt,
                            RequesterLabel = questionDataContext.RequesterLabel,
                            RequesterEmail = questionDataContext.RequesterEmail,
                            ReadableTicketId = questionDataContext.ReadableTicketId,
                            ProfessionalServiceBaseObject = ProfessionalServiceBaseObject,
                        };

                        // Service types without a case, such as CalculationService or the enum's
                        // default, leave the switch with nothing built.
                        break;
                        #endregion Question
                }
            }
            catch (Exception ex)
            {
                // Passes the exception and the method name to LogService.Log, then returns
                // normally. An entity assigned before the failure stays on
                // ProfessionalServiceBaseObject, possibly without its info.
                LogService.Log(ex, "", "OnDeserialized");
            }
        }

        #endregion Additional Data

        #endregion Properties

        #region Private methods

        /// <summary>
        /// Maps free-text state onto enProfessionalServiceStatus without regard to case. The
        /// invariant culture keeps the lowercasing the same on every machine, so under Turkish
        /// rules "INITIAL" would not turn into a dotless variant and miss its case.
        /// </summary>
        private static enProfessionalServiceStatus GetStatusByString(string state)
        {
            // A null state skips ToLower through ?. and switches on null, which matches no label
            // and returns None.
            switch (state?.ToLower(System.Globalization.CultureInfo.InvariantCulture))
            {
                // Labels are compared after lowercasing, so "Draft", "DRAFT" and "draft" all
                // return Draft.
                case "draft":
                    return enProfessionalServiceStatus.Draft;
                case "complete":
                    return enProfessionalServiceStatus.Complete;
                // "initial" and "initial request" are separate labels with separate enum values,
                // and only the exact full text matches each one.
                case "initial":
                    return enProfessionalServiceStatus.Initial;
                case "cancelled":
                    return enProfessionalServiceStatus.Cancelled;
                case "received":
                    return enProfessionalServiceStatus.Received;
                // Derived from the state text only; the IsArchived flag plays no part.
                case "archived":
                    return enProfessionalServiceStatus.Archived;
                // Matched with the space, so "In Progress" maps to InProgress, while "in-progress"
                // or "inprogress" fall through to None.
                case "in progress":
                    return enProfessionalServiceStatus.InProgress;
                // Also needs the single space: "Info Needed" matches, "InfoNeeded" returns None.
                case "info needed":
                    return enProfessionalServiceStatus.InfoNeeded;
                case "initial request":
                    return enProfessionalServiceStatus.InitialRequest;
                // Like every other label, this is plain text matching; nothing here raises or
                // records an error.
                case "external error":
                    return enProfessionalServiceStatus.ExternalError;
                // Multi-word labels must match exactly, including spaces at the ends; the text is
                // not trimmed, so " offer preparation" returns None.
                case "offer preparation":
                    return enProfessionalServiceStatus.OfferPreparation;
                // Unknown text and null both return None, and no exception is raised, so callers
                // cannot tell an unmapped state from a missing one by Status alone.
                default:
                    return enProfessionalServiceStatus.None;

            }
        }

        #endregion
    }
}
