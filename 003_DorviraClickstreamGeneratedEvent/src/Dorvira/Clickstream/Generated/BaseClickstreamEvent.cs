/*
 * Stores a clickstream event as a string-to-object map. The constructor writes source id, event
 * id, version, a fresh Guid and, if enabled, a timestamp, and subclass constructors then add their
 * own keys. ApplyEnvironmentFields copies shared fields in, overwriting equal keys. Validate and
 * ValidateWithThrow check that every key a subclass lists as required is present and non-null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dorvira.Clickstream.Client;

namespace Dorvira.Clickstream.Generated
{
    public abstract class BaseClickstreamEvent : Dictionary<string, object>, IClickstreamEvent
    {
        private const string EIdKey = "eid";
        private const string VersionKey = "version";
        private const string SrcIDKey = "src_id";
        private const string UUIDKey = "uuid";
        private const string DtmKey = "dtm";

        private static readonly DateTime UnixEpoch = new DateTime(1970, 1, 1, 0, 0, 0);
        
        /// <summary>
        /// Static, so one switch is shared by all event types, and it is read only while an event
        /// is being constructed.
        /// </summary>
        public static bool EnabledAutoFillDtm { get; set; } = true;

        protected abstract string[] GetRequiredKeys();

        public BaseClickstreamEvent(long sourceId, long eventId, long version)
        {
            this[SrcIDKey] = sourceId;
            this[EIdKey] = eventId;
            this[VersionKey] = version;
            this[UUIDKey] = Guid.NewGuid();
            // Seconds since the Unix epoch as a double; 90.5 seconds after midnight UTC on 1
            // January 1970 gives 90.5.
            if (EnabledAutoFillDtm) this[DtmKey] = (DateTime.UtcNow - UnixEpoch).TotalSeconds;
        }

        public long GetEventId()
        {
            // Unboxes the stored value as long, which throws if the entry was removed or replaced
            // by a value of another type.
            return (long)this[EIdKey];
        }

        public long GetSrcId()
        {
            return (long)this[SrcIDKey];
        }

        public long GetVersion()
        {
            return (long)this[VersionKey];
        }

        public bool Validate()
        {
            return !GetMissingKeys().Any();
        }
        
        public void ApplyEnvironmentFields(EnvironmentFields fields)
        {
            foreach (var kv in fields)
            {
                this[kv.Key] = kv.Value;
            }
        }

        public void ValidateWithThrow()
        {
            var missingKeys = GetMissingKeys().ToArray();
            if(missingKeys.Length == 0)
            {
                return;
            }
            throw new ClickstreamValidationException("Missing Keys: " + string.Join("; ", missingKeys));
        }

        private IEnumerable<string> GetMissingKeys()
        {
            var requiredKeys = GetRequiredKeys();
            if (null == requiredKeys || requiredKeys.Length == 0)
            {
                return Array.Empty<string>();
            }
            return requiredKeys.Where(key => !this.Keys.Contains(key) || this[key] == null);
        }
    }
}
