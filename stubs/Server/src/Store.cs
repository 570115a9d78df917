// Stand-in for the marketplace backend's storage: everything the server knows lives here, in
// memory, loaded once from seed.json; users, sign-in codes and call checks are kept until the
// server stops.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Security.Claims;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Http;

namespace Server
{
    public partial class User
    {
        public int Id { get; set; }
        public string Phone { get; set; }
        public string Password { get; set; }
        public string Name { get; set; }
        public string Email { get; set; }
        public int? RegionId { get; set; }
        public int? TariffId { get; set; }
        public bool Onboarded { get; set; }
        public bool DevicePushEnabled { get; set; }
        public bool DeviceLocationEnabled { get; set; }
        public string PushToken { get; set; }
        /// <summary>
        /// "register" or "login": how the user last signed in, as the app's flags tell it.
        /// </summary>
        public string LastAction { get; set; }
        /// <summary>
        /// The filters the user saved (the app's FilterModelDto as posted); the one marked isCurrent
        /// is the search the app shows.
        /// </summary>
        public List<JsonObject> Filters { get; } = new List<JsonObject>();
    }

    /// <summary>
    /// A code sent by SMS or dictated by a call; Verified is set once a restore code was accepted,
    /// so the password can then be set with it.
    /// </summary>
    public class SentCode
    {
        public string Code { get; set; }
        public string Action { get; set; }
        public bool Verified { get; set; }
    }

    /// <summary>
    /// An outgoing-call check: the user must call ServicePhone from Phone; Called is set when the
    /// call comes in (typed `call &lt;phone&gt;` on the server's console).
    /// </summary>
    public class CallCheck
    {
        public string Phone { get; set; }
        public string ServicePhone { get; set; }
        public string Action { get; set; }
        public bool Called { get; set; }
    }

    public partial class Store
    {
        private readonly object _gate = new object();
        private readonly Random _random = new Random();
        private readonly List<User> _users = new List<User>();
        private readonly Dictionary<string, SentCode> _codes = new Dictionary<string, SentCode>();
        private readonly Dictionary<string, CallCheck> _calls = new Dictionary<string, CallCheck>();
        private readonly List<JsonObject> _installations = new List<JsonObject>();

        public Store(string seedPath, TextWriter console)
        {
            Console = console;
            var seed = JsonNode.Parse(File.ReadAllText(seedPath)).AsObject();
            Settings = seed["settings"].AsObject();
            Marks = seed["marks"].AsArray();
            Models = seed["models"].AsArray();
            Generations = seed["generations"].AsArray();
            Regions = seed["regions"].AsArray();
            Dictionaries = seed["dictionaries"].AsArray();
            FavoriteStatuses = seed["favoriteStatuses"].AsArray();
            Adverts = seed["adverts"].AsArray();
            Tariffs = seed["tariffs"].AsObject();
            Seed = seed;
            foreach (var item in seed["users"].AsArray())
            {
                _users.Add(new User
                {
                    Id = (int)item["id"],
                    Phone = NormalizePhone((string)item["phone"]),
                    Password = (string)item["password"],
                    Name = (string)item["name"],
                    Email = (string)item["email"],
                    RegionId = (int?)item["regionId"],
                    Onboarded = (bool?)item["onboarded"] ?? false,
                    Seed = item.AsObject(),
                    Rights = item["rights"]?.AsArray().Select(right => (string)right).ToArray() ?? Array.Empty<string>(),
                    FilterEntryPointTest = (bool?)item["filterEntryPointTest"] ?? false
                });
            }

            LoadHome(seed);
            LoadPurchases(seed);
            LoadSettingsSeed(seed);
            LoadWheelOfFortune(seed);
            LoadPrePublish(seed);
            LoadGarageSeed(seed);
        }

        public TextWriter Console { get; }
        public JsonObject Settings { get; }
        public JsonArray Marks { get; }
        public JsonArray Models { get; }
        public JsonArray Generations { get; }
        public JsonArray Regions { get; }
        public JsonArray Dictionaries { get; }
        public JsonArray FavoriteStatuses { get; }
        public JsonArray Adverts { get; }
        /// <summary>
        /// The tariff catalog: the free tariff and its description, and the groups of paid tariffs
        /// (ids as the app's TariffTypeEnum values).
        /// </summary>
        public JsonObject Tariffs { get; }

        /// <summary>
        /// Keeps the ten digits of a Russian number: "+7 (900) 123-45-67", "79001234567" and
        /// "89001234567" all give "9001234567".
        /// </summary>
        public static string NormalizePhone(string phone)
        {
            var digits = new string((phone ?? string.Empty).Where(char.IsDigit).ToArray());
            return digits.Length == 11 && (digits[0] == '7' || digits[0] == '8') ? digits.Substring(1) : digits;
        }

        public static bool IsValidPhone(string phone) => NormalizePhone(phone).Length == 10;

        public User FindUser(string phone)
        {
            var normalized = NormalizePhone(phone);
            lock (_gate)
            {
                return _users.FirstOrDefault(u => u.Phone == normalized);
            }
        }

        /// <summary>
        /// The signed-in user of the request, or null when the cookie names a user this store does
        /// not hold (e.g. after the server restarted).
        /// </summary>
        public User CurrentUser(HttpContext context)
        {
            var id = context.User.FindFirstValue(ClaimTypes.NameIdentifier);
            lock (_gate)
            {
                return _users.FirstOrDefault(u => u.Id.ToString() == id);
            }
        }

        public JsonNode FindRegion(int? id) => Regions.FirstOrDefault(item => (int?)item["id"] == id);

        public User GetOrAddUser(string phone)
        {
            var normalized = NormalizePhone(phone);
            lock (_gate)
            {
                var user = _users.FirstOrDefault(u => u.Phone == normalized);
                if (user != null)
                {
                    user.LastAction = "login";
                    return user;
                }

                user = new User { Id = _users.Count == 0 ? 1 : _users.Max(u => u.Id) + 1, Phone = normalized, LastAction = "register" };
                _users.Add(user);
                Console.WriteLine($"[user] registered {Format(normalized)} as user {user.Id}");
                return user;
            }
        }

        /// <summary>
        /// Makes a random five-digit code for the phone, replacing any earlier one, and prints it
        /// as the SMS or call would carry it.
        /// </summary>
        public void SendCode(string phone, string confirmVia, string action)
        {
            var normalized = NormalizePhone(phone);
            string code;
            lock (_gate)
            {
                code = _random.Next(0, 100000).ToString("D5");
                _codes[normalized] = new SentCode { Code = code, Action = action };
            }

            Console.WriteLine($"[{confirmVia ?? "sms"}] {Format(normalized)} ({action}): code {code}");
        }

        /// <summary>
        /// True when the code is the one last sent to the phone. A login or registration code is
        /// used up; a restore code stays, marked verified, for setting the new password.
        /// </summary>
        public bool CommitCode(string phone, string code, string action)
        {
            var normalized = NormalizePhone(phone);
            lock (_gate)
            {
                if (!_codes.TryGetValue(normalized, out var sent) || sent.Code != code)
                {
                    return false;
                }

                if (action == "restore")
                {
                    sent.Verified = true;
                }
                else
                {
                    _codes.Remove(normalized);
                }

                return true;
            }
        }

        /// <summary>
        /// Sets the password when the code was verified for this phone, and uses the code up.
        /// </summary>
        public bool SetPassword(string phone, string code, string password)
        {
            var normalized = NormalizePhone(phone);
            lock (_gate)
            {
                if (!_codes.TryGetValue(normalized, out var sent) || !sent.Verified || sent.Code != code)
                {
                    return false;
                }

                _codes.Remove(normalized);
            }

            GetOrAddUser(normalized).Password = password;
            return true;
        }

        public (string token, string servicePhone) StartCallCheck(string phone, string action)
        {
            var normalized = NormalizePhone(phone);
            var token = Guid.NewGuid().ToString("N");
            string servicePhone;
            lock (_gate)
            {
                servicePhone = "800" + _random.Next(0, 10000000).ToString("D7");
                _calls[token] = new CallCheck { Phone = normalized, ServicePhone = servicePhone, Action = action };
            }

            Console.WriteLine($"[outCall] {Format(normalized)} ({action}) must call {Format(servicePhone)}; type \"call {normalized}\" here when it does");
            return (token, servicePhone);
        }

        public CallCheck FindCallCheck(string token)
        {
            lock (_gate)
            {
                return token != null && _calls.TryGetValue(token, out var check) ? check : null;
            }
        }

        public void EndCallCheck(string token)
        {
            lock (_gate)
            {
                _calls.Remove(token);
            }
        }

        /// <summary>
        /// An incoming call from the phone: every check waiting on that phone counts as called.
        /// </summary>
        public bool ReceiveCall(string phone)
        {
            var normalized = NormalizePhone(phone);
            lock (_gate)
            {
                var checks = _calls.Values.Where(c => c.Phone == normalized).ToList();
                checks.ForEach(c => c.Called = true);
                return checks.Count > 0;
            }
        }

        /// <summary>
        /// Keeps a filter the user saved: a new current filter replaces the earlier current one and
        /// takes the user's id (as the current filter the user had before); another new filter gets
        /// the next id among the user's filters; a filter with an id replaces the one it names.
        /// </summary>
        public void SaveFilter(User user, JsonObject filter)
        {
            lock (_gate)
            {
                var isCurrent = (bool?)filter["isCurrent"] ?? false;
                var id = (int?)filter["id"] ?? 0;
                if (id == 0)
                {
                    id = isCurrent ? user.Id : user.Filters.Select(f => (int)f["id"]).Append(user.Id).Max() + 1;
                }

                filter["id"] = id;
                filter["userId"] = user.Id;
                user.Filters.RemoveAll(f => (int)f["id"] == id || (isCurrent && ((bool?)f["isCurrent"] ?? false)));
                user.Filters.Add(filter);
            }
        }

        public JsonObject[] FiltersOf(User user)
        {
            lock (_gate)
            {
                return user.Filters.ToArray();
            }
        }

        public void AddInstallation(JsonObject installation)
        {
            lock (_gate)
            {
                _installations.Add(installation);
            }
        }

        /// <summary>
        /// A typed line on the server's console: "call &lt;phone&gt;" makes the call an outgoing-call
        /// check waits for.
        /// </summary>
        public void Command(string line)
        {
            var parts = (line ?? string.Empty).Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 2 && parts[0] == "call")
            {
                Console.WriteLine(ReceiveCall(parts[1])
                    ? $"[call] from {Format(NormalizePhone(parts[1]))} received"
                    : $"[call] nobody waits for a call from {parts[1]}");
                return;
            }

            if (parts.Length == 2 && parts[0] == "agreement")
            {
                Console.WriteLine(AskAgreement(parts[1]) ? $"[user] {parts[1]} is asked to accept the user agreement" : $"[user] no user {parts[1]}");
                return;
            }

            if (parts.Length > 0)
            {
                Console.WriteLine("commands: call <phone>, agreement <phone>");
            }
        }

        private static string Format(string phone) =>
            phone.Length == 10
                ? $"+7 {phone.Substring(0, 3)} {phone.Substring(3, 3)}-{phone.Substring(6, 2)}-{phone.Substring(8, 2)}"
                : phone;
    }
}
