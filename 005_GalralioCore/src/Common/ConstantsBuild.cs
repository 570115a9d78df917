using Galralio.Core.Enums;

namespace  Galralio.Core.Common
{
  public static class ConstantsBuild
  {
    #if DEBUG

    public const string DefaultLogin = null; 
    public const string DefaultPassword = null; 
    
    #else
    public const string DefaultLogin = null; 
    public const string DefaultPassword = null; 
    #endif
    public const string BaseHost = "https://galralio.example/";

    public static readonly TabMenuItemEnum DefaultTabbedPageTab = TabMenuItemEnum.Search;
}
}
