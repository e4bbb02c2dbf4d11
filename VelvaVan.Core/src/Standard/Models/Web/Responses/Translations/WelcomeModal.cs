/*
 * Property bags that Newtonsoft.Json fills from one translations block, with WelcomeModal holding
 * the top-level strings and nesting QuickLinks under the quick_links key. Each JsonProperty names
 * its JSON key, so a key missing from the payload leaves its property null. A missing quick_links
 * key leaves QuickLinks null as a whole rather than empty.
 */
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.Web.Responses.Translations
{
    public class WelcomeModal
    {
        [JsonProperty("welcome_to")]					public string WelcomeTo					{ get; set; }
        [JsonProperty("elteza_platform")]	            public string EltezaPlatform				{ get; set; }
        [JsonProperty("quick_links_title")]				public string QuickLinksTitle			{ get; set; }
        [JsonProperty("add_new_profservice")]			public string AddNewProfservice			{ get; set; }
        [JsonProperty("add_new_solution")]				public string AddNewSolution			{ get; set; }
        [JsonProperty("dont_show")]				        public string DontShow				    { get; set; }
        [JsonProperty("btn_skip")]				        public string BtnSkip				    { get; set; }
        [JsonProperty("btn_continue")]				    public string BtnContinue				{ get; set; }
        [JsonProperty("all_links_disabled")]			public string AllLinksDisabled			{ get; set; }
        [JsonProperty("quick_links")]					public QuickLinks	QuickLinks			{ get; set; }
    }
    
    /// <summary>
    /// Each string is matched by its JSON key as written, so mse_profis binds to MseProfis and a
    /// spelling with different underscores would not.
    /// </summary>
    public class QuickLinks
    {
        [JsonProperty("engineering_judgements")]	public string EngineeringJudgements	                { get; set; }
        [JsonProperty("engineering_revision")]	    public string EngineeringRevision	                { get; set; }
        [JsonProperty("firestop_request")]	        public string FirestopRequest	                    { get; set; }
        [JsonProperty("questions")]	                public string Questions	                            { get; set; }
        [JsonProperty("mse_profis")]	            public string MseProfis	                            { get; set; }
    }
}
