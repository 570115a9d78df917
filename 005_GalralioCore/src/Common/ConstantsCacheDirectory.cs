/*
 * Names cache subfolders as relative paths; only InspectionDocs has several segments, split by
 * forward slashes.
 */
namespace Galralio.Core.Common
{
    public static class ConstantsCacheDirectory
    {
        public const string InspectionDocs = "evaluate/inspection/doc";
        public const string Temp = "temp";
        public const string Base = "base";
        public const string Images = "img";
        public const string Logs = "logs";
        public const string LogsZip = "logsZip";
    }
}
