/*
 * One calendar event. GenerateICS writes each property as one VEVENT line: start and end follow
 * the chosen date mode, and the other times always carry date and hour. AddEvent assigns Sequence.
 */
using System;
namespace EvvaRex.Modelos.Shared.ICS
{
    public class IcsEvent
    {
        public DateTime DtStart { get; set; }
        public DateTime DtEnd { get; set; }
        public DateTime DtStamp { get; set; }
        public string Uid { get; set; }
        public DateTime Created { get; set; }
        public string Description { get; set; }
        public DateTime LasModified { get; set; }
        public string Location { get; set; }
        public int Sequence { get; set; }
        public string Status { get; set; }
        public string Summary { get; set; }
        public string Transp { get; set; }
        public string Categories { get; set; }
    }
}
