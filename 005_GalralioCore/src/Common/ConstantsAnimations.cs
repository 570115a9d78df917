/*
 * Holds shared animation durations and animation resource references as constants.
 */
namespace Galralio.Core.Common
{
    public static class ConstantsAnimations
    {
        public const int DefaultDurationMilliseconds = 200;
        /// <summary>
        /// This is the same 200 ms expressed as 0.2 s; the two are separate literals, so change
        /// both together.
        /// </summary>
        public const double DefaultDurationSeconds = 0.2;

        //resource+ProjectName
        public const string BellYellow = "Galralio.Core.Resources.bell-yellow.json;Galralio.Core";
        public const string Loading = "Galralio.Core.Resources.loading.json;Galralio.Core";
        public const string PreCheckIndicator = "Galralio.Core.Resources.precheckIndicator.json;Galralio.Core";
        public const string Confetti = "Galralio.Core.Resources.confetti.json;Galralio.Core";
    }
}
