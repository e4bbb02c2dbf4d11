/*
 * Describes a country phone code as four strings, each with a public getter and setter.
 */
namespace VelvaVan.Core.Models.Contracts
{
    public interface ICountryPhoneCode
    {
        string country { get; set; }

        string displayCountryCode { get; set; }

        string countryCode { get; set; }

        string isoCodes { get; set; }

    }
}
