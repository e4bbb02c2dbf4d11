/*
 * Bundles search input for navigation: external ids, input options, direct search text and an
 * approval flag, plus string lists for search arguments and responses.
 */
using VelvaVan.Standard.Models.App.Search;
using System;
using System.Collections.Generic;

namespace VelvaVan.Standard.Models.App.Arguments
{
    public class SearchNavigationArgs
    {
        public List<String> ExternalIds { get; set; }
        public List<InputOption> Inputs { get; set; }
        public String DirectSearchText { get; set; }
        public Boolean IsSearchByApproval { get; set; }

        public IList<string> SearchArg { get; set; }
        public IList<string> SearchResponse { get; set; }
    }
}
