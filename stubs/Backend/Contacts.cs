// Stand-in for the app's web backend: the gateway's user lookups (a user's subscriptions by e-mail, the
// contact directory (CCMS) and the sign-in's user directory (IDM) by e-mail and market, users by a part of
// their e-mail), over the people of data/directory.json and the stand-in user, in the shapes of the app's
// own response classes.
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using VelvaVan.Core.Models.Web.Responses;
using VelvaVan.Standard.Models.Web.Responses.User;

namespace Backend
{
    public static class Contacts
    {
        #region Methods

        public static void Map(WebApplication app)
        {
            var gateway = app.MapGroup(Users.csGateway).AddEndpointFilter(Server.RequireToken);
            gateway.MapGet("/users/{email}/subscriptions", Subscriptions);
            gateway.MapGet("/users/search", SearchUsers);
            gateway.MapGet("/elteza-cloud/user-ccms-lookup", CcmsLookup);
            gateway.MapGet("/elteza-cloud/user-idm-lookup", IdmLookup);
        }

        /// <summary>
        /// A registered user's account as the app's SubscriptionInfoResponse; 404 for anyone else.
        /// </summary>
        private static IResult Subscriptions(string email)
        {
            var person = People().FirstOrDefault(x => x.Registered && IsEmail(x, email));
            if (person == null)
                return Results.NotFound();

            return Server.Json(new SubscriptionInfoResponse
            {
                ClientId = Server.State.Config.ClientId,
                LogonId = person.Email,
                UId = person.Uid,
                Subscribtions = new[] { person.Account },
            });
        }

        /// <summary>
        /// The registered users of the market (moFilter) whose e-mail contains the pattern, at most
        /// limit of them.
        /// </summary>
        private static IResult SearchUsers(HttpRequest request)
        {
            string pattern = request.Query["emailPattern"];
            var limit = int.TryParse(request.Query["limit"], out var value) ? value : int.MaxValue;

            return Server.Json(People().Where(x => x.Registered && IsMarket(x, request.Query["moFilter"]) &&
                                                   !string.IsNullOrEmpty(pattern) && x.Email.Contains(pattern, StringComparison.OrdinalIgnoreCase))
                                       .Take(limit)
                                       .Select(x => new UserSuggestionResponse
                                       {
                                           userId = x.UserId.ToString(),
                                           id = x.UserId.ToString(),
                                           eltezaId = x.Uid,
                                           email = x.Email,
                                           countryOfResidence = x.Account.Country,
                                           firstName = x.Account.ContactFirstName,
                                           lastName = x.Account.ContactLastName,
                                           customerId = x.Account.CustomerID,
                                           customerName = x.Account.CustomerName,
                                           contactIds = x.Account.ContactIDs,
                                           contactFirstName = x.Account.ContactFirstName,
                                           contactLastName = x.Account.ContactLastName,
                                           customerCity = x.Account.City,
                                           customerStreet = x.Account.Street,
                                           customerPostalCode = x.Account.PostalCode,
                                           customerCountry = x.Account.Country,
                                           customerOriginId = x.Account.CustomerOriginID,
                                           contactOriginId = x.Account.ContactOriginID,
                                       })
                                       .ToList());
        }

        /// <summary>
        /// The contact of that e-mail in that market with the account they work for; 404 for none.
        /// </summary>
        private static IResult CcmsLookup(string email, string country)
        {
            var people = People().Where(x => IsEmail(x, email) && IsMarket(x, country)).ToArray();
            if (!people.Any())
                return Results.NotFound();

            return Server.Json(new CCMSModel
            {
                Data = people.Select(x => new CcmsContactWithWorksForAccounts
                {
                    ContactShortId = x.Account.ContactIDs,
                    ContactId = x.Account.ContactOriginID,
                    FirstName = x.Account.ContactFirstName,
                    LastName = x.Account.ContactLastName,
                    Title = x.Title,
                    CommunicationLanguage = x.Language,
                    WorksForAccounts = new CcmsWorksForAccountResourceCollection
                    {
                        Data = new[]
                        {
                            new CcmsWorksForAccount
                            {
                                CommunicationEmailAddress = x.Email,
                                CommunicationPhoneNumber = x.Phone,
                                Function = x.Title,
                                Account = new CcmsAccountResource
                                {
                                    Data = new CcmsAccount
                                    {
                                        AccountId = x.Account.CustomerID,
                                        AccountType = "customer",
                                        Name1 = x.Account.CustomerName,
                                        AddressStreet1 = x.Account.Street,
                                        AddressPostalCode = x.Account.PostalCode,
                                        AddressCity = x.Account.City,
                                        AddressCountry = x.Account.Country,
                                        CommunicationPhoneNumber = x.Phone,
                                    },
                                },
                            },
                        },
                    },
                }).ToArray(),
            });
        }

        /// <summary>
        /// The registered user of that e-mail in that market; 404 for none.
        /// </summary>
        private static IResult IdmLookup(string email, string country)
        {
            var users = People().Where(x => x.Registered && IsEmail(x, email) && IsMarket(x, country))
                                .Select(x => new IdmUser { LogonId = x.Email, CountryOfResidence = x.Account.Country, Uid = x.Uid })
                                .ToArray();
            if (!users.Any())
                return Results.NotFound();

            return Server.Json(new IDMModel { Page = 0, PageSize = users.Length, TotalElements = users.Length, TotalPages = 1, Users = users });
        }

        /// <summary>
        /// The directory's people and, registered, the stand-in user.
        /// </summary>
        private static IEnumerable<DirectoryPerson> People()
        {
            var user = Server.State.User;

            return Server.State.Workspace.People.Append(new DirectoryPerson
            {
                Email = user.Information.email,
                UserId = user.Id,
                Uid = user.Information.eltezaId,
                MarketOrigin = user.MarketOrigin,
                Registered = true,
                Language = "en",
                Account = user.Subscription.AuthorizationEntryListObject,
            });
        }

        private static bool IsEmail(DirectoryPerson person, string email)
        {
            return string.Equals(person.Email, email?.Trim(), StringComparison.OrdinalIgnoreCase);
        }

        private static bool IsMarket(DirectoryPerson person, string market)
        {
            return string.Equals(person.MarketOrigin, market, StringComparison.OrdinalIgnoreCase);
        }

        #endregion
    }
}
