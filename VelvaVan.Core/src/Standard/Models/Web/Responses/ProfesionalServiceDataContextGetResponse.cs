/*
 * Request context read from JSON. It holds contact and requester details, the request id and type,
 * flags for customer status and project assignment, the user and customer context objects, and an
 * application type. The applicationType key is handled by a write-only string property whose
 * setter turns the text into enApplicationType. The result is stored in ApplicationType, which is
 * read-only from outside and ignored by JSON. Because the string property has no getter,
 * serialization does not write applicationType back out.
 */
namespace VelvaVan.Standard.Models.Web.Responses
{
    using System;
    using VelvaVan.Standard.Models.App.Entities;
    using VelvaVan.Standard.Models.App.Enums;
    using VelvaVan.Standard.Models.App.Models;
    using Newtonsoft.Json;

    public class ProfesionalServiceDataContextGetResponse
    {
        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("requestId")]
        public Guid RequestID { get; set; }

        [JsonProperty("isCustomer")]
        public bool IsCustomer { get; set; }

        [JsonProperty("assignation")]
        public string Assignation { get; set; }

        [JsonProperty("contactName")]
        public string ContactName { get; set; }

        [JsonProperty("requestType")]
        public string RequestType { get; set; }

        [JsonProperty("assignProject")]
        public bool IsAssignedToProject { get; set; }

        [JsonProperty("requesterEmail")]
        public string RequesterEmail { get; set; }

        [JsonProperty("requesterLabel")]
        public string RequesterLabel { get; set; }

        [JsonProperty("applicationType")]
        public string ApplicationTypeJSON
        {
            set
            {
                // Because the text is lowercased with the current culture before matching,
                // CurtainWall and curtainwall both map to enApplicationType.CurtainWall. Spellings
                // that contain spaces, underscores or hyphens do not match.
                switch (value.ToLower(System.Globalization.CultureInfo.CurrentCulture))
                {
                    case "penetration":
                        this.ApplicationType = enApplicationType.Penetration;
                        break;
                    case "joint":
                        this.ApplicationType = enApplicationType.Joint;
                        break;
                    case "curtainwall":
                        this.ApplicationType = enApplicationType.CurtainWall;
                        break;
                    case "endoshield":
                        this.ApplicationType = enApplicationType.EndoShield;
                        break;
                    case "steelprotection":
                        this.ApplicationType = enApplicationType.SteelProtection;
                        break;
                    // Any other text throws ArgumentException, and the error comes out of
                    // deserializing the whole response. A null value fails even earlier, at
                    // ToLower.
                    default:
                        throw new ArgumentException(string.Format("Value: {0} is not registered for {1}", value, typeof(enApplicationType)));
                }
            }
        }

        /// <summary>
        /// ApplicationType keeps the default value of enApplicationType when the JSON has no
        /// applicationType key, because only the setter above assigns it.
        /// </summary>
        [JsonIgnore]
        public enApplicationType ApplicationType { get; private set; }

        [JsonProperty("user")]
        public Person User { get; set; }

        [JsonProperty("customerContext")]
        public Customer CustomerContext { get; set; }
    }
}
