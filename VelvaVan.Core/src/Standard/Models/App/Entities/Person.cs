/*
 * Stores a contact as a user-owned entity with the same JSON shape as ContactPerson. Besides an
 * empty constructor, a second constructor copies all eight fields from a ContactPerson, and
 * Project reads Email, Name, Phone and CountryPhoneCode through its Person setter.
 */
using VelvaVan.Standard.Models.App.Entities.Bases;
using Newtonsoft.Json;

namespace VelvaVan.Standard.Models.App.Entities
{
    public class Person : BaseUserEntity
    {
        [JsonProperty("name")]
        public string Name { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        [JsonProperty("countryPhoneCode")]
        public string CountryPhoneCode { get; set; }

        [JsonProperty("phone")]
        public string Phone { get; set; }

        [JsonProperty("position")]
        public string Position { get; set; }

        [JsonProperty("company")]
        public string Company { get; set; }

        [JsonProperty("lastName")]
        public string LastName { get; set; }

        [JsonProperty("firstName")]
        public string FirstName { get; set; }

        public Person()
        {}

        /// <summary>
        /// Copies values once, so later changes to the source are not reflected here; contactPerson
        /// must not be null because every field is read from it.
        /// </summary>
        public Person(ContactPerson contactPerson)
        {
            Name = contactPerson.Name;
            Email = contactPerson.Email;
            CountryPhoneCode = contactPerson.CountryPhoneCode;
            Phone = contactPerson.Phone;
            Position = contactPerson.Position;
            Company = contactPerson.Company;
            LastName = contactPerson.LastName;
            FirstName = contactPerson.FirstName;
        }
    }
}
