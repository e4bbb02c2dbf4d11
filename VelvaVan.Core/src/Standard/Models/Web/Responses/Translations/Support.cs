/*
 * Holds five strings for a support screen, including a tooltip paired with the select_typicals
 * label, bound from JSON by Newtonsoft.Json through the attribute keys. An absent key leaves its
 * property null.
 */
namespace VelvaVan.Standard.Models.Web.Responses.Translations
{

    using Newtonsoft.Json;

    public class Support
    {
        [Newtonsoft.Json.JsonPropertyAttribute("title")] public string Title { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("select_typicals")] public string SelectTypicals { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("select_typicals_tooltip")] public string SelectTypicalsTooltip { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("guided_design")] public string GuidedDesign { get; set; }

        [Newtonsoft.Json.JsonPropertyAttribute("non_guided_design")] public string NonGuidedDesign { get; set; }
    }

}
