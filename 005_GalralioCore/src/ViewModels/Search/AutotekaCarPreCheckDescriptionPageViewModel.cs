/*
 * Page model that exposes two description lines, made by splitting one semicolon-separated string.
 */
using Galralio.Core.ViewModels.Base;
using System;
using Galralio.Core.Extensions;

namespace Galralio.Core.ViewModels.Search;

public class AutotekaCarPreCheckDescriptionPageViewModel : BasePageViewModel
{
    public AutotekaCarPreCheckDescriptionPageViewModel()
    {
        OwnersCountGreenDescriptions = "совпадает с ГИБДД;не совпадает с ГИБДД (в\u00A0объявлении владельцев указано больше, чем в\u00A0ПТС)".Split(';').VerifyToArray();
    }

    public string[] OwnersCountGreenDescriptions { get; }
}
