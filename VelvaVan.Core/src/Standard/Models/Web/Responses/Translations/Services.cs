/*
 * Holds display names for service kinds, grouped as solutions and tickets, and bound from JSON by
 * Newtonsoft.Json through each attribute's key. Services is only a container: its solutions and
 * tickets keys must hold JSON objects that fill ServicesSolutions and ServicesTickets. Either
 * property is null when its key is missing.
 */
namespace VelvaVan.Standard.Models.Web.Responses.Translations
{

    using Newtonsoft.Json;

    public class Services
    {
        [Newtonsoft.Json.JsonPropertyAttribute("solutions")] public ServicesSolutions Solutions { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("tickets")] public ServicesTickets Tickets { get; set; }
    }

    public class ServicesSolutions
    {
        [Newtonsoft.Json.JsonPropertyAttribute("mep_select")] public string MepSelect { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("mep_design")] public string MepDesign { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("fire_design")] public string FireDesign { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("base_place_design")] public string BasePlaceDesign { get; set; }
    }

    public class ServicesTickets
    {
        [Newtonsoft.Json.JsonPropertyAttribute("framework")] public string Framework { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("design_core")] public string DesignCore { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("design_specifics")] public string DesignSpecifics { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("modeling")] public string Modeling { get; set; }

        /// <summary>
        /// Cs and Ej keep the JSON keys cs and ej as they stand. Here ej is read as a plain string,
        /// whereas ProfessionalServiceState on the project page reads an ej key as a State object.
        /// </summary>
        [Newtonsoft.Json.JsonPropertyAttribute("cs")] public string Cs { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("ej")]
        public string Ej { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("ej_revision")] public string EjRevision { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("stamp")] public string Stamp { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("questions")] public string Questions { get; set; }
        [Newtonsoft.Json.JsonPropertyAttribute("revision")] public string Revision { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("letters")] public string Letters { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("warranty")] public string Warranty { get; set; }
    }

}
