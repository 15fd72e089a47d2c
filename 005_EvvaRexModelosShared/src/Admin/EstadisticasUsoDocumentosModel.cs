/*
 * Groups the per-document usage statistics and the available-consecutive rows for one view, along
 * with a current date, a TestMode flag and two nullable warning flags.
 */
using System;
using System.Collections.Generic;
using EvvaRex.Modelos.Shared.Transaccional;

namespace EvvaRex.Modelos.Shared.Admin
{
    public class EstadisticasUsoDocumentosModel
    {
        public bool TestMode { get; set; }
        public List<EstadisticaUsoDocumentos> EstadisiticasUso { get; set; }

        public List<ConsecutivosDisponibles> ConsecutivosDisponibles { get; set; }

        public DateTime FechaActual { get; set; }

        public bool? ProximoAgotarConsecutivos { get; set; }
        public bool? ProximoVencerFecha { get; set; }
    }
}
