/*
 * Flattens a UserSubscribtion into seven user fields. Six come from its
 * AuthorizationEntryListObject: customer name, contact first and last name, street, postal code
 * and city. Country of residence comes from the subscription itself. The properties are init-only,
 * so their values are fixed once construction ends.
 */
using VelvaVan.Standard.Models.App.Entities;

namespace VelvaVan.Core.Models.Web.Requests
{
    public class SyncUserDto
    {
        public SyncUserDto(UserSubscribtion userSubscribtion)
        {
            // A null subscription throws here. A null entry list object makes the next read throw.
            AuthorizationEntryList authEntryList = userSubscribtion.AuthorizationEntryListObject;
            customerName = authEntryList.CustomerName;
            contactFirstName = authEntryList.ContactFirstName;
            contactLastName = authEntryList.ContactLastName;
            street = authEntryList.Street;
            postalCode = authEntryList.PostalCode;
            city = authEntryList.City;
            countryOfResidence = userSubscribtion.CountryOfResidence;
        }

        public string customerName { get; init; }
        public string contactFirstName { get; init; }
        public string contactLastName { get; init; }
        public string street { get; init; }
        public string postalCode { get; init; }
        public string city { get; init; }
        public string countryOfResidence { get; init; }
    }
}
