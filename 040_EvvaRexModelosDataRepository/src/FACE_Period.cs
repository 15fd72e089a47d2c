/*
 * A date range whose start and end may each be null.
 */
using System;

namespace EvvaRex.Modelos.DataRepository
{
    public class FACE_Period
    {
        public DateTime? StartDate { get; set; }
        public DateTime? EndDate { get; set; }

    }
}
