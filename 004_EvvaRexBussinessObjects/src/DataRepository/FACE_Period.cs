/*
 * A date range whose start and end can each be absent.
 */
using System;

namespace EvvaRex.BussinessObjects.DataRepository
{
    public class FACE_Period
    {
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }
    }
}
