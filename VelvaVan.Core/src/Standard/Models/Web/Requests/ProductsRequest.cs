/*
 * Paged product query body. Filters, inputs, page and take go to JSON as set. Option strings enter
 * through the write-only Options setter and are stored in OptionsJSON as ints or strings, which is
 * what is sent under "options".
 */
using VelvaVan.Standard.Models.App.Search;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Pelvilix.Data.Extensions;
using Pelvilix.Services;

namespace VelvaVan.Standard.Models.Web.Requests
{
    public class ProductsRequest
    {


        [JsonProperty("additionalFilters")]
        public List<string> AdditionalFilters { get; set; }

        public IList<string> Options
        {
            set
            {

                // Each assignment appends to OptionsJSON without clearing it, and a null value
                // adds nothing. Numeric text becomes an int, so ["5","a","007"] yields [5,"a",7],
                // and the parsed entries serialize as JSON numbers.
                if (value != null)
                    value.ForEach(x =>
                    {
                        try
                        {

                            if (int.TryParse(x, out int xint))
                            {
                                OptionsJSON.Add(xint);

                            }
                            else
                            {
                                OptionsJSON.Add(x);
                            }
                        }
                        catch (Exception ex)
                        {
                            LogService.Log(ex, "", nameof(Options));
                        }

                    });
            }
        }

        [JsonProperty("inputs")]
        public List<InputOption> Inputs { get; set; }



        [JsonProperty("options")]
        public List<object> OptionsJSON { get; set; } = new List<object>();

        [JsonProperty("page")]
        public int Page { get; set; }

        [JsonProperty("take")]
        public int Take { get; set; }
    }
}
