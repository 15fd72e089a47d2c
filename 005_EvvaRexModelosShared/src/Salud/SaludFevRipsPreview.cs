/*
 * Returns a preview as summary counters plus one entry per cita. The entry records whether it
 * passed, its draft Consulta and its errors. The lists start empty, and the counters are set
 * separately rather than derived from Citas.
 */
using System;
using System.Collections.Generic;

namespace EvvaRex.Modelos.Shared.Salud
{
    public class SaludFevRipsPreview
    {
        public Int32 TotalCitas { get; set; }
        public Int32 TotalOk { get; set; }
        public Int32 TotalErrores { get; set; }
        public List<SaludFevRipsPreviewCita> Citas { get; set; } = new List<SaludFevRipsPreviewCita>();
    }

    public class SaludFevRipsPreviewCita
    {
        public Decimal NumIdCita { get; set; }
        public Boolean Ok { get; set; }
        public Rips.Consulta DraftConsulta { get; set; }
        public List<Base.InfoEstado> Errores { get; set; } = new List<Base.InfoEstado>();
    }
}
