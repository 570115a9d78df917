/*
 * Network state contract: settable flags for foreign IP and the network-issue toast, two async
 * checks that return bool, and a start/stop pair for connectivity monitoring.
 */
using System.Threading.Tasks;

namespace Galralio.Core.Services.Network
{
    public interface INetworkService
    {
        bool IsForeignIp { set; get; }
        
        bool CanShowNetworkIssue { set; get; }
        
        bool ShowNetworkIssueToastWithTabs { set; get; }
        
        bool IsNetworkIssueToastShown { set; get; }
        
        Task<bool> CheckAvailableNetworkAccess();

        Task<bool> CheckConnection();
        
        void StartMonitoringConnectivity();
        
        void StopMonitoringConnectivity();
    }
}
