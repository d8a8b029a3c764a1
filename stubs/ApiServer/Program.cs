// Stands in for the app's backend HTTP API: `dotnet run --project stubs/ApiServer [--urls URL]`
// serves on http://localhost:5080 unless told otherwise.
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
            using (var app = ApiServerHost.Start(url))
            {
                Console.WriteLine("ApiServer listening on " + url);
                app.WaitForShutdown();
            }
        }
    }
}
