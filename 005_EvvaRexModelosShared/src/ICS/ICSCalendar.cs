/*
 * Header values and event list of one calendar, written by IcsFuncs.GenerateICS into the VCALENDAR
 * block. Events stays null unless CreateCalendar or AddEvent sets it.
 */
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.ICS
{
    public class IcsCalendar
    {
        public string ProdId { get; set; }
        public string Version { get; set; }
        public string CalSacale { get; set; }
        public string Method { get; set; }
        public string CalName { get; set; }
        public string TimeZone { get; set; }
        public string CalDesc { get; set; }
        public List<IcsEvent> Events { get; set; }
    }


}
