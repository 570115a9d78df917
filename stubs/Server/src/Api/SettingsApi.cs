// Stand-in for the marketplace backend's /Settings controller (the app's ISettingsApi): the user's
// profile as the personal info page saves it (name, e-mail, city and time zone), checked as the
// backend checks it; the training page's comments; also the seed's cities and the user agreement
// users are asked to accept (typed `agreement <phone>` on the server's console).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;
using System.Text.RegularExpressions;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Routing;

namespace Server
{
    public partial class User
    {
        public int? CityId { get; set; }
        public int TimeZoneDiff { get; set; }
        /// <summary>The user agreement changed and the user has yet to accept it.</summary>
        public bool AgreementPending { get; set; }

        /// <summary>What the user wrote on the training page, oldest first.</summary>
        public List<string> LearningComments { get; } = new List<string>();
    }

    public partial class Store
    {
        /// <summary>The cities of the regions (the app's CityItem), for the region catalog.</summary>
        public JsonArray Cities { get; private set; }

        /// <summary>Asks the user to accept the (changed) user agreement, as the app learns with the user's info.</summary>
        public bool AskAgreement(string phone)
        {
            var user = FindUser(phone);
            return user != null && (user.AgreementPending = true);
        }

        public JsonNode FindCity(int? id) => Cities.FirstOrDefault(item => (int?)item["id"] == id);

        /// <summary>The seed's cities and notification settings, and its users' cities.</summary>
        private void LoadSettingsSeed(JsonObject seed)
        {
            Cities = seed["cities"]?.AsArray() ?? new JsonArray();
            HubSettings = seed["notificationSettings"]?.AsArray() ?? new JsonArray();
            foreach (var item in seed["users"].AsArray())
            {
                var user = FindUser((string)item["phone"]);
                user.CityId = (int?)item["cityId"];
            }
        }
    }
}

namespace Server.Api
{
    public static class SettingsApi
    {
        public class Settlement { public int? Id { get; set; } public string Name { get; set; } }
        public class ProfileRequest { public string Name { get; set; } public string Email { get; set; } public int TimeZoneDiff { get; set; } public Settlement Settlement { get; set; } }

        private static readonly Regex EmailPattern = new Regex(@"^[^@\s]+@[^@\s]+\.[^@\s]{2,}$");

        public static void Map(IEndpointRouteBuilder app)
        {
            var user = app.MapGroup("/Settings").RequireAuthorization();

            user.MapPost("/SaveMyProfile", SaveMyProfile);
            user.MapPost("/AddLearningComment", AddLearningComment);
        }

        /// <summary>Keeps the comment the user wrote on the training page; an empty one is refused.</summary>
        private static IResult AddLearningComment([FromBody] string comment, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            if (string.IsNullOrWhiteSpace(comment))
            {
                return Replies.Refused("Напишите комментарий");
            }

            lock (current.LearningComments)
            {
                current.LearningComments.Add(comment.Trim());
            }

            store.Console.WriteLine($"[training] user {current.Id} commented: {comment.Trim()}");
            return Replies.Ok();
        }

        /// <summary>
        /// Keeps the profile the app sends: a name is required and an e-mail (when given) must have
        /// a name, an @ and a domain; a settlement that is a known city becomes the user's city, and
        /// its region the user's region.
        /// </summary>
        private static IResult SaveMyProfile(ProfileRequest body, Store store, HttpContext context)
        {
            var current = store.CurrentUser(context);
            if (current == null)
            {
                return Results.Unauthorized();
            }

            if (string.IsNullOrWhiteSpace(body.Name))
            {
                return Replies.Refused("Укажите имя");
            }

            if (!string.IsNullOrEmpty(body.Email) && !EmailPattern.IsMatch(body.Email))
            {
                return Replies.Refused("Неверный формат почты");
            }

            var city = store.FindCity(body.Settlement?.Id);
            current.Name = body.Name.Trim();
            current.Email = body.Email;
            current.TimeZoneDiff = body.TimeZoneDiff;
            if (city != null)
            {
                current.CityId = (int)city["id"];
                current.RegionId = (int)city["regionId"];
            }

            store.Console.WriteLine($"[user] {current.Phone} saved the profile: {current.Name}, {current.Email}, {(string)city?["name"] ?? "same city"}");
            return Replies.Ok();
        }
    }
}
