// Stand-in for Xamarin.Essentials.Connectivity: network state read from this machine's network
// interfaces; changes are reported when the interfaces change.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.NetworkInformation;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown = 0,
        None = 1,
        Local = 2,
        ConstrainedInternet = 3,
        Internet = 4
    }

    public enum ConnectionProfile
    {
        Unknown = 0,
        Bluetooth = 1,
        Cellular = 2,
        Ethernet = 3,
        WiFi = 4
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess access, IEnumerable<ConnectionProfile> connectionProfiles)
        {
            NetworkAccess = access;
            ConnectionProfiles = connectionProfiles;
        }

        public NetworkAccess NetworkAccess { get; }

        public IEnumerable<ConnectionProfile> ConnectionProfiles { get; }
    }

    public static class Connectivity
    {
        static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChangedInternal;
        static NetworkAccess lastAccess;

        public static NetworkAccess NetworkAccess
        {
            get
            {
                var up = Interfaces();
                // Any non-loopback interface that is up counts as Internet here, with no
                // reachability check. So this stub never reports ConstrainedInternet, and
                // ConnectionProfiles never contains Bluetooth.
                if (up.Any(i => i.NetworkInterfaceType != NetworkInterfaceType.Loopback))
                {
                    return NetworkAccess.Internet;
                }

                return up.Length > 0 ? NetworkAccess.Local : NetworkAccess.None;
            }
        }

        public static IEnumerable<ConnectionProfile> ConnectionProfiles =>
            Interfaces().Where(i => i.NetworkInterfaceType != NetworkInterfaceType.Loopback)
                .Select(i => i.NetworkInterfaceType switch
                {
                    NetworkInterfaceType.Wireless80211 => ConnectionProfile.WiFi,
                    NetworkInterfaceType.Ethernet => ConnectionProfile.Ethernet,
                    NetworkInterfaceType.Ppp => ConnectionProfile.Cellular,
                    _ => ConnectionProfile.Unknown
                })
                .Distinct()
                .ToArray();

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged
        {
            add
            {
                if (ConnectivityChangedInternal == null)
                {
                    lastAccess = NetworkAccess;
                    NetworkChange.NetworkAddressChanged += OnNetworkChanged;
                    NetworkChange.NetworkAvailabilityChanged += OnNetworkChanged;
                }

                ConnectivityChangedInternal += value;
            }
            remove
            {
                ConnectivityChangedInternal -= value;
                if (ConnectivityChangedInternal == null)
                {
                    NetworkChange.NetworkAddressChanged -= OnNetworkChanged;
                    NetworkChange.NetworkAvailabilityChanged -= OnNetworkChanged;
                }
            }
        }

        static void OnNetworkChanged(object sender, EventArgs e)
        {
            var access = NetworkAccess;
            // Here only a change of NetworkAccess raises the event, on the thread NetworkChange
            // uses. Xamarin.Essentials also raises it when the connection profiles change, and it
            // raises it on the main thread.
            if (access == lastAccess)
            {
                return;
            }

            lastAccess = access;
            ConnectivityChangedInternal?.Invoke(null, new ConnectivityChangedEventArgs(access, ConnectionProfiles));
        }

        static NetworkInterface[] Interfaces()
        {
            try
            {
                return NetworkInterface.GetAllNetworkInterfaces()
                    .Where(i => i.OperationalStatus == OperationalStatus.Up || (i.NetworkInterfaceType == NetworkInterfaceType.Loopback && i.OperationalStatus != OperationalStatus.Down))
                    .ToArray();
            }
            catch (NetworkInformationException)
            {
                return Array.Empty<NetworkInterface>();
            }
        }
    }
}
