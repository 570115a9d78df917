/*
 * A general dictionary entry that implements INameList. It has an id and a name, plus optional
 * int, bool, string and date values, a code, a checked state and attached FakeDoorDataResponse
 * data.
 */
using System;
using Galralio.Core.Models.RestResponses.Tariffs;

namespace Galralio.Core.Models.Dto.Search
{
    public class DictionaryItemModelDto : INameList
    {
        public int? IntValue { get; set; }
        public bool? BoolValue { get; set; }
        public bool? Checked { get; set; }
        public string Value { get; set; }
        public string Code { get; set; }
        public DateTime? DateValue { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }
        public FakeDoorDataResponse Data { get; set; }
    }
}
