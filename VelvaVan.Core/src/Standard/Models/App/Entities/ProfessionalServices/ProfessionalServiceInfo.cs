/*
 * Represents a request ticket in the "ProfessionalServices" table, holding contact, company,
 * project and status data along with its documents and comments. Exactly one typed detail entity
 * (joint, penetration, curtain wall, EndoShield, steel protection, question or revision) is
 * expected to be attached. ProfessionalServiceBaseObject reads and writes that detail through one
 * polymorphic property. The ticket type drives its routing string and translated label. Before an
 * add, documents are deduplicated and, like comments, stamped with this ticket's ID. Duplicate
 * makes a shallow reflective copy.
 */
using VelvaVan.Data.Models;
using VelvaVan.Data.Models.App.EJ;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.App.Enums;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations.Schema;
using System.Linq;
using System.Reflection;
using Pelvilix.Data.Extensions;

namespace VelvaVan.Standard.Models.App.Entities.ProfessionalServices
{
    [Table("ProfessionalServices")]
    public class ProfessionalServiceInfo : BaseUserEntity
    {
        [JsonProperty("documents")]
        public ICollection<Document> Documents { get; set; } = new List<Document>();

        /// <summary>
        /// Not stored in this table; it is only carried in JSON.
        /// </summary>
        [JsonProperty("requestId")]
        [NotMapped]
        public System.Guid RequestId { get; set; }

        [JsonProperty("readableTicketId")]
        public string ReadableTicketId { get; set; }

        [JsonProperty("name")]
        public string TicketName { get; set; }
        [JsonProperty("contactName")]
        public string ContactName { get; set; }
        [JsonProperty("requesterLabel")]
        public string RequesterLabel { get; set; }
        [JsonProperty("requesterEmail")]
        public string RequesterEmail { get; set; }
        [JsonProperty("email")]
        public string Email { get; set; }
        [JsonProperty("project")]
        [NotMapped]
        public string Project { get; set; }
        [JsonIgnore]
        [NotMapped]
        public ProfessionalServiceProject ProjectObject { get; set; }
        [JsonProperty("projectName")]
        [NotMapped]
        public string ProjectName { get; set; }
        [JsonProperty("projectCity")]
        [NotMapped]
        public string ProjectCity { get; set; }
        [JsonProperty("projectAddress")]
        [NotMapped]
        public string ProjectAddress { get; set; }
        [JsonProperty("projectStateProvince")]
        [NotMapped]
        public string ProjectStateProvince { get; set; }
        [JsonProperty("projectZip")]
        [NotMapped] 
        public string ProjectZip { get; set; }
        [JsonProperty("projectArchitectEnginner")]
        [NotMapped]
        public string ProjectArchitectEnginner { get; set; }
        /// <summary>
        /// This is a read-only view of ProjectIdColumn that serializes as "projectId". Because it
        /// has no setter, deserialization cannot set it, so the stored value has to be assigned
        /// through ProjectIdColumn.
        /// </summary>
        [JsonProperty("projectId")]
        [NotMapped]
        public Guid? ProjectId => ProjectIdColumn;
        /// <summary>
        /// Mapped to the database column "ProjectId" and used as the foreign key for
        /// ProjectInstance.
        /// </summary>
        [JsonIgnore]
        [Column("ProjectId")]
        public Guid? ProjectIdColumn { get; set; }
        [JsonIgnore]
        [ForeignKey(nameof(ProjectIdColumn))]
        public Project ProjectInstance { get; set; }
        [JsonProperty("unassignProjectId")]
        public string UnassignProjectId { get; set; }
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
        /// Returns false only for the three early statuses Draft, Initial and InitialRequest; every
        /// other status allows viewing.
        /// </summary>
        public bool IsCommentsAndDocumentsCanBeWatch() =>
            this.Status != enProfessionalServiceStatus.Draft &&
            this.Status != enProfessionalServiceStatus.Initial &&
            this.Status != enProfessionalServiceStatus.InitialRequest;

        /// <summary>
        /// Adds the closed statuses Complete, Cancelled and Archived to the viewing check. For
        /// example, a Complete ticket can still be viewed but accepts no new comments or documents.
        /// </summary>
        public bool IsCommentsAndDocumentsCanBeSent =>
            this.Status != enProfessionalServiceStatus.Complete &&
            this.Status != enProfessionalServiceStatus.Cancelled &&
            this.Status != enProfessionalServiceStatus.Archived &&
            this.IsCommentsAndDocumentsCanBeWatch();

        [JsonProperty("company_name")]
        public string Company_name { get; set; }

        [JsonProperty("company_user_id")]
        [NotMapped]
        public string Company_User_Id { get; set; }

        [JsonProperty("company_mo")]
        public string Company_mo { get; set; }

        [JsonProperty("company_zip")]
        public string Company_zip { get; set; }

        [JsonProperty("company_city")]
        public string Company_city { get; set; }

        [JsonProperty("additionalComments")]
        public string AdditionalComments { get; set; }

        /// <summary>
        /// Prefers AdditionalComments when it is non-empty; otherwise returns Comments, which may
        /// be null. An empty AdditionalComments ("") counts as absent.
        /// </summary>
        public string GetComments()
        {
            return string.IsNullOrEmpty(this.AdditionalComments) ? this.Comments : this.AdditionalComments;
        }

        [JsonIgnore]
        [NotMapped]
        public int NewCommentsCount { get; set; }

        /// <summary>
        /// Each detail property is excluded from JSON. ProfessionalServiceBaseObject and
        /// enApplicationType tell which one is filled by checking for null.
        /// </summary>
        [JsonIgnore]
        public JointEJ JointObject { get; set; }

        [JsonIgnore]
        public PenetrationEJ PenetrationObject { get; set; }

        [JsonIgnore]
        public CurtainWallEJ CurtainWallObject { get; set; }

        [JsonIgnore]
        public EndoShieldEJ EndoShieldObject { get; set; }

        [JsonIgnore]
        public SteelProtectionEJ SteelProtectionObject { get; set; }

        [JsonIgnore]
        public Question QuestionObject { get; set; }

        [JsonIgnore]
        public RevisionEJ RevisionObject { get; set; }

        /// <summary>
        /// The getter returns the first non-null detail in this order: Joint, Penetration,
        /// CurtainWall, EndoShield, SteelProtection, Question, Revision. It throws
        /// ArgumentNullException when all are null. The setter assigns by runtime type and does not
        /// clear the other slots, so setting a PenetrationEJ while a JointEJ is present still
        /// leaves the getter returning the JointEJ. A null value matches no type and throws.
        /// </summary>
        [JsonIgnore]
        [NotMapped]
        public ProfessionalServiceBase ProfessionalServiceBaseObject
        {
            get
            {
                if (this.JointObject != null)
                    return this.JointObject;

                if (this.PenetrationObject != null)
                    return this.PenetrationObject;

                if (this.CurtainWallObject != null)
                    return this.CurtainWallObject;

                if (this.EndoShieldObject != null)
                    return this.EndoShieldObject;

                if (this.SteelProtectionObject != null)
                    return this.SteelProtectionObject;

                if (this.QuestionObject != null)
                    return this.QuestionObject;

                if (this.RevisionObject != null)
                    return this.RevisionObject;

                throw new System.ArgumentNullException("No any inner objects are filled");
            }
            set
            {
                if (value is JointEJ eJ)
                {
                    this.JointObject = eJ;

                    return;
                }

                if (value is PenetrationEJ penetrationEJ)
                {
                    this.PenetrationObject = penetrationEJ;

                    return;
                }

                if (value is CurtainWallEJ curtainWallEJ)
                {
                    this.CurtainWallObject = curtainWallEJ;

                    return;
                }

                if (value is EndoShieldEJ endoShieldEJ)
                {
                    this.EndoShieldObject = endoShieldEJ;

                    return;
                }

                if (value is SteelProtectionEJ steelProtectionEJ)
                {
                    this.SteelProtectionObject = steelProtectionEJ;

                    return;
                }

                if (value is Question question)
                {
                    this.QuestionObject = question;

                    return;
                }

                if (value is RevisionEJ revisionEJ)
                {
                    this.RevisionObject = revisionEJ;

                    return;
                }

                throw new System.ArgumentNullException("No any inner objects are of type equel to value");
            }
        }

        [JsonIgnore]
        public enProfessionalServicesType ProfessionalServiceType { get; set; }

        /// <summary>
        /// Maps EJ to "ej", Question to "questions" and RevisionEJ to "revision". Any other type
        /// yields an empty string.
        /// </summary>
        public string GetProfessionalServiceType()
        {
            var result = string.Empty;

            switch (this.ProfessionalServiceType)
            {
                case enProfessionalServicesType.EJ:
                    result = "ej";
                    break;
                case enProfessionalServicesType.Question:
                    result = "questions";
                    break;
                case enProfessionalServicesType.RevisionEJ:
                    result = "revision";
                    break;
                default:
                    break;
            }

            return result;
        }

        [JsonIgnore]
        public string StatusColor { get; set; }

        [JsonIgnore]
        public enProfessionalServiceStatus Status { get; set; }

        /// <summary>
        /// Mirrors GetProfessionalServiceType with translated labels. Types that are not handled
        /// return an empty string instead of calling the translator.
        /// </summary>
        public string GetProfessionalServiceTypeTranslation()
        {
            switch(this.ProfessionalServiceType)
            {
                case enProfessionalServicesType.EJ:
                    return _translateExtensionService.Translate("services.tickets.ej", false, false);
                case enProfessionalServicesType.Question:
                    return _translateExtensionService.Translate("services.tickets.questions", false, false);
                case enProfessionalServicesType.RevisionEJ:
                    return _translateExtensionService.Translate("services.tickets.ej_revision", false, false);
                default:
                    return string.Empty;
            } 
        }

        /// <summary>
        /// With a null ReadableTicketId, the concatenation yields just "#".
        /// </summary>
        public string ReadableTicketIDString => "#" + this.ReadableTicketId;

        [JsonIgnore]
        [NotMapped]
        public enApplicationType enApplicationType
        {
            get
            {
                if (this.ProfessionalServiceType != enProfessionalServicesType.EJ)
                    return enApplicationType.None;

                if (this.PenetrationObject != null)
                    return enApplicationType.Penetration;

                if (this.JointObject != null)
                    return enApplicationType.Joint;

                if (this.CurtainWallObject != null)
                    return enApplicationType.CurtainWall;

                if (this.EndoShieldObject != null)
                    return enApplicationType.EndoShield;

                if (this.SteelProtectionObject != null)
                    return enApplicationType.SteelProtection;

                return enApplicationType.None;
            }
        }

        protected override void VerifyBeforeAddProtected()
        {
            // The base runs first so that ID is final before it is copied onto the child documents
            // and comments.
            base.VerifyBeforeAddProtected();

            // Removes duplicates using BaseEqualityComparer and replaces the collection with a new
            // List. With an empty or null collection the original is kept as it is.
            if (this.Documents != null && this.Documents.Any())
                this.Documents = this.Documents.Distinct(new BaseEqualityComparer<Document>()).ToList();

            // Every document receives this ticket's ID as ProfessionalServiceId and is then
            // verified itself. Skipping this step would leave documents unlinked from the ticket.
            this.Documents?.ForEach(x =>
            {
                x.ProfessionalServiceId = ID;
                x.VerifyBeforeAdd();
            });

            // Comments are linked through DiscussionId, which is set to the same ticket ID.
            this.CommentsObjects?.ForEach(x =>
            {
                x.DiscussionId = ID;
                x.VerifyBeforeAdd();
            });
        }

        /// <summary>
        /// Copies every public property that has a setter, inherited ones included, onto a new
        /// instance by reflection. It is a shallow copy: Documents, CommentsObjects and the detail
        /// objects are shared with the original. Get-only members such as ProjectId are skipped
        /// because CanWrite is false. ProfessionalServiceBaseObject is excluded because its getter
        /// throws when no detail is set, and its seven backing properties are copied individually
        /// anyway.
        /// </summary>
        public ProfessionalServiceInfo Duplicate()
        {
            var cloneInfo = new ProfessionalServiceInfo();

            foreach (PropertyInfo property in typeof(ProfessionalServiceInfo).GetProperties())
                if (property.CanWrite && property.Name != nameof(ProfessionalServiceBaseObject))
                    property.SetValue(cloneInfo, property.GetValue(this, null), null);

            return cloneInfo;
        }

        /// <summary>
        /// Comment entities are not serialized here. VerifyBeforeAddProtected links them to the
        /// ticket through DiscussionId.
        /// </summary>
        [JsonIgnore]
        public List<Comment> CommentsObjects { get; set; } = new List<Comment>();

        /// <summary>
        /// Shows the ticket name and its "#"-prefixed readable ID in the debugger.
        /// </summary>
        protected override string GetDebuggerDisplayInformation() => this.TicketName + " " + this.ReadableTicketIDString;
    }
}
