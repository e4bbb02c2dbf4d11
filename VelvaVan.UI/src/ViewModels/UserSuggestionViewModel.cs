/*
 * Holds the contact fields of one user suggestion. It displays as its email address. Two
 * suggestions are equal only when all eight string fields match under ordinal, case-sensitive
 * comparison.
 */
using System;

namespace VelvaVan.UI.ViewModels
{
    public class UserSuggestionViewModel : BaseApplicationViewModel, IEquatable<UserSuggestionViewModel>
    {
        public string Email { get; set; }
        public string CountryOfResidence { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string DisplayName { get; set; }
        public string CompanyName { get; set; }
        public string PhoneNumber { get; set; }
        public string AddressCountry { get; set; }

        public override string ToString()
        {
            return Email;
        }

        public bool Equals(UserSuggestionViewModel other)
        {
            // String == treats two nulls as equal, so suggestions that both lack a field still
            // match on it.
            return Email == other.Email && CountryOfResidence == other.CountryOfResidence &&
                   FirstName == other.FirstName && LastName == other.LastName && DisplayName == other.DisplayName &&
                   CompanyName == other.CompanyName && PhoneNumber == other.PhoneNumber &&
                   AddressCountry == other.AddressCountry;
        }
    }
}
