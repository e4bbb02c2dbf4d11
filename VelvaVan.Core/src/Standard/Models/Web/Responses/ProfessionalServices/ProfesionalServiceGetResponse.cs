/*
 * Compares professional-service responses by Id alone. Every object hashes to 1, so hashed
 * collections fall back to calling Equals on each pair, and Equals decides equality by Id.
 */
using System.Collections.Generic;

namespace VelvaVan.Standard.Models.Web.Responses.ProfessionalServices
{
    public class ProfesionalServiceGetResponseEqualityComparer : IEqualityComparer<ProfesionalServiceGetResponse>
    {
        public bool Equals(ProfesionalServiceGetResponse x, ProfesionalServiceGetResponse y)
        {
            return x.Id == y.Id;
        }

        public int GetHashCode(ProfesionalServiceGetResponse obj)
        {
            return 1;
        }
    }

    public class ProfesionalServiceGetResponseFromIDs : ProfesionalServiceGetResponse
    {
    }
}
