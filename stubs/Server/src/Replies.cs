// Stand-in for the marketplace backend: the reply shapes it answers with (BaseResponse with
// success/message/errorType/data, the error body the app's RestExceptionFactory reads) and the
// cookie sign-in the app keeps as ".AspNetCore.Cookies".
using System.Collections.Generic;
using System.Security.Claims;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Http;

namespace Server
{
    public static class Replies
    {
        public static IResult Ok() => Results.Json(new { success = true });

        public static IResult Ok(object data) => Results.Json(new { success = true, data });

        /// <summary>
        /// 400 with a BaseResponse body; the app shows its message.
        /// </summary>
        public static IResult Refused(string message) =>
            Results.Json(new { success = false, message }, statusCode: StatusCodes.Status400BadRequest);

        /// <summary>
        /// 200 with success false and an error type, for answers the app reads from the body (e.g.
        /// the outgoing-call check that is still waiting).
        /// </summary>
        public static IResult NotYet(int errorType, string message = null) =>
            Results.Json(new { success = false, message, errorType });

        public static Task SignInAsync(HttpContext context, User user)
        {
            var identity = new ClaimsIdentity(new List<Claim>
            {
                new Claim(ClaimTypes.NameIdentifier, user.Id.ToString()),
                new Claim(ClaimTypes.MobilePhone, user.Phone)
            }, CookieAuthenticationDefaults.AuthenticationScheme);
            return context.SignInAsync(CookieAuthenticationDefaults.AuthenticationScheme, new ClaimsPrincipal(identity),
                new AuthenticationProperties { IsPersistent = true });
        }
    }
}
