/*
 * Model holding one user identifier, typed as a Guid and named user_id.
 */
using System;

namespace VelvaVan.Standard.Models.Web.Responses
{
	public class UserIDInfo
    {
        public Guid user_id { get; set; }
    }
}
