/*
 * A ValidationRequest whose parameterless constructor, which JSON deserialization calls, starts it
 * from a new Validation.
 */
namespace VelvaVan.Data.Models.Web.Responses.Solutions
{
    using VelvaVan.Standard.Models.App.Entities;
    using VelvaVan.Standard.Models.Web.Requests.Solutions;

    public class ValidationResponse : ValidationRequest
    {
        public ValidationResponse() : base(new Validation())
        {
        }
    }
}
