namespace Galralio.Core.Enums;

/// <summary>
/// Unknown is zero and comes before None. A default value therefore means connectivity was never
/// read, not that it is absent.
/// </summary>
public enum HNetworkAccess
{
    /// <summary>
    /// Unknown connectivity status.
    /// </summary>
    Unknown,

    /// <summary>
    /// No connectivity is available.
    /// </summary>
    None,

    /// <summary>
    /// Local network access only.
    /// </summary>
    Local,

    /// <summary>
    /// Local network access only using the Internet. Results may vary.
    /// </summary>
    ConstrainedInternet,

    /// <summary>
    /// Internet access is available.
    /// </summary>
    Internet
}
