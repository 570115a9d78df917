/*
 * Describes one advert history event: its time, display text, price at that point and a comment,
 * all optional.
 */
using System;
using System.Text.Json.Serialization;

namespace Galralio.Core.Models.Dto.Search
{
    public class AdvertHistoryDto
    {
	 public DateTime? EventTime { get; set; }


	 public string? TimeText { get; set; }


	 public int? Price { get; set; }


	 public string? Comment { get; set; }
    }
}
