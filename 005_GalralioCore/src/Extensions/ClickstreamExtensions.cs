/*
 * Turns booleans into fixed text pairs, with ToText as the shared true/false selector for the
 * clickstream helpers.
 */
namespace Galralio.Core.Extensions;

public static class ClickstreamExtensions
{
    public static string ToOnOffClickstream(this bool value) => value.ToText("on", "off");

    public static string ToButtonClickClose(this bool value) => value.ToText("button_click", "close");

    public static string ToText(this bool value, string trueValue, string falseValue) => value ? trueValue : falseValue;
}
