/*
 * Holds registration web addresses by region, with three country-specific pages and one fallback
 * for other regions, all as compile-time string constants.
 */
namespace VelvaVan.Core.Constants
{
    public static class EltezaRegistrationAddresses
    {
        public const string csUsEltezaRegistration = "https://www.registration-us.example";
        public const string csCanadaEltezaRegistration = "https://www.registration-ca.example";
        public const string csGermanyEltezaRegistration = "https://www.registration-de.example";
        public const string csOtherEltezaRegistration = "https://www.registration-group.example/content/CP/XX/en.html";
    }
}
