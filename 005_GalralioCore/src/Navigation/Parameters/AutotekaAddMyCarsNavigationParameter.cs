/*
 * Navigation parameter holding an array of check types and an analytics key; the constructor sets
 * both, yet both stay publicly settable afterwards.
 */
using Galralio.Core.Enums;

namespace Galralio.Core.Navigation.Parameters;

public class AutotekaAddMyCarsNavigationParameter : INavigationParameter
{
    public AutotekaAddMyCarsNavigationParameter(ChecksType[] types, string analyticKey)
    {
        ChecksTypes = types;
        AnalyticKey = analyticKey;
    }

    public ChecksType[] ChecksTypes { get; set; }
    
    public string AnalyticKey { get; set; }
}
