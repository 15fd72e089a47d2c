/*
 * Holds start and end dates and returns the duration as an int in a requested unit.
 */
using EvvaRex.Modelos.Shared.Enums;
using System;

namespace EvvaRex.Modelos.Shared.Demanda
{
    public interface IDuration
    {
        DateTime StartDate { get; set; }
        DateTime EndDate { get; set; }

        int GetDuration(DurationUnit durationUnit);
        
    }
}
