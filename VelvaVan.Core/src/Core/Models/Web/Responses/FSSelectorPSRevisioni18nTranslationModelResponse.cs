namespace VelvaVan.Core.Models.Web.Responses
{
    /// <summary>
    /// Names the translations endpoint whose document has the shape of FSSelectorPSRevisioni18nTranslationModel; the
    /// translations service reads the response's raw content.
    /// </summary>
    public record FSSelectorPSRevisioni18nTranslationModelResponse;
}
