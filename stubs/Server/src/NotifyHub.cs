// Stand-in for the marketplace backend's SignalR hub at "/notify", which the app's SignalrService
// connects to; the server sends "updateProgress" to it.
using Microsoft.AspNetCore.SignalR;

namespace Server
{
    public class NotifyHub : Hub
    {
    }
}
