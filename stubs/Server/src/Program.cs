// Stand-in for the marketplace backend: starts it on 127.0.0.1 and takes typed lines on standard
// input ("call <phone>" makes the call an outgoing-call check waits for) until it is stopped.
using System;
using System.Threading;
using Microsoft.AspNetCore.Builder;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Server
{
    public static class Program
    {
        public static void Main(string[] args)
        {
            var app = ServerApp.Build(args, Console.Out);
            app.Start();
            var store = app.Services.GetRequiredService<Store>();
            foreach (var url in app.Urls)
            {
                store.Console.WriteLine($"listening on {url}");
            }

            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    store.Command(line);
                }
            }) { IsBackground = true }.Start();

            app.WaitForShutdown();
        }
    }
}
