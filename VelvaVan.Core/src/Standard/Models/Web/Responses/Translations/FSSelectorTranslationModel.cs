/*
 * Binds the fs_cs and fs_s sections of the selector translations. The JALLALIA subclass adds
 * nothing, so it deserializes exactly like its base.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class FSSelectorTranslationModel
    {
        [JsonProperty("fs_cs")]
        public FsCs FsCs { get; set; }

        [JsonProperty("fs_s")]
        public FsS<Products> FsS { get; set; }
    }

    public class FSSelectorTranslationModelJALLALIA : FSSelectorTranslationModel
    {

    }
}
