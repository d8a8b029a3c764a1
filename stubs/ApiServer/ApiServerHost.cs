// Stands in for the app's backend HTTP API (the server the repositories call): a minimal API that keeps
// everything in memory, seeded from seed.json; JSON as the client writes it (PascalCase, enums as numbers).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Routing;
using Microsoft.AspNetCore.Hosting;
using Microsoft.Extensions.Logging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace calrirel.ApiServer
{
    public static class ApiServerHost
    {
        /// <summary>Starts the server on the given URL (e.g. http://127.0.0.1:5080) and returns once it listens;
        /// settings (e.g. LatestVersionNumber) replace the seed's Settings of those names.</summary>
        public static WebApplication Start(string url, IDictionary<string, string> settings = null)
        {
            var builder = WebApplication.CreateSlimBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls(url);
            var app = builder.Build();
            var seed = LoadSeed();
            if (!(seed["Settings"] is JObject))
                seed["Settings"] = new JObject();
            foreach (var setting in settings ?? new Dictionary<string, string>())
                seed["Settings"][setting.Key] = setting.Value;
            new ApiStore(seed).Map(app);
            app.StartAsync().GetAwaiter().GetResult();
            return app;
        }

        static JObject LoadSeed()
        {
            var path = new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory(), Path.Combine(Directory.GetCurrentDirectory(), "stubs", "ApiServer") }
                .Select(d => Path.Combine(d, "seed.json")).FirstOrDefault(File.Exists);
            return path == null ? new JObject() : JObject.Parse(File.ReadAllText(path));
        }
    }

    class ApiStore
    {
        static readonly string[] StateNames = { "Creating", "New", "AcceptedBySeller", "EditedBySeller", "RejectedBySeller", "ExpiredBySeller",
            "AcceptedByBuyer", "EditedByBuyer", "RejectedByBuyer", "ExpiredByBuyer", "Received", "RejectedBySellerAndClosed", "ExpiredBySellerAndClosed" };

        readonly object _lock = new object();
        readonly List<JObject> _sellers, _products, _reportElements, _supportMessages = new List<JObject>();
        readonly Dictionary<Guid, JObject> _buyers = new Dictionary<Guid, JObject>();
        readonly List<JObject> _invoices = new List<JObject>();
        readonly Dictionary<Guid, string> _hashes = new Dictionary<Guid, string>();
        readonly Dictionary<string, string> _codes = new Dictionary<string, string>();
        readonly Dictionary<Guid, string> _pushTokens = new Dictionary<Guid, string>();
        readonly JObject _settings;
        long _lastReferenceId = 100000;

        public ApiStore(JObject seed)
        {
            _sellers = List(seed["Sellers"]);
            _products = List(seed["Products"]);
            _reportElements = List(seed["ReportElements"]);
            _settings = seed["Settings"] as JObject ?? new JObject();
            foreach (var buyer in List(seed["Buyers"]))
                _buyers[(Guid)buyer["BuyerId"]] = buyer;
            // Seed times are moved so that the seed's "SeedTime" is now: the orders keep their ages.
            var shift = seed["SeedTime"] == null ? TimeSpan.Zero : DateTime.UtcNow - (DateTime)seed["SeedTime"];
            foreach (var invoice in List(seed["Invoices"]))
            {
                Shift(invoice, shift);
                if (invoice["InvoiceDescription"]?.Type == JTokenType.String)
                {
                    var comments = JArray.Parse((string)invoice["InvoiceDescription"]);
                    Shift(comments, shift);
                    invoice["InvoiceDescription"] = comments.ToString(Formatting.None);
                }
                if (long.TryParse((string)invoice["InvoiceReferenceId"], out var reference))
                    _lastReferenceId = Math.Max(_lastReferenceId, reference);
                Store(invoice, false);
            }
        }

        static List<JObject> List(JToken token) => (token as JArray)?.OfType<JObject>().ToList() ?? new List<JObject>();

        static void Shift(JToken token, TimeSpan shift)
        {
            foreach (var value in token.SelectTokens("$..*").OfType<JValue>().Where(v => v.Type == JTokenType.Date).ToList())
                value.Value = ((DateTime)value.Value).Add(shift);
        }

        static IResult Json(JToken token) => Results.Text(token.ToString(Formatting.None), "application/json; charset=utf-8");

        static async Task<JObject> Body(HttpRequest request)
        {
            using (var reader = new StreamReader(request.Body, Encoding.UTF8))
                return JObject.Parse(await reader.ReadToEndAsync());
        }

        /// <summary>Keeps the invoice as sent (its Products too) and gives it a new hash.</summary>
        void Store(JObject invoice, bool stampUpdate)
        {
            invoice.Remove("ServerHash");
            if (stampUpdate || invoice["InvoiceLastUpdateDateTime"] == null)
                invoice["InvoiceLastUpdateDateTime"] = DateTime.UtcNow;
            if (!(invoice["Products"] is JArray))
                invoice["Products"] = new JArray();
            var id = (Guid)invoice["InvoiceId"];
            _invoices.RemoveAll(i => (Guid)i["InvoiceId"] == id);
            _invoices.Add(invoice);
            using (var sha = SHA256.Create())
                _hashes[id] = Convert.ToHexString(sha.ComputeHash(Encoding.UTF8.GetBytes(invoice.ToString(Formatting.None)))).Substring(0, 16);
        }

        JObject Invoice(Guid id) => _invoices.FirstOrDefault(i => (Guid)i["InvoiceId"] == id);

        /// <summary>The stored invoice with its stored Seller and Buyer embedded and its current hash.</summary>
        JObject Answer(JObject stored, bool withProducts)
        {
            var invoice = (JObject)stored.DeepClone();
            var seller = _sellers.FirstOrDefault(s => (Guid)s["SellerId"] == (Guid?)invoice["SellerId"]);
            if (seller != null)
                invoice["Seller"] = seller.DeepClone();
            if (_buyers.TryGetValue((Guid?)invoice["BuyerId"] ?? Guid.Empty, out var buyer))
                invoice["Buyer"] = buyer.DeepClone();
            if (!withProducts)
                invoice["Products"] = new JArray();
            invoice["ServerHash"] = _hashes[(Guid)invoice["InvoiceId"]];
            return invoice;
        }

        IEnumerable<JObject> InvoicesNewestFirst => _invoices.OrderByDescending(i => (DateTime?)i["InvoiceDateTime"] ?? DateTime.MinValue);

        public void Map(WebApplication app)
        {
            var invoices = app.MapGroup("/invoices");
            invoices.MapGet("/allinvoices/{ticks}", () => { lock (_lock) return Json(new JArray(InvoicesNewestFirst.Select(i => Answer(i, false)))); });
            invoices.MapGet("/hashes/{ticks}", () => { lock (_lock) return Json(JObject.FromObject(_hashes)); });
            invoices.MapGet("/{id:guid}", (Guid id) =>
            {
                lock (_lock) { var i = Invoice(id); return i == null ? Results.NotFound() : Json(Answer(i, true)); }
            });
            invoices.MapGet("/{id:guid}/products", (Guid id) =>
            {
                lock (_lock) { var i = Invoice(id); return i == null ? Results.NotFound() : Json(i["Products"]); }
            });
            invoices.MapPost("/", async (HttpRequest request) =>
            {
                var invoice = await Body(request);
                lock (_lock) Store(invoice, true);
                return Results.Created("/invoices/" + invoice["InvoiceId"], null);
            });
            invoices.MapPut("/{id:guid}", async (Guid id, HttpRequest request) =>
            {
                var invoice = await Body(request);
                invoice["InvoiceId"] = id;
                lock (_lock)
                {
                    if (Invoice(id) == null)
                        return Results.NotFound();
                    Store(invoice, true);
                }
                return Results.NoContent();
            });
            invoices.MapGet("/buyerinvoicescounts/{buyerId:guid}/{ticks}", (Guid buyerId) =>
            {
                lock (_lock)
                    return Json(JObject.FromObject(_invoices.Where(i => (Guid?)i["BuyerId"] == buyerId)
                        .GroupBy(i => (int?)i["InvoiceState"] ?? 0).ToDictionary(g => StateNames[g.Key], g => g.Count())));
            });
            invoices.MapGet("/getnewinvoiceid/{ticks}", () => Json(Guid.NewGuid().ToString()));
            invoices.MapGet("/getnewinvoicereferenceid/{ticks}", () => { lock (_lock) return Json((++_lastReferenceId).ToString()); });

            app.MapGet("/sellers", () => { lock (_lock) return Json(new JArray(_sellers)); });
            app.MapGet("/sellers/{id:guid}", (Guid id) =>
            {
                lock (_lock) { var s = _sellers.FirstOrDefault(x => (Guid)x["SellerId"] == id); return s == null ? Results.NotFound() : Json(s); }
            });
            app.MapGet("/products", () => { lock (_lock) return Json(new JArray(_products)); });
            app.MapGet("/reports", () => { lock (_lock) return Json(new JArray(_reportElements)); });
            app.MapGet("/reports/reportelements", () => { lock (_lock) return Json(new JArray(_reportElements)); });
            app.MapGet("/reports/credit/{sellerId:guid}", (Guid sellerId) =>
            {
                lock (_lock)
                {
                    var s = _sellers.FirstOrDefault(x => (Guid)x["SellerId"] == sellerId);
                    return s == null ? Results.NotFound() : Json((int)((double?)s["Balance"] ?? 0));
                }
            });

            var buyers = app.MapGroup("/buyers");
            buyers.MapGet("/{id:guid}", (Guid id) => { lock (_lock) return _buyers.TryGetValue(id, out var b) ? Json(b) : Results.NotFound(); });
            buyers.MapPut("/{id:guid}", async (Guid id, HttpRequest request) =>
            {
                var buyer = await Body(request);
                buyer["BuyerId"] = id;
                lock (_lock) _buyers[id] = buyer;
                return Results.NoContent();
            });
            buyers.MapGet("/{id:guid}/RecentAddresses", (Guid id) =>
            {
                lock (_lock)
                {
                    if (!_buyers.ContainsKey(id))
                        return Results.NotFound();
                    return Json(new JArray(InvoicesNewestFirst.Where(i => (Guid?)i["BuyerId"] == id)
                        .Select(i => (string)i["BuyerArrivalAddress"]).Where(a => !string.IsNullOrWhiteSpace(a)).Distinct()));
                }
            });
            buyers.MapGet("/isnicknameexist/{nick}", (string nick) =>
            {
                lock (_lock) return Json(_buyers.Values.Any(b => (string)b["BuyerNickName"] == nick));
            });

            var verification = app.MapGroup("/verification/buyer");
            verification.MapGet("/sendverificationcode/{phone}", (string phone) =>
            {
                var code = Random.Shared.Next(1000, 10000).ToString();
                lock (_lock) _codes[phone] = code;
                // There is no SMS gateway: the code is printed instead.
                Console.WriteLine($"SMS {phone}: {code}");
                return Results.Ok();
            });
            verification.MapGet("/isverificationcodevalid/{phone}/{code}", (string phone, string code) =>
            {
                lock (_lock)
                {
                    if (!_codes.TryGetValue(phone, out var sent) || sent != code)
                        return Json(Guid.Empty.ToString());
                    var buyer = _buyers.Values.FirstOrDefault(b => (string)b["PhoneNumber"] == phone);
                    if (buyer == null)
                    {
                        var id = Guid.NewGuid();
                        buyer = new JObject { ["BuyerId"] = id, ["PhoneNumber"] = phone, ["BuyerAccountStatus"] = 0 };
                        _buyers[id] = buyer;
                    }
                    return Json(((Guid)buyer["BuyerId"]).ToString());
                }
            });
            verification.MapPut("/FireBaseToken/{buyerId:guid}", async (Guid buyerId, HttpRequest request) =>
            {
                var body = await Body(request);
                lock (_lock) _pushTokens[buyerId] = (string)body["token"];
                return Results.NoContent();
            });

            app.MapPost("/supportmessage", async (HttpRequest request) =>
            {
                var message = await Body(request);
                lock (_lock) _supportMessages.Add(message);
                return Results.Ok();
            });

            var android = app.MapGroup("/android/buyer");
            android.MapGet("/latestversionnumber/{ticks}", () => Json((int?)_settings["LatestVersionNumber"] ?? 0));
            android.MapGet("/mustupdate/{version:int}/{ticks}", (int version) => Json(version < ((int?)_settings["MinimumVersionNumber"] ?? 0)));
            android.MapGet("/downloadurioflatestversion/{ticks}", () => Json((string)_settings["DownloadUri"] ?? "http://localhost:5080/"));
        }
    }
}
