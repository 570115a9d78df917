using System;

namespace Galralio.Core.Models.Dto.Calendar
{
    /// <summary>
    /// DTO of the calendar event
    /// </summary>
    public class CalendarEventDto
    {
        /// <summary>
        /// Calendar event identifier
        /// </summary>
        public Int32 Id { get; set; }
        
        /// <summary>
        /// Event visit date
        /// </summary>
        public DateTime Date { get; set; }
        
        /// <summary>
        /// Favorite advert identifier
        /// </summary>
        public Int32 FavoriteId { get; set; }
        
        /// <summary>
        /// Evaluater id
        /// </summary>
        public Int32 EvaluaterId { get; set; }

        /// <summary>
        /// Evaluater name
        /// </summary>
        public String EvaluaterName { get; set; }

        /// <summary>
        /// Comment to the event
        /// </summary>
        public String Comment { get; set; }

        /// <summary>
        /// Client's time zone offset relative to the server time zone.
        /// </summary>
        public Int32 TimeZoneOffset { get; set; }
    }
}
