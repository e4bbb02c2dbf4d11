namespace VelvaVan.Core.Models.Web.Responses
{
    /// <summary>
    /// Record that adds no members to its base response record.
    /// </summary>
    public record FSSelectorTranslationModelJALLALIAResponse : FSSelectorTranslationModelResponse;
}
