/*
 * Defines string keys, identifiers and titles for push notifications, with two helpers:
 * Identifiers.IsKnown checks an action id against the known set, and Titles.ById turns an id into
 * its Russian button title.
 */
using System.Linq;

namespace Galralio.Core.Common;

public static class ConstantsNotification
{
  public const int DefaultNotificationId = 1;
  public const string DefaultNotificationChannelId = "default_notification_channel";
  public const int ImageLoadingTimeout = 10_000;

  public static class Actions
  {
    public static class Identifiers
    {
      public const string Call = "call";
      public const string Open = "open";

      /// <summary>
      /// This array must list every identifier IsKnown should accept. A constant added above but
      /// left out here is reported as unknown.
      /// </summary>
      private static readonly string[] KnownIds =
      {
        Call,
        Open,
      };

      public static bool IsKnown(string id)
      {
        // Compares with string ==, which is ordinal and case-sensitive, so Call matches only call.
        // A null id matches nothing, so the method returns false.
        return KnownIds.Any(s => s == id);
      }
    }

    public static class Titles
    {
      private const string Call = "Позвонить";
      private const string Open = "Открыть";

      /// <summary>
      /// Returns the title for call or open and string.Empty for any other id, including null,
      /// which falls to the discard arm. The private Call and Open here are titles;
      /// Identifiers.Call and Identifiers.Open are the keys.
      /// </summary>
      public static string ById(string id)
      {
        return id switch
        {
          Identifiers.Call => Call,
          Identifiers.Open => Open,
          _ => string.Empty,
        };
      }
    }
  }

  public static class Altcraft
  {
    public const string Receive = "ack";
    public const string Open = "open";
  }

  public static class Categories
  {
    public const string CallOrOpen = "callOrOpen";
  }

  public static class Destination
  {
    public const string Webview = "webview";
    public const string Phone = "phone";
  }

  public static class Key
  {
    public const string Title = "title";
    public const string Body = "body";
    public const string Image = "image";

    public const string CustomActions = "custom_actions";

    public const string ActionIdentifier = "action_id";

    public const string OpenLink = "open_link";
    public const string OpenLinkDestination = "open_link_destination";

    public const string SenderType = "sender";

    public const string AltcraftLinks = "hub_link";

    public const string OpenLinkAnalytics = "open_link_analytics";

    public const string WebviewTitle = "webview_title";

    public const string PushId = "push_id";
    public const string PushIds = "push_ids";
    public const string PushGuid = "push_guid";

    /// <summary>
    /// These two keys are written as dotted paths, unlike the single-word keys above.
    /// </summary>
    public const string ApsAlertTitle = "aps.alert.title";
    public const string ApsAlertBody = "aps.alert.body";
  }

  public static class Sender
  {
    public const string Altcraft = "altcraft";
    public const string Galralio = "galralio";
  }
}
