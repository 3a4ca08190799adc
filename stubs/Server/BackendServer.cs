// Stand-in for the app's backend (App.ApiUrl: the resources ApiService asks for) and analytics
// endpoint (App.AnalyticsUrl: POST analytics), on 127.0.0.1 only. Keeps subscriptions per token,
// log messages and the analytics events it receives, for reading back.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Encodings.Web;
using System.Text.Json;
using System.Threading.Tasks;

namespace Server
{
    public sealed class BackendServer : IDisposable
    {
        const int SubscriptionsPerToken = 5;
        static readonly JsonSerializerOptions Json = new JsonSerializerOptions { Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping };
        readonly HttpListener listener = new HttpListener();
        readonly Timetable timetable = Timetable.Load();
        readonly Answers answers;
        readonly List<string> events = new List<string>(), logs = new List<string>();
        readonly Dictionary<string, HashSet<string>> subscriptions = new Dictionary<string, HashSet<string>>();

        public string Url { get; }

        /// <summary>Each analytics event received, as the JSON text of one event object.</summary>
        public IReadOnlyList<string> Events
        {
            get { lock (events) return events.ToArray(); }
        }

        public IReadOnlyList<string> Logs
        {
            get { lock (logs) return logs.ToArray(); }
        }

        BackendServer(int port)
        {
            Url = "http://127.0.0.1:" + port + "/";
            answers = new Answers(timetable, Url);
            listener.Prefixes.Add(Url);
            listener.Start();
            Task.Run(Serve);
        }

        /// <summary>Serves on 127.0.0.1 and the port (0: a free one) until disposed.</summary>
        public static BackendServer Start(int port)
        {
            if (port == 0)
            {
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                port = ((IPEndPoint)probe.LocalEndpoint).Port;
                probe.Stop();
            }
            return new BackendServer(port);
        }

        public void Dispose()
        {
            listener.Close();
        }

        async Task Serve()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Handle(context));
            }
        }

        void Handle(HttpListenerContext context)
        {
            var request = context.Request;
            int status = 200;
            string type = "application/json", body;
            try
            {
                body = Answer(request.HttpMethod + " " + request.Url.AbsolutePath.Trim('/'), request, ref status, ref type);
            }
            catch (Exception e)
            {
                // A malformed date or departure is the client's fault; anything else is the server's.
                status = e is FormatException ? 400 : 500;
                body = Write(new { Alert = e.Message });
            }
            try
            {
                var bytes = Encoding.UTF8.GetBytes(body);
                context.Response.StatusCode = status;
                context.Response.ContentType = type + "; charset=utf-8";
                context.Response.ContentLength64 = bytes.Length;
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
            catch (Exception)
            {
                // The client went away.
            }
        }

        string Answer(string route, HttpListenerRequest request, ref int status, ref string type)
        {
            NameValueCollection q = request.QueryString;
            switch (route)
            {
                case "GET airlines":
                    return Write(timetable.Airlines.Select(a => new { Code = a.Key, Airline = a.Value }));
                case "GET locations":
                    return Write(timetable.Places.Select(p => p.AsLocation()));
                case "GET permitted":
                    var permits = timetable.Permits.TryGetValue(q["ac"] ?? "", out var list) ? list : new string[0];
                    return Write(permits.Select(p => new { Permit = p }));
                case "GET search":
                    return Write(answers.Search(q));
                case "GET nondirect":
                    return Write(answers.NonDirect(q));
                case "GET flight":
                    return Write(answers.FlightInfo(q));
                case "GET subscribe":
                    return Write(Subscribe(q));
                case "GET remain":
                    // The remaining count comes back as that many strings: 3 left gives
                    // ["1","2","3"], an empty token gives [], and a token never seen gives "1" to
                    // "5".
                    return Write(Enumerable.Range(1, Remain(q["token"])).Select(i => i.ToString()));
                case "GET log":
                    lock (logs)
                        logs.Add(q["message"] ?? "");
                    return "{}";
                case "POST analytics":
                    return Analytics(request, ref status);
                case "GET analytics":
                    return "[" + string.Join(",", Events) + "]";
                case "GET fares":
                    type = "text/html";
                    return Answers.FaresPage(q);
                default:
                    status = 404;
                    return Write(new { Alert = "No such resource: " + route });
            }
        }

        /// <summary>A body that is a JSON array of objects: keeps each object; anything else: 400, nothing kept.</summary>
        string Analytics(HttpListenerRequest request, ref int status)
        {
            string text = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            try
            {
                using (var doc = JsonDocument.Parse(text))
                {
                    var all = doc.RootElement.EnumerateArray().ToList();
                    if (all.Any(e => e.ValueKind != JsonValueKind.Object))
                        throw new InvalidOperationException("events must be objects");
                    lock (events)
                        events.AddRange(all.Select(e => e.GetRawText()));
                    return Write(new { code = 200, events_ingested = all.Count });
                }
            }
            catch (Exception e) when (e is JsonException || e is InvalidOperationException)
            {
                status = 400;
                return Write(new { code = 400, error = "Invalid JSON: " + e.Message });
            }
        }

        /// <summary>Subscribes the token to the flight (carrier and number, points, departure) while it has subscriptions left.</summary>
        object Subscribe(NameValueCollection q)
        {
            string token = q["token"], flight = q["flight"] + " " + q["origin"] + "-" + q["destination"] + " " + q["departure"];
            if (string.IsNullOrEmpty(token))
                return Subscription("Unknown token", 0, 0);
            var dep = Answers.Departure(q);
            lock (subscriptions)
            {
                if (!subscriptions.TryGetValue(token, out var taken))
                    subscriptions[token] = taken = new HashSet<string>();
                // A repeat of a taken flight is answered before the limit check, so with all 5
                // taken it still says Already subscribed, with Remain 0.
                if (taken.Contains(flight))
                    return Subscription("Already subscribed", 0, SubscriptionsPerToken - taken.Count);
                if (taken.Count >= SubscriptionsPerToken)
                    return Subscription("No subscriptions left", 0, 0);
                taken.Add(flight);
                // The first push goes out a day before departure, or in 5 minutes when that is past.
                return Subscription(null, Math.Max(5, (int)(dep.AddHours(-24) - DateTime.Now).TotalMinutes), SubscriptionsPerToken - taken.Count);
            }
        }

        /// <summary>The app's SubscribeWithRemainResult.</summary>
        static object Subscription(string alert, int beforePush, int remain)
        {
            return new { Alert = alert, Before_push = beforePush, Remain = remain };
        }

        int Remain(string token)
        {
            if (string.IsNullOrEmpty(token))
                return 0;
            lock (subscriptions)
                return SubscriptionsPerToken - (subscriptions.TryGetValue(token, out var taken) ? taken.Count : 0);
        }

        static string Write(object answer)
        {
            return JsonSerializer.Serialize(answer, Json);
        }
    }
}
