/*
 * Builds a claims request by copying user and customer fields out of a token-info response. Every
 * value comes from subscription_info: the email comes from LogonID, the id from UID, and the rest
 * from its AuthorizationEntryListObject. The properties are get-only and are set only in the
 * constructor, so an instance cannot change once it is built.
 */
using System;
using VelvaVan.Standard.Models.Web.Responses;

namespace VelvaVan.Data.Models.Web.Requests
{
	public class CreateUserClaimsRequest
	{
		public string firstname { get; }
		public string lastname { get; }
		public string email { get; }
		public string eltezaId { get; }

		public string customerId { get; }
		public string customerName { get; }
		public string customerPostalCode { get; }
		public string customerStreet { get; }
		public string customerCity { get; }
		public string customerCountry { get; }
		public string eltezaRoles { get; }
		public string contactIds { get; }
		public string customerOriginId { get; }
		public string contactOriginId { get; }

		public CreateUserClaimsRequest(TokenInfoResponse tokenInfo)
		{
			// Only the entry object is checked here; a null tokenInfo or subscription_info fails
			// with a NullReferenceException at this same access instead.
			if (tokenInfo.subscription_info.AuthorizationEntryListObject == null)
			{
				throw new ArgumentNullException("tokenInfo.subscription_info.AuthorizationEntryListObject can not be null");
			}

			firstname = tokenInfo.subscription_info.AuthorizationEntryListObject.ContactFirstName;
			lastname = tokenInfo.subscription_info.AuthorizationEntryListObject.ContactLastName;
			email = tokenInfo.subscription_info.LogonID;
			eltezaId = tokenInfo.subscription_info.UID;

			// Customer fields are copied as they are, so null or empty source values pass through
			// unchanged.
			customerId = tokenInfo.subscription_info.AuthorizationEntryListObject.CustomerID;
			customerName = tokenInfo.subscription_info.AuthorizationEntryListObject.CustomerName;
			customerPostalCode = tokenInfo.subscription_info.AuthorizationEntryListObject.PostalCode;
			customerStreet = tokenInfo.subscription_info.AuthorizationEntryListObject.Street;
			customerCity = tokenInfo.subscription_info.AuthorizationEntryListObject.City;
			customerCountry = tokenInfo.subscription_info.AuthorizationEntryListObject.Country;
			eltezaRoles = tokenInfo.subscription_info.AuthorizationEntryListObject.Roles;
			contactIds = tokenInfo.subscription_info.AuthorizationEntryListObject.ContactIDs;
			customerOriginId = tokenInfo.subscription_info.AuthorizationEntryListObject.CustomerOriginID;
			contactOriginId = tokenInfo.subscription_info.AuthorizationEntryListObject.ContactOriginID;
		}
	}
}
