/*
 * Optional flags and URLs that say whether to show the confidentiality and user agreement
 * documents.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.Dto.Account;

public class UserAgreementDto
{
    public bool? ShowConfidential { get; set; }
    public string? ConfidentialUrl { get; set; }
    public bool? ShowUserAgreement { get; set; }
    public string? UserAgreementUrl { get; set; }
}
