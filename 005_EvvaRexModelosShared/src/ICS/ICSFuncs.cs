/*
 * Builds iCalendar text in memory and writes it to an .ics file. CreateCalendar fills fixed header
 * values and an empty event list, and AddEvent appends events. GenerateICS then writes the
 * VCALENDAR header, one VEVENT per event in start order, and the closing line, and saves the file.
 * Dates go through the ToZulu extension with a fixed time zone id, and the free text of three
 * fields is escaped first.
 */
using EvvaRex.Modelos.Shared.Enums;
using EvvaRex.Modelos.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace EvvaRex.Modelos.Shared.ICS
{
    public static class IcsFuncs
    {

        /// <summary>
        /// Lines end with CR LF, as the iCalendar format requires.
        /// </summary>
        private static string Sep { get; set; } = "\r\n";

        /// <summary>
        /// Backslash is doubled first so that the escapes added after it are not doubled again. For
        /// example, "a,b;c" becomes "a\,b\;c", and any newline style becomes the two characters \n.
        /// Null returns null, which appends as nothing.
        /// </summary>
        private static string EscapeText(string value)
        {
            if (value == null) return value;
            return value.Replace("\\", "\\\\").Replace(";", "\\;").Replace(",", "\\,")
                .Replace("\r\n", "\\n").Replace("\n", "\\n").Replace("\r", "\\n");
        }

        public static IcsCalendar CreateCalendar(string name, string calDesc, string timeZone = "America/Bogota")
        {
            var calendar = new IcsCalendar {
                ProdId = "-//Google Inc//Google Calendar 70.9054//EN",
                Version = "2.0",
                CalSacale = "GREGORIAN",
                Method = "PUBLISH",
                CalName = name,
                TimeZone = timeZone,
                CalDesc = calDesc,
                Events = new List<IcsEvent>()
            };

            return calendar;
        }


        public static IcsCalendar AddEvent(this IcsCalendar calendar, IcsEvent myEvent)
        {
            // A calendar not made by CreateCalendar may have null Events.
            calendar.Events = calendar.Events ?? new List<IcsEvent>();
            calendar.Events.Add(myEvent);

            return calendar;
        }


        public static IcsCalendar AddEvent(this IcsCalendar calendar, DateTime starts, DateTime end, string uid, string description, string summary, string location, string categories, string status = "CONFIRMED")
        {
            calendar.Events = calendar.Events ?? new List<IcsEvent>();
            // Sequence continues from the highest value in the whole calendar, not per event:
            // existing sequences 1 and 4 give 5.
            var lastSequence = calendar.Events.Count == 0 ? 0 : calendar.Events.Max(x => x.Sequence);

            var @event = new IcsEvent
            {
                DtStart = starts,
                DtEnd = end,
                DtStamp = DateTime.Now,
                Uid = uid,
                Created = DateTime.Now,
                Description = description,
                LasModified = DateTime.Now,
                Location = location,
                Sequence = lastSequence + 1,
                Status = status,
                Summary = summary,
                Categories = categories,
                Transp = "OPAQUE",
            };

            return calendar.AddEvent(@event);
        }


        /// <summary>
        /// Today writes DTSTART and DTEND as dates only, and any other mode writes date and hour.
        /// Events must not be null. The method returns true whenever it finishes, and a failed file
        /// write throws instead.
        /// </summary>
        public static bool GenerateICS(this IcsCalendar calendar, string folderPath, ManejoDeLaHora manejoDeLa)
        {
            var datePart = manejoDeLa == ManejoDeLaHora.Today ? DatePart.Date : DatePart.DateAndHour;
            StringBuilder sb = new StringBuilder();

            FirstPart();

            foreach (var myEvent in calendar.Events.OrderBy(o => o.DtStart)) { SecondPart(myEvent); }

            LastPart();
            CreateFile();
            return true;

            void FirstPart()
            {
                sb.Append("BEGIN:VCALENDAR" + Sep);
                sb.Append("PRODID:" + calendar.ProdId + Sep);
                sb.Append("VERSION:" + calendar.Version + Sep);
                sb.Append("CALSCALE:" + calendar.CalSacale + Sep);
                sb.Append("METHOD:" + calendar.Method + Sep);
                sb.Append("X-WR-CALNAME:" + calendar.CalName + Sep);
                sb.Append("X-WR-TIMEZONE:" + calendar.TimeZone + Sep);
                sb.Append("X-WR-CALDESC:" + calendar.CalDesc + Sep);
            }


            void SecondPart(IcsEvent myEvent)
            {
                sb.Append("BEGIN:VEVENT" + Sep);
                // Date-only values carry the VALUE=DATE parameter that iCalendar uses for values
                // without a time.
                var valueType = datePart == DatePart.Date ? ";VALUE=DATE" : "";
                sb.Append("DTSTART" + valueType + ":" + (myEvent.DtStart.ToZulu(datePart, "SA Pacific Standard Time") + Sep));
                sb.Append("DTEND" + valueType + ":" + (myEvent.DtEnd.ToZulu(datePart, "SA Pacific Standard Time") + Sep));
                // Stamp, creation and modification times are always written with date and hour,
                // whatever the mode.
                sb.Append("DTSTAMP:" + (myEvent.DtStamp.ToZulu(DatePart.DateAndHour, "SA Pacific Standard Time") + Sep));
                sb.Append("UID:" + myEvent.Uid + Sep);
                sb.Append("CREATED:" + (myEvent.Created.ToZulu(DatePart.DateAndHour, "SA Pacific Standard Time") + Sep));
                sb.Append("DESCRIPTION:" + EscapeText(myEvent.Description) + Sep);
                sb.Append("LAST-MODIFIED:" + (myEvent.LasModified.ToZulu(DatePart.DateAndHour, "SA Pacific Standard Time") + Sep));
                sb.Append("LOCATION:" + EscapeText(myEvent.Location) + Sep);
                sb.Append($"SEQUENCE:{myEvent.Sequence}{Sep}");
                sb.Append("STATUS:" + myEvent.Status + Sep);
                sb.Append("SUMMARY:" + EscapeText(myEvent.Summary) + Sep);
                sb.Append("TRANSP:" + myEvent.Transp + Sep);
                // Unlike description, location and summary, Uid and Categories are written without
                // escaping.
                sb.Append("CATEGORIES:" + myEvent.Categories + Sep);
                sb.Append("END:VEVENT" + Sep);
            }


            void CreateFile()
            {
                // The file name is CalName lowercased, passed through RemoveSpecials and trimmed,
                // so calendars whose names map to the same text write to the same file.
                // File.WriteAllText overwrites an existing file, and a null CalName throws.
                var fullFileName = Path.Combine(folderPath, calendar.CalName.ToLower().RemoveSpecials().Trim() + ".ics");
                File.WriteAllText(fullFileName, sb.ToString());
            }


            void LastPart()
            {
                sb.Append("END:VCALENDAR" + Sep);
            }
        }

    }
}
