/*
 * Holds a search suggestion, either a plain name or an approval number, stored in
 * SearchSuggestions.
 */
using System.ComponentModel.DataAnnotations.Schema;
using VelvaVan.Standard.Models.App.Entities.Bases;
using VelvaVan.Standard.Models.Web.Responses;

namespace VelvaVan.Standard.Models.App.Entities
{
    [Table("SearchSuggestions")]
    public class SearchSuggestion : BaseUserEntity
    {
        #region Properties

        public string Name { get; set; }
        public bool IsApproval { get; set; }

        #endregion

        #region Ctor(s)

        /// <summary>
        /// Copies only Name and IsApproval from the other suggestion.
        /// </summary>
        public SearchSuggestion(SearchSuggestion suggestionModel)
        {
            Name = suggestionModel.Name;
            IsApproval = suggestionModel.IsApproval;
        }

        /// <summary>
        /// A non-empty ApprovalNo marks the suggestion as an approval and becomes its Name. Without
        /// one, IsApproval is false and the response's Name is used.
        /// </summary>
        public SearchSuggestion(SuggestionApprovalNoResponse suggestion)
        {
            IsApproval = !string.IsNullOrEmpty(suggestion.ApprovalNo);
            Name = IsApproval ? suggestion.ApprovalNo : suggestion.Name;
        }

        public SearchSuggestion()
        {
        }

        #endregion
    }
}
