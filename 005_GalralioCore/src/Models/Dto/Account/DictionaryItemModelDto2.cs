/*
 * A general item that can carry an int, bool, string or date value, all optional. Name starts as
 * null even though its type is non-nullable.
 */
namespace Galralio.Core.Models.Dto.Account;

using System;
using System.Text.Json.Serialization;

public class DictionaryItemModelDto2
{
    public int? Id { get; set; }
    public int? IntValue { get; set; }
    public bool? BoolValue { get; set; }
    public string Name { get; set; } = default!;
    public bool? Checked { get; set; }
    public string? Value { get; set; }
    public string? Code { get; set; }
    public DateTime? DateValue { get; set; }
}
