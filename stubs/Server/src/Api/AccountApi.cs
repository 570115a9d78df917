// Stand-in for the marketplace backend's /Account controller (the app's IAccountApi): sign-in by
// code (SMS or call), by outgoing call and by password, registration, new password, the
// signed-in user's info, updates, profile, checks balance and table settings, the user agreement's
// acceptance and the Telegram bot's page.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;

namespace Server.Api
{
    public static class AccountApi
    {
        public class CheckLoginRequest { public string Phone { get; set; } public string DeviceId { get; set; } public string Action { get; set; } }
        public class CodeRequest { public string Phone { get; set; } public string Code { get; set; } public string ConfirmVia { get; set; } public string Action { get; set; } }
        public class LoginRequest { public string Phone { get; set; } public string Password { get; set; } }
        public class CommitPasswordRequest { public string Phone { get; set; } public string Code { get; set; } public string Action { get; set; } public string Pass1 { get; set; } public string Pass2 { get; set; } }
        public class VerificationPhoneRequest { public string Phone { get; set; } public string Token { get; set; } public string ConfirmVia { get; set; } public string Action { get; set; } public string ServicePhone { get; set; } }

        // Error types the app reads from the outgoing-call check (its ErrorTypes).
        private const int GenerateCodeTryAgain = 4000;
        private const int VerifyPhoneNotFoundCall = 4002;

        public static void Map(IEndpointRouteBuilder app)
        {
            var g = app.MapGroup("/Account");
            var user = app.MapGroup("/Account").RequireAuthorization();

            g.MapPost("/CheckLogin", CheckLogin);
            g.MapPost("/GenerateVerificationCode", GenerateVerificationCode);
            g.MapPost("/CommitVerificationCode", CommitVerificationCode);
            g.MapPost("/GenerateVerificationPhone", GenerateVerificationPhone);
            g.MapPost("/CommitVerificationPhone", CommitVerificationPhone);
            g.MapPost("/Login", Login);
            g.MapPost("/CommitPassword", CommitPassword);
            g.MapPost("/CheckPopularPassword", CheckPopularPassword);
            g.MapGet("/CheckAuth", CheckAuth);
            g.MapPost("/LogOut", (Delegate)LogOut);
            user.MapGet("/GetUpdates", GetUpdates);
            user.MapGet("/GetMyProfile", GetMyProfile);
            user.MapGet("/ChecksInfo", ChecksInfo);
            user.MapGet("/GetTableUserSettings", GetTableUserSettings);
            user.MapPost("/SaveTableUserSettings", SaveTableUserSettings);
            user.MapPost("/SetIgnoreDublicates", (JsonObject body, Store store, HttpContext context) => SetTableSetting("ignoreDublicates", body, store, context));
            user.MapPost("/SetOnlyActual", (JsonObject body, Store store, HttpContext context) => SetTableSetting("onlyActual", body, store, context));
            user.MapPost("/SetDiffPercent", (JsonObject body, Store store, HttpContext context) => SetTableSetting("diffPercent", body, store, context));
            user.MapGet("/TariffsNew", TariffsNew);
            user.MapGet("/GetSupportChatState", GetSupportChatState);
            user.MapGet("/ResetSupportChatState", ResetSupportChatState);
            user.MapGet("/TariffNew", TariffNew);
            user.MapPost("/ActivateTrialTariff", () => Replies.Refused("Пробный период уже использован"));
            user.MapPost("/SetAgreement", SetAgreement);
            // The Telegram bot's linking page (the app's web view opens it under its host), plain.
            user.MapGet("/OpenTelegram", () => Results.Content("<html><body><h1>Телеграм-бот</h1><p><a href=\"https://t.me/app_example_bot\">Открыть бота</a></p></body></html>", "text/html; charset=utf-8"));
        }

        /// <summary>
        /// Tells how the phone signs in: by password when the user has one and logs in, otherwise
        /// by a code; switchToOutCall is how many SMS may be asked before a call is offered.
        /// </summary>
        private static IResult CheckLogin(CheckLoginRequest body, Store store)
        {
            if (!Store.IsValidPhone(body.Phone))
            {
                return Replies.Refused("Неверный номер телефона");
            }

            var hasPassword = !string.IsNullOrEmpty(store.FindUser(body.Phone)?.Password);
            return Replies.Ok(new
            {
                confirmVia = hasPassword && body.Action == "login" ? "password" : "sms",
                switchToOutCall = (int?)store.Settings["switchToOutCall"] ?? 2,
                showHelpPopup = 0
            });
        }

        private static IResult GenerateVerificationCode(CodeRequest body, Store store)
        {
            if (!Store.IsValidPhone(body.Phone))
            {
                return Replies.Refused("Неверный номер телефона");
            }

            store.SendCode(body.Phone, body.ConfirmVia, body.Action);
            return Replies.Ok();
        }

        /// <summary>
        /// A wrong code is refused. A right login or registration code signs the phone in (making
        /// the user if new); a right restore code only lets the password be set.
        /// </summary>
        private static async System.Threading.Tasks.Task<IResult> CommitVerificationCode(CodeRequest body, Store store, HttpContext context)
        {
            if (!store.CommitCode(body.Phone, body.Code, body.Action))
            {
                return Replies.Refused("Неверный код");
            }

            if (body.Action != "restore")
            {
                await Replies.SignInAsync(context, store.GetOrAddUser(body.Phone));
            }

            return Replies.Ok();
        }

        private static IResult GenerateVerificationPhone(VerificationPhoneRequest body, Store store)
        {
            if (!Store.IsValidPhone(body.Phone))
            {
                return Replies.Refused("Неверный номер телефона");
            }

            var (token, servicePhone) = store.StartCallCheck(body.Phone, body.Action);
            return Replies.Ok(new
            {
                code = servicePhone.Substring(servicePhone.Length - 4),
                servicePhone,
                token,
                intervalSec = (int?)store.Settings["outCallIntervalSec"] ?? 2,
                qr = string.Empty
            });
        }

        /// <summary>
        /// Polled by the app until the call came: an unknown token asks for a new check, no call yet
        /// says so, a received call signs the phone in.
        /// </summary>
        private static async System.Threading.Tasks.Task<IResult> CommitVerificationPhone(VerificationPhoneRequest body, Store store, HttpContext context)
        {
            var check = store.FindCallCheck(body.Token);
            if (check == null || check.Phone != Store.NormalizePhone(body.Phone))
            {
                return Replies.NotYet(GenerateCodeTryAgain, "Запросите звонок еще раз");
            }

            if (!check.Called)
            {
                return Replies.NotYet(VerifyPhoneNotFoundCall);
            }

            store.EndCallCheck(body.Token);
            await Replies.SignInAsync(context, store.GetOrAddUser(check.Phone));
            return Replies.Ok(new { jwtToken = string.Empty });
        }

        private static async System.Threading.Tasks.Task<IResult> Login(LoginRequest body, Store store, HttpContext context)
        {
            var found = store.FindUser(body.Phone);
            if (found == null || string.IsNullOrEmpty(found.Password) || found.Password != body.Password)
            {
                return Replies.Refused("Неверный телефон или пароль");
            }

            found.LastAction = "login";
            await Replies.SignInAsync(context, found);
            return Replies.Ok(found.Phone);
        }

        private static IResult CommitPassword(CommitPasswordRequest body, Store store)
        {
            if (string.IsNullOrEmpty(body.Pass1) || body.Pass1 != body.Pass2)
            {
                return Replies.Refused("Пароли не совпадают");
            }

            if (!store.SetPassword(body.Phone, body.Code, body.Pass1))
            {
                return Replies.Refused("Код устарел, запросите новый");
            }

            store.Console.WriteLine($"[user] {Store.NormalizePhone(body.Phone)} set a new password");
            return Replies.Ok();
        }

        private static IResult CheckPopularPassword([FromBody] string password, Store store)
        {
            var popular = store.Settings["popularPasswords"]?.AsArray().Select(p => (string)p) ?? Enumerable.Empty<string>();
            return popular.Contains(password)
                ? Replies.Refused("Пароль является популярным")
                : Replies.Ok();
        }

        /// <summary>
        /// The signed-in user's info; with no (or a stale) cookie, success false, which the app
        /// takes as signed out.
        /// </summary>
        private static IResult CheckAuth(Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            return current == null
                ? Results.Json(new { success = false, message = "Пользователь не авторизован" })
                : Replies.Ok(UserInfo(current, store));
        }

        private static async System.Threading.Tasks.Task<IResult> LogOut(HttpContext context)
        {
            await context.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme);
            return Replies.Ok();
        }

        /// <summary>
        /// What the app polls for (the app's UpdateModelResponse): the unread notices' count, the
        /// stories and the user's widgets.
        /// </summary>
        private static IResult GetUpdates(Store store, HttpContext context) =>
            store.CurrentUser(context) is not { } current
                ? Results.Unauthorized()
                : Results.Json(new
                {
                    notAuth = false,
                    shopChanged = false,
                    versionChanged = false,
                    notificationsCount = store.UnreadCount(current),
                    notifications = Array.Empty<object>(),
                    stories = store.StoriesOf(current),
                    widgets = store.WidgetsOf(current)
                });

        /// <summary>
        /// The user's profile (the app's MyProfileDto): the paid tariff if any, the balance, the
        /// city (else the region) as the settlement, the time zone as hours from Moscow's.
        /// </summary>
        private static IResult GetMyProfile(Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            var region = store.FindCity(current.CityId) ?? store.FindRegion(current.RegionId);
            return Results.Json(new
            {
                id = current.Id,
                name = current.Name,
                phone = current.Phone,
                email = current.Email,
                rights = Array.Empty<string>(),
                balance = (double)current.Balance,
                userTarif = UserTariff(current, store),
                settlement = region == null ? null : new { id = (int)region["id"], name = (string)region["name"] },
                timeZoneDiff = current.TimeZoneDiff,
                baseTimeZone = 3,
                defferedTariffs = Array.Empty<object>(),
                autotekaPackages = Array.Empty<object>()
            });
        }

        /// <summary>
        /// The user's checks balance (the app's ChecksBalanceInfoModel): nothing bought, none left.
        /// </summary>
        private static IResult ChecksInfo(Store store, HttpContext context) =>
            store.CurrentUser(context) == null
                ? Results.Unauthorized()
                : Results.Json(new
                {
                    balance = 0m,
                    liteChecksCount = 0,
                    fullChecksCount = 0,
                    aggregateHistory = Array.Empty<object>()
                });

        /// <summary>
        /// The user's table settings (the app's TableUserModel) as last saved; before that the
        /// search covers half a year (the app's SearchPeriodType.HalfYear) and the rest is unset.
        /// </summary>
        private static IResult GetTableUserSettings(Store store, HttpContext context) =>
            store.CurrentUser(context) is not { } current
                ? Results.Unauthorized()
                : current.TableSettings != null
                    ? Results.Json(current.TableSettings)
                    : Results.Json(DefaultTableSettings());

        /// <summary>
        /// A push of the user's search opens the advert in the app (the app's AdvertPushNotificationType.GalralioApp).
        /// </summary>
        internal static JsonObject DefaultTableSettings() => new JsonObject
        {
            ["diffPercent"] = false, ["enableSound"] = false, ["onlyActual"] = false, ["ignoreDublicates"] = false,
            ["searchPeriod"] = 0, ["openNotifyIn"] = 2
        };

        /// <summary>
        /// Sets one flag of the user's table settings from the app's BooleanRequest.
        /// </summary>
        private static IResult SetTableSetting(string key, JsonObject body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            current.TableSettings ??= DefaultTableSettings();
            current.TableSettings[key] = (bool)body["boolValue"];
            return Replies.Ok();
        }

        /// <summary>
        /// Keeps the user's table settings (sort, period, feed view, ...).
        /// </summary>
        private static IResult SaveTableUserSettings(JsonObject settings, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            current.TableSettings = settings;
            return Replies.Ok();
        }

        /// <summary>
        /// The user's paid tariff (the app's UserTariffDto): from when the test's call paid it, for
        /// the tariff's days; none on the free tariff.
        /// </summary>
        private static object UserTariff(User user, Store store) =>
            store.FindTariff(user.TariffId) is { } tariff
                ? new
                {
                    id = (int)tariff["id"],
                    tarifName = Store.TariffName(tariff),
                    endDate = user.TariffEndDate(store),
                    tariffDurationDays = (int?)tariff["tariffDurationDays"],
                    liteChecksCount = (int?)tariff["liteChecksCount"] ?? 0,
                    fullChecksCount = (int?)tariff["fullChecksCount"] ?? 0,
                    delayEndDate = store.HasPrePublish(user) ? user.TariffEndDate(store) : null,
                    delayRegionId = store.HasPrePublish(user) ? store.PrePublishRegion(user) : null,
                    delayRegionsIds = store.HasPrePublish(user) ? new[] { store.PrePublishRegion(user) ?? 0, -1 } : null,
                    delayDurationText = store.HasPrePublish(user) ? store.PrePublish["days"] + " дней" : null
                }
                : null;

        /// <summary>
        /// One tariff of the catalog (the app's NewTariffModel), the free one for id 0.
        /// </summary>
        private static IResult TariffNew(int? id, Store store) =>
            id == 0 ? Results.Json(store.Tariffs["free"])
            : store.FindTariff(id) is { } tariff ? Results.Json(tariff)
            : Replies.Refused("Тариф не найден");

        /// <summary>
        /// The tariffs the user may buy (the app's NewTariffsResponse), from the seed's catalog,
        /// with the user's balance and the most a group's 90 days save against three of its 30 days.
        /// </summary>
        private static IResult TariffsNew(bool? isUpsale, Store store, HttpContext context) =>
            store.CurrentUser(context) == null
                ? Results.Unauthorized()
                : Results.Json(new
                {
                    tariffGroups = store.Tariffs["groups"],
                    freeTariff = store.Tariffs["free"],
                    balance = (int)store.CurrentUser(context).Balance,
                    canApplyDemoPeriod = false,
                    threeMonthsMaxPercentDiscount = store.Tariffs["groups"].AsArray()
                        .Select(g => g["tariffs"].AsArray().ToDictionary(t => (int)t["tariffDurationDays"], t => (decimal)t["price"]))
                        .Where(prices => prices.ContainsKey(30) && prices.ContainsKey(90))
                        .Max(prices => (int?)(100 - 100 * prices[90] / (3 * prices[30])))
                });

        /// <summary>
        /// The support chat's state (the app's SupportChatInfoModel): the messages the user has not
        /// read yet.
        /// </summary>
        private static IResult GetSupportChatState(Store store, HttpContext context) =>
            store.CurrentUser(context) is { } current
                ? Results.Json(new { unreadMessage = current.SupportUnread })
                : Results.Unauthorized();

        /// <summary>
        /// The user opens the chat: its messages count as read.
        /// </summary>
        private static IResult ResetSupportChatState(Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            current.SupportUnread = 0;
            return Replies.Ok();
        }

        /// <summary>
        /// The user accepts the user agreement (closeAgreement) the server asked for; it is not
        /// asked again.
        /// </summary>
        private static IResult SetAgreement(bool? closeAgreement, bool? closeConfidential, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (closeAgreement == true && current != null)
            {
                current.AgreementPending = false;
                store.Console.WriteLine($"[user] {current.Phone} accepted the user agreement");
            }

            return Replies.Ok();
        }

        /// <summary>
        /// The user in the shape of the app's UserInfoModel. The free tariff (id 0) until one is
        /// paid, and nothing here ever pays. Every user may open the market; the tariff decides
        /// what it shows.
        /// </summary>
        public static object UserInfo(User user, Store store) => new
        {
            userId = user.Id,
            username = user.Name ?? user.Phone,
            phone = user.Phone,
            email = user.Email,
            regionId = user.RegionId,
            tariffId = user.TariffId ?? 0,
            isFreeTarif = user.TariffId == null,
            balance = user.Balance,
            dayCount = user.TariffEndDate(store) is { } end ? Math.Max(0, (int)Math.Ceiling((end - DateTimeOffset.UtcNow).TotalDays)) : 0,
            checkCount = 0,
            checkCountFull = 0,
            isAdmin = false,
            isSuperAdmin = false,
            rights = user.Rights.Append("market").Distinct().ToArray(),
            features = user.Features,
            searchPushEnabled = user.DevicePushEnabled,
            favoriteStatuses = store.FavoriteStatuses,
            minVersionForXamarinAndroid = (string)store.Settings["minVersionForXamarinAndroid"],
            minVersionForXamarinIos = (string)store.Settings["minVersionForXamarinIos"],
            maxFilterCount = 10,
            paidTariffBrandsCount = 10,
            freeTariffBrandsCount = 1,
            isForeignIp = user.ForeignIp,
            isGarageEnabled = (bool?)user.Seed?["isGarageEnabled"] ?? true,
            enableAutoteka = (bool?)user.Seed?["enableAutoteka"] ?? false,
            showCredit = (bool?)user.Seed?["showCredit"] ?? false,
            delayAvailable = (bool?)user.Seed?["delayAvailable"] ?? false,
            delayOn = store.HasPrePublish(user),
            filterEntryPointTest = user.FilterEntryPointTest,
            useImv = (bool?)user.Seed?["useImv"] ?? false,
            paymentsDisabled = false,
            canUseBankCardPayment = user.CanUseBankCardPayment,
            canSpinWheelOfFortune = user.Wheels.Count > 0,
            allowWheelFortunes = user.Wheels,
            onboardings = user.Onboardings,
            agreementInfo = new { showConfidential = false, showUserAgreement = user.AgreementPending, userAgreementUrl = user.AgreementPending ? (string)store.Settings["termsOfUse"] : null },
            serverTimeUtc = DateTimeOffset.UtcNow
        };
    }
}

namespace Server
{
    public partial class User
    {
        /// <summary>The user's item in seed.json, for the flags the app reads from the user's info.</summary>
        public System.Text.Json.Nodes.JsonObject Seed { get; set; }

        private int? _supportUnread;

        /// <summary>Support chat messages the user has not read (the seed's supportUnread at first).</summary>
        public int SupportUnread
        {
            get => _supportUnread ??= (int?)Seed?["supportUnread"] ?? 0;
            set => _supportUnread = value;
        }

        /// <summary>
        /// The feature toggles the seed turns on for the user (e.g. "recommender_ab").
        /// </summary>
        public string[] Features { get; set; } = Array.Empty<string>();

        /// <summary>
        /// Whether the server sees the user come from abroad (the app's foreign-IP label).
        /// </summary>
        public bool ForeignIp { get; set; }

        /// <summary>
        /// The widgets the home tab shows the user (the app's WidgetModel), from the seed's widgets.
        /// </summary>
        public List<JsonObject> Widgets { get; } = new List<JsonObject>();
    }

    public partial class Store
    {
        /// <summary>
        /// The stories (the app's InAppCommunicationModel) every user is shown.
        /// </summary>
        public JsonArray Stories { get; private set; }

        /// <summary>
        /// The seed's parts for the home tab: the users' flags, widgets, notices and promo codes,
        /// and the stories.
        /// </summary>
        private void LoadHome(JsonObject seed)
        {
            foreach (var item in seed["users"].AsArray())
            {
                var user = _users.First(u => u.Id == (int)item["id"]);
                user.Features = item["features"]?.AsArray().Select(f => (string)f).ToArray() ?? user.Features;
                user.ForeignIp = (bool?)item["foreignIp"] ?? false;
                user.Widgets.AddRange(seed["widgets"].AsArray().Select(w => w.DeepClone().AsObject()));
            }

            Stories = seed["stories"].AsArray();
            LoadNotices(seed);
            LoadPromoCodes(seed);
        }

        public JsonObject[] WidgetsOf(User user)
        {
            lock (_gate)
            {
                return user.Widgets.ToArray();
            }
        }
    }
}
