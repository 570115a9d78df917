/*
 * A time zone entry made of an id, a name and an integer value, exposed through INameList.
 */
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.Dto.Account;

public class TimeZoneDto : INameList
{
    public int Id { get; set; }

    public string Name { get; set; } = default!;

    public int Value { get; set; }
}
