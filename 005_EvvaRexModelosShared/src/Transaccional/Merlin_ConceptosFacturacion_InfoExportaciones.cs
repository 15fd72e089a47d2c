/*
 * Holds export data for one concept: a tariff code, several alternative names, a group code and a
 * maximum export time, plus creation and modification audit fields. Every scalar property is
 * stored as a column. The concept object itself is only an in-memory [Ignore] reference that
 * starts null. The row is tied to its concept through the decimal NumIdConcepto alone.
 */
using System;
using SQLite;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    /// <summary>
    /// Cadena Tabla
    /// Merlin.dbo.Merlin_ConceptosFacturacion_InfoExportaciones
    /// </summary>
    public class Merlin_ConceptosFacturacion_InfoExportaciones : BaseModel
    {
        private decimal _NumIdConcepto;
        private string _StrHTSCodigoArancelario;
        private string _StrNombreEstandarizado;
        private string _StrCodigoGenerico;
        private string _StrNombrePopular;
        private string _StrUsuarioCrea;
        /// <summary>
        /// The creation date is non-nullable and reads as DateTime.MinValue until set. The
        /// modification date is nullable, so an unmodified row can leave it null.
        /// </summary>
        private DateTime _DatFechaCrea;
        private string _StrUsuarioModifica;
        private DateTime? _DatFechaModifica;
        private string _StrNombreResumido;
        private string _GrupoSpp;
        /// <summary>
        /// The setter accepts any int, zero and negative values included. No member here checks the
        /// range.
        /// </summary>
        private int _TiempoMaxExportarDias;
        private Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); } 

        public string StrHTSCodigoArancelario { get => _StrHTSCodigoArancelario; set => SetProperty(ref _StrHTSCodigoArancelario, value); } 

        public string StrNombreEstandarizado { get => _StrNombreEstandarizado; set => SetProperty(ref _StrNombreEstandarizado, value); } 

        public string StrCodigoGenerico { get => _StrCodigoGenerico; set => SetProperty(ref _StrCodigoGenerico, value); } 

        public string StrNombrePopular { get => _StrNombrePopular; set => SetProperty(ref _StrNombrePopular, value); } 

        public string StrUsuarioCrea { get => _StrUsuarioCrea; set => SetProperty(ref _StrUsuarioCrea, value); } 

        public DateTime DatFechaCrea { get => _DatFechaCrea; set => SetProperty(ref _DatFechaCrea, value); } 

        public string StrUsuarioModifica { get => _StrUsuarioModifica; set => SetProperty(ref _StrUsuarioModifica, value); } 

        public DateTime? DatFechaModifica { get => _DatFechaModifica; set => SetProperty(ref _DatFechaModifica, value); } 

        public string StrNombreResumido { get => _StrNombreResumido; set => SetProperty(ref _StrNombreResumido, value); } 

        public string GrupoSpp { get => _GrupoSpp; set => SetProperty(ref _GrupoSpp, value); } 

        public int TiempoMaxExportarDias { get => _TiempoMaxExportarDias; set => SetProperty(ref _TiempoMaxExportarDias, value); }

        /// <summary>
        /// Nothing in this class sets it, so it is null until assigned. Assigning it does not
        /// update NumIdConcepto, and [Ignore] keeps it out of the stored row.
        /// </summary>
        [Ignore]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion { get => _Merlin_ConceptosFacturacion; set => SetProperty(ref _Merlin_ConceptosFacturacion, value); } 

    }
}
