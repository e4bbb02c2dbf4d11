/*
 * Holds the app-wide fixed values: size limits, lookup tables, URL maps keyed by country and
 * language, regex patterns and credentials, grouped into nested static classes by topic. The
 * members come in three kinds with different lifetimes. Const values are copied into each caller
 * at compile time. Static readonly dictionaries are built once and shared by every caller. The
 * methods build a new dictionary, or re-run their iterator, on each call. The only mutable state
 * is Credentials.csAppCenterKey and the contents of the shared readonly collections.
 */
using System;
using System.Collections.Generic;
using VelvaVan.Standard.Models.App.Enums;

namespace VelvaVan.Core.Constants
{
    public static class CommonConstants
    {
        public const string csResourcesNameSpace = "VelvaVan.UI";
        public const string ImagesFolder = "Resources.Images";
        public const string csEltezaDomainEmails = "vendor.example";

        /// <summary>
        /// These two widths are kept side by side: 710.0 is the smallest width named as supported
        /// by the login web form, and 414.0 is the width named as applied when only that minimum is
        /// available.
        /// </summary>
        public const double csMinimumSupportedWidthByLoginWebForm = 710.0;
        public const double csAppliedWidthByLoginWebFormForMiniumSupportedWidth = 414.0;


        /// <summary>
        /// This is an iterator, so the body runs again on each enumeration and nothing is cached.
        /// It currently yields one name.
        /// </summary>
        public static IEnumerable<string> ProductsWithWrongNames()
        {
            yield return "CP 644";
        }

        /// <summary>
        /// The IDs are yielded as strings, so a caller must compare them against string IDs; an int
        /// 259 will not match "259".
        /// </summary>
        public static IEnumerable<string> WoodFloorOptiondIDs()
        {
            yield return "259";
            yield return "260";
            yield return "261"; 
            yield return "262";
        }

        public const string EJ = "ej";
        public const string SubmitFormCommand = "SubmitForm";
        public const string BackFormCommand = "Back";
        public const string Questions = "questions";
        public const string Revision = "revision";
        public const string PenetrationType = "Penetration Type";
        public const string ApplicationType = "Application Type";
        /// <summary>
        /// 10485760 bytes is 10 × 1024 × 1024, so the limit is binary megabytes rather than
        /// 10,000,000 bytes.
        /// </summary>
        public const int MaxDocumentSize = 10485760; // 10 Mb
        /// <summary>
        /// 52428800 is exactly 5 × MaxDocumentSize and still fits well inside int.MaxValue.
        /// </summary>
        public const int MaxTotalsDocumentsSize = 52428800; // 5 x 10 Mb
        /// <summary>
        /// The leading space means that "Name" + csRequiredSuffix yields "Name *".
        /// </summary>
        public const string csRequiredSuffix = " *";
        public const int DocumentListItemHeight = 36;
        public const string ApplicationDocumentId = "carina";


        /// <summary>
        /// Each call returns a new dictionary, so a caller may modify its copy without affecting
        /// others. Apart from "Local", the keys are region/city zone IDs and the values are display
        /// text. Enumeration order is not guaranteed by the Dictionary contract.
        /// </summary>
        public static IDictionary<string, string> TimeZones()
        {
            return new Dictionary<string, string>
            {
                {"Local", "Local"},
                {"Europe/London", "Europe - London"},
                {"Europe/Berlin", "Europe - Berlin"},
                {"Europe/Helsinki", "Europe - Helsinki"},
                {"Europe/Moscow", "Europe - Moscow"},
                {"US/Pacific", "US - Pacific Time"},
                {"US/Mountain", "US - Mountain Time"},
                {"US/Central", "US - Central Time"},
                {"US/Eastern", "US - Eastern Time"},
                {"US/Hawaii", "Hawaii Standard Time"},
                {"US/Alaska", "Alaska Standard Time"},
                {"Canada/Atlantic", "AST/ADT - Atlantic Time"},
                {"Canada/Newfoundland", "NST/NDT - Newfoundland Time"},
            };
        }

        /// <summary>
        /// Each key is one comma-separated string naming a whole unit system, not a single unit, so
        /// a lookup must use the full text, such as "ft, lb, lbf".
        /// </summary>
        public static IDictionary<string, string> Units()
        {
            return new Dictionary<string, string>
            {
                {"m, kg, n", "Meters, Kg, Newtons"},
                {"ft, lb, lbf", "Foot, Pound, Pound-force"},
            };
        }

        /// <summary>
        /// Every key equals its value, so the map serves as a list of supported currency codes.
        /// </summary>
        public static IDictionary<string, string> Currencies()
        {
            return new Dictionary<string, string>
            {
                {"CHF", "CHF"},
                {"EUR", "EUR"},
                {"PLN", "PLN"},
                {"USD", "USD"},
                {"CAD", "CAD"},
                {"CNY", "CNY"},
                {"AED", "AED"},
            };
        }

        /// <summary>
        /// Only QA and STAGE are mapped. Indexing with any other enEnvironmentType value throws
        /// KeyNotFoundException, so use TryGetValue for other values.
        /// </summary>
        public static IDictionary<enEnvironmentType, string> Environments()
        {
            return new Dictionary<enEnvironmentType, string>
            {
                {enEnvironmentType.QA, "QA"},
                {enEnvironmentType.STAGE, "Stage"},
            };
        }

        /// <summary>
        /// Built once and shared. Readonly fixes only the reference, so adding to or removing from
        /// a list here changes it for the whole app. Extensions are lowercase and have no dot. The
        /// default string comparer is case-sensitive, so "PDF" or ".pdf" finds no match unless the
        /// caller normalizes it first. Each extension appears in exactly one list, so scanning the
        /// values resolves an extension to a single type.
        /// </summary>
        public static readonly Dictionary<enDocumentType, List<string>> DocTypes = new Dictionary<enDocumentType, List<string>>
        {
            {enDocumentType.Pdf, new List<string> {"pdf"}},
            {enDocumentType.Picture, new List<string> {"jpg", "jpeg", "gif", "png", "dgn", "nwd", "rvt", "skp", "nwf", "dxf", "tiff", "bitmap", "bmp", "tif"}},
            {enDocumentType.Word, new List<string> {"docx", "docs"}},
            {enDocumentType.Excel, new List<string> {"xlsx"}},
            {enDocumentType.Bcf, new List<string> {"bcf"}},
            {enDocumentType.Dwg, new List<string> {"dwg"}},
            {enDocumentType.Hpjx, new List<string> {"hpjx"}},
            {enDocumentType.Html, new List<string> {"html"}},
            {enDocumentType.Msg, new List<string> {"msg"}},
            {enDocumentType.Nwc, new List<string> {"nwc"}},
            {enDocumentType.PowerPoint, new List<string> {"pptx"}},
            {enDocumentType.Video, new List<string> {"avi", "mp4"}},
            {enDocumentType.Other, new List<string> {"rst"}},
        };

        /// <summary>
        /// These are static readonly rather than const because Environment.NewLine is a runtime
        /// value, and a const initializer cannot use it.
        /// </summary>
        public static class Messages
        {
            public static readonly string csEmailSupportSubject = "Logs from VelvaVan App";
            public static readonly string csEmailSupportBody = "It is auto-generated email with attached log file from VelvaVan app." + Environment.NewLine +
                                                               "It will help us to improve application and resolve issues.";
        }

        public static class Credentials
        {
            /// <summary>
            /// Each value is a semicolon-separated list of platform=value pairs, one pair for
            /// android and one for ios.
            /// </summary>
            public const string csAppCenterDEV = "android=<APPCENTER_ANDROID_DEV_SECRET>;" +
                                                               "ios=<APPCENTER_IOS_DEV_SECRET>";
            public const string csAppCenterPROD = "android=<APPCENTER_ANDROID_PROD_SECRET>;" +
                                                                "ios=<APPCENTER_IOS_PROD_SECRET>";

            /// <summary>
            /// This is the only settable member in Credentials. It stays null until code assigns
            /// it, so reading it earlier yields null.
            /// </summary>
            public static string csAppCenterKey { get; set; }

            public const string csBrowserlessIOAPIKeyWelneraA = "<BROWSERLESS_API_KEY>";

            public const string csEmailSupport = "app.support@devteam.example";
            public const string csEmailSales = "sales.service@vendor.example";
        }
        public static class API
        {
            public const string csHcpClient = "hcpClient";
            public const string ejHcpClient = "ej";
            public const string csEULATemplateFile = "EULA";
            public const string csArabianCountriesTemplate = "META";

 
            /// <summary>
            /// The timeout is given in seconds, so it needs converting, for example with
            /// TimeSpan.FromSeconds, before use as a timeout value.
            /// </summary>
            public const int csHttpClientTimeOutInSeconds = 30;
            public const int csLimit = 100;
            /// <summary>
            /// The limit (19) and the portion size (20) are separate constants that differ by one,
            /// so changing one does not change the other.
            /// </summary>
            public const int csProfServicesLimit = 19;
            public const int csProfServicesPortionSize = 20;
            public const int csDirectSearchSuggestionsPortion = 1000;

            /// <summary>
            /// The 62 characters are 26 upper-case letters, 26 lower-case letters and 10 digits.
            /// All of them are within the unreserved set that RFC 7636 allows in a PKCE code
            /// verifier, so values drawn from this set need no URL escaping.
            /// </summary>
            public const string csCodeVerifierOriginalString = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";

            /// <summary>
            /// GlobalSettings is read each time the property is enumerated, not when the class
            /// loads. Later changes to RedirectURI or RedirectCallbackParameter are therefore
            /// visible to the next enumeration.
            /// </summary>
            public static IEnumerable<string> csAuthorizationCodeRedirectParameters
            {
                get
                {
                    yield return VelvaVan.Core.Settings.GlobalSettings.RedirectURI;
                    yield return VelvaVan.Core.Settings.GlobalSettings.RedirectCallbackParameter;
                }
            }


            /// <summary>
            /// An iterator that currently yields a single host name.
            /// </summary>
            public static IEnumerable<string> IgnoredHostsForSSLPinning()
            {
                yield return "b2b-image.vendor.example";
            }

            //key     - CountryCode
            //value[] - List of available languages
            public static readonly IDictionary<string, IList<string>> csLANGUAGE_AVAILABLE = new Dictionary<string, IList<string>>
                {
                    { "US", new List<string> {"en"} },
                    { "IN", new List<string> {"en"} },
                    { "CA", new List<string> {"en", "fr"} },
                    { "DE", new List<string> {"de"} },
                };

            /// <summary>
            /// Keys have the form country_language, plus a "default" entry. Combinations such as
            /// US_en or DE_de, which csLANGUAGE_AVAILABLE allows, have no key here, so only the
            /// "default" entry exists for them.
            /// </summary>
            public static readonly IDictionary<string, string> csTERMS_AND_CONDITIONS_URLS = new Dictionary<string, string>
                {
                    {"CA_fr", "https://www.vendor-canada.example/content/site/W1/CA/fr/entreprise/information-legale/conditions-generales-ventes/terms-and-conditions-of-sales.html"},
                    {"CA_en", "https://www.vendor-canada.example/content/site/W1/CA/en/company/legal-and-footer-information/terms-conditions/terms-and-conditions-of-sales.html"},
                    {"IN_en", "https://www.vendor-group.example/content/site/CP/XX/en/Locations.html#nav/close"},
                    {"default", "https://www.vendor.example/content/site/W1/US/en/company/legal-and-footer-information/terms-conditions/terms-and-conditions-of-sales.html"}
                };

            /// <summary>
            /// Same country_language key scheme as the terms map, with entries for CA_fr, CA_en and
            /// "default".
            /// </summary>
            public static readonly IDictionary<string, string> csENDO_SHIELD_URLS = new Dictionary<string, string>
                {
                    {"CA_fr", "https://www.vendor-canada.example/fr/c/CLS_FIRESTOP_PROTECTION_7131/CLS_ENDOTHERMIC_PROTECTION/r14185767"},
                    {"CA_en", "https://www.vendor-canada.example/c/CLS_FIRESTOP_PROTECTION_7131/CLS_ENDOTHERMIC_PROTECTION/r14185767"},
                    {"default", "https://www.vendor.example/c/CLS_FIRESTOP_PROTECTION_7131/CLS_ENDOTHERMIC_PROTECTION/r14185767"},
                };

            /// <summary>
            /// Both entries currently hold the same URL, so CA_en and "default" give the same
            /// result.
            /// </summary>
            public static readonly IDictionary<string, string> csENDO_SHIELD_INSTALLATION_URLS = new Dictionary<string, string>
                {
                    {"CA_en", "https://www.vendor.example/medias/sys_master/documents/h4c/h94/9781700689950/Technical-information-ASSET-DOC-LOC-17243531.pdf"},
                    {"default", "https://www.vendor.example/medias/sys_master/documents/h4c/h94/9781700689950/Technical-information-ASSET-DOC-LOC-17243531.pdf"},
                };

            /// <summary>
            /// Each value is a two-element list whose meaning depends on position, so code reading
            /// it by index must keep the order. For IN_en and "default", both elements are
            /// identical.
            /// </summary>
            public static readonly IDictionary<string, IList<string>> csPRIVACY_URLS = new Dictionary<string, IList<string>>
                {
                    {"CA_en", new List<string>{ "https://www.vendor-canada.example/content/site/W1/CA/en/company/legal-and-footer-information/data-subject-right-request.html", "https://www.vendor-canada.example/content/site/W1/CA/en/company/legal-and-footer-information/privacy-policy.html" }},
                    {"CA_fr", new List<string>{ "https://www.vendor-canada.example/content/site/W1/CA/fr/entreprise/information-legale/data-subject-right-request.html", "https://www.vendor-canada.example/content/site/W1/CA/fr/company/legal-and-footer-information/privacy-policy.html" }},
                    {"DE_de", new List<string>{ "https://www.vendor-germany.example/dsr", "https://www.vendor-germany.example/content/site/E3/DE/de/company/corporate-information/datenschutzerklaerung.html" }},
                    {"US_en", new List<string>{ "https://www.vendor.example/content/site/W1/US/en/company/legal-and-footer-information/data-subject-right-request.html", "https://www.vendor.example/content/site/W1/US/en/company/legal-and-footer-information/privacy-policy.html" }},
                    {"IN_en", new List<string>{ "https://www.vendor-group.example/content/site/CP/XX/en/Locations.html#nav/close", "https://www.vendor-group.example/content/site/CP/XX/en/Locations.html#nav/close" }},
                    { "default", new List<string>{ "https://www.vendor-group.example/content/site/CP/XX/en/Locations.html#nav/close", "https://www.vendor-group.example/content/site/CP/XX/en/Locations.html#nav/close" }}
                };

            //key     - CountryCode
            //value[] - List of available languages
            public static readonly IDictionary<string, IList<string>> csEULA_AVAILABLE = new Dictionary<string, IList<string>>
                {
                    { "US", new List<string> {"en"} },
                    { "CA", new List<string> {"en", "fr"} },
                    { "DE", new List<string> {"de"} },
                    { "IN", new List<string> {"en"} },
                    { "CN", new List<string> {"en"} },
                    { "META", new List<string> {"en"} }
                };

            /// <summary>
            /// Lists 15 country codes. The csEULA_AVAILABLE key "META" and
            /// csArabianCountriesTemplate hold the same string, so a country in this list can be
            /// looked up under that shared key.
            /// </summary>
            public static readonly IList<string> csMETA_EULA = new List<string>
            {
                "SA", "ZA", "TR", "AE", "QA", "KW", "OM", "BH", "GH", "KE", "NG", "TZ", "MT", "PK", "ZW"
            };

        }

        /// <summary>
        /// Const bools are inlined into every caller at compile time, so changing one means
        /// rebuilding the code that references it.
        /// </summary>
        public static class DEBUG
        {
            public const bool csIsDebugHttpClient = false;
            public const bool csShowMessageBoxWhenExceptionHandled = false;
            public const string csAdminLogin = "admin.user@vendor.example";
            public const string csUnitTests = "unit.tests@testmail.example";

            public const string csAdminPassword = "<ADMIN_PASSWORD>";
            public const string csPasswordUnitTests = "<UNIT_TESTS_PASSWORD>";
        }

        public static class PropertyChangedProperties
        {
            public const string csInputValue = "InputValue";
            public const string csIsValid = "IsValid";
        }

        public static class RegexRules
        {
            public const string csEmailRegexRule = @"^\w+([-+.']\w+)*@\w+([-.]\w+)*\.\w+([-.]\w+)*$";
            public const string csProjectNameRegexRule = @"^[\w-!,.\u2018\u2019\u201A\u201b\u2032'&\s]+$";
            /// <summary>
            /// Both parts use "*", so the empty string matches; a required-value check has to be
            /// done separately. Plus signs may appear only at the start, as in the example.
            /// </summary>
            public const string csPhoneNumberRegexRule = @"^[+]*[-(),\s\./0-9]*$"; // "+123(31)-123-231"
        }
        public static class Settings
        {
            public const string csDataBaseFileName = "localDB.db";
            public const string csAPPPackage = "com.elteza.mobile.velvavan";
        }
    }
}
