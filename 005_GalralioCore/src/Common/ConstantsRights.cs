/*
 * Holds two right names as string constants: search and market.
 */
namespace  Galralio.Core.Common
{
  public class ConstantsRights
  {
    public const string Search = "search";
    public const string Market = "market";
  }
}
