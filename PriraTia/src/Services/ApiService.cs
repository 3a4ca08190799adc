/*
 * Each public method names a resource and hands alternating name/value arguments to the private
 * Get, which builds the query and returns the raw body. Most methods then turn that body into a
 * model with Json.NET; LoadAirlines and LoadLocations return the raw string, and SaveLog drops it.
 * Searches send the day as yyyy-MM-dd, while GetFlightInfo sends the departure to the minute.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Threading.Tasks;
using Newtonsoft.Json;
using RestSharp;

namespace PriraTia.Services
{
    /// <summary>
    /// The backend client. Every call is a GET on App.ApiUrl with its arguments as query values;
    /// answers are JSON. A failed request throws ErrorServiceRequestException.
    /// </summary>
    public class ApiService
    {
        public async Task<List<PermittedAC>> GetPermittedAC(string ac)
        {
            return JsonConvert.DeserializeObject<List<PermittedAC>>(await Get("permitted", "ac", ac));
        }

        public Task<string> LoadAirlines()
        {
            return Get("airlines");
        }

        public Task<string> LoadLocations()
        {
            return Get("locations");
        }

        public async Task<ExtendedResult> ExtendedSearch(string originId, string destinationId, DateTime date, string permit, bool transfers,
            GetNonDirectType nonDirect, int pax, string currency, string lang, string country, string token, bool debug, string appVer, string source)
        {
            // Values go through Convert.ToString, so nonDirect is sent by name (Off or Auto) and
            // the booleans as True or False.
            return JsonConvert.DeserializeObject<ExtendedResult>(await Get("search", "originId", originId, "destinationId", destinationId,
                "date", date.ToString("yyyy-MM-dd"), "permit", permit, "transfers", transfers, "nonDirect", nonDirect, "pax", pax,
                "currency", currency, "lang", lang, "country", country, "token", token, "debug", debug, "appVer", appVer, "source", source));
        }

        public async Task<NonDirectResult> GetNonDirectFlights(string originId, string destinationId, string transfer, DateTime date, string permit,
            int pax, string currency, string lang, string token, string apiVer)
        {
            return JsonConvert.DeserializeObject<NonDirectResult>(await Get("nondirect", "originId", originId, "destinationId", destinationId,
                "transfer", transfer, "date", date.ToString("yyyy-MM-dd"), "permit", permit, "pax", pax, "currency", currency,
                "lang", lang, "token", token, "apiVer", apiVer));
        }

        public async Task<FlightInfo> GetFlightInfo(string origin, string destination, DateTime departure, int pax, string carrier, string flightNumber, string token)
        {
            return JsonConvert.DeserializeObject<FlightInfo>(await Get("flight", "origin", origin, "destination", destination,
                "departure", departure.ToString("yyyy-MM-dd HH:mm"), "pax", pax, "carrier", carrier, "number", flightNumber, "token", token));
        }

        public async Task<SubscribeWithRemainResult> Create(string token, string flight, string origin, string destination, int pax, string departure)
        {
            // The departure is sent exactly as the caller formatted it, with no date conversion
            // here.
            return JsonConvert.DeserializeObject<SubscribeWithRemainResult>(await Get("subscribe", "token", token, "flight", flight,
                "origin", origin, "destination", destination, "pax", pax, "departure", departure));
        }

        /// <summary>
        /// The subscriptions left to this token, one entry each.
        /// </summary>
        public async Task<List<string>> Remain(string token)
        {
            return JsonConvert.DeserializeObject<List<string>>(await Get("remain", "token", token));
        }

        public Task SaveLog(string message)
        {
            return Get("log", "message", message);
        }

        /// <summary>
        /// Sends the name/value pairs as query values and returns the body.
        /// </summary>
        async Task<string> Get(string resource, params object[] query)
        {
            var request = new RestRequest(resource, Method.GET);
            // Arguments must come in name/value pairs with each name a string; an odd count throws
            // IndexOutOfRangeException at the last name. Values use the invariant culture, so a
            // double is sent with a dot, and a null value becomes an empty string.
            for (int i = 0; i < query.Length; i += 2)
                request.AddQueryParameter((string)query[i], Convert.ToString(query[i + 1], CultureInfo.InvariantCulture) ?? "");
            // A new client is made for each call from App.ApiUrl as it reads at that moment, so a
            // changed ApiUrl applies from the next request on.
            IRestResponse response = await new RestClient(App.ApiUrl).ExecuteAsync(request);
            // IsSuccessful is false both on a transport error, which sets ErrorMessage, and on a
            // non-2xx status, which then names the failure, e.g. "search: NotFound" for a 404.
            if (!response.IsSuccessful)
                throw new ErrorServiceRequestException(resource + ": " + (response.ErrorMessage ?? response.StatusCode.ToString()));
            return response.Content;
        }
    }
}
