// Stands in for the app's backend HTTP API: `dotnet run --project stubs/ApiServer [--urls URL]`
// serves on http://localhost:5080 unless told otherwise; `--setting Name=Value` (repeatable) replaces a
// seed setting, e.g. `--setting LatestVersionNumber=2`.
using System;
using System.Linq;
using Microsoft.Extensions.Hosting;

namespace calrirel.ApiServer
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var i = Array.IndexOf(args, "--urls");
            var url = i >= 0 && i + 1 < args.Length ? args[i + 1]
                : args.FirstOrDefault(a => a.StartsWith("--urls="))?.Substring("--urls=".Length) ?? "http://localhost:5080";
            var settings = args.Select((a, n) => a == "--setting" && n + 1 < args.Length ? args[n + 1].Split('=', 2) : null)
                .Where(p => p != null && p.Length == 2).ToDictionary(p => p[0], p => p[1]);
            using (var app = ApiServerHost.Start(url, settings))
            {
                Console.WriteLine("ApiServer listening on " + url);
                app.WaitForShutdown();
            }
        }
    }
}
