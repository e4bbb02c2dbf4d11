/*
 * Plain data holder implementing ICountryPhoneCode, with a country, a display code, a code and ISO
 * codes as lowercase string properties.
 */
using VelvaVan.Core.Models.Contracts;
using VelvaVan.Standard.Models;
using VelvaVan.Standard.Models.Contracts;
using Pelvilix.Models.Contracts;

namespace VelvaVan.Core.Models.App.EntitiesEF
{
    public  class CountryPhoneCode:ICountryPhoneCode
    {
        public string country { get; set; }
        public string displayCountryCode { get; set; }
        public string countryCode { get; set; }
        public string isoCodes { get; set; }
    }
}
