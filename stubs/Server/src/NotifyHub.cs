// Stand-in for the marketplace backend's SignalR hub at "/notify", which the app's SignalrService
// connects to; the server sends "updateProgress" to it.
using System;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.SignalR;
using Microsoft.Extensions.DependencyInjection;

namespace Server
{
    public class NotifyHub : Hub
    {
        private const int GetCars = 1;

        /// <summary>
        /// Tells the connection that the call names (its ConnectionId header), and no other, how the
        /// search goes (the app's ProgressInfoDto of kind GetCars): its stages in order under one
        /// id, the last a short while before a close, so that it is seen. A call without one is told nothing.
        /// </summary>
        public static async Task SearchProgress(HttpContext context, params (int Progress, string Message)[] stages)
        {
            var connectionId = (string)context.Request.Headers["ConnectionId"];
            if (string.IsNullOrEmpty(connectionId))
            {
                return;
            }

            var client = context.RequestServices.GetRequiredService<IHubContext<NotifyHub>>().Clients.Client(connectionId);
            var id = Guid.NewGuid().ToString();
            for (var order = 0; order < stages.Length; order++)
            {
                await client.SendAsync("updateProgress", new { id, order, progress = stages[order].Progress, message = stages[order].Message, kind = GetCars });
            }

            await Task.Delay(600);

            await client.SendAsync("updateProgress", new { id, order = stages.Length, close = true, kind = GetCars });
        }
    }
}
