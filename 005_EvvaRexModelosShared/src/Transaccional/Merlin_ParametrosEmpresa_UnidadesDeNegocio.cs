/*
 * Holds the data of one Merlin_ParametrosEmpresa_UnidadesDeNegocio record. Every property writes
 * its private backing field through SetProperty, which is inherited from BaseModel. The two
 * collection properties link this record to related Merlin_MovimientoDocumentosFacturacion_Enc and
 * Merlin_ParametrosEmpresa_CentrosDeCosto objects. They are marked SQLite.Ignore, so sqlite-net
 * does not map them to table columns, and they must be filled in by whatever code loads the
 * related rows.
 */
using System;
using System.Collections.ObjectModel;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_ParametrosEmpresa_UnidadesDeNegocio : BaseModel
    {
        /// <summary>
        /// The constructor starts a new instance with two empty, non-null collections, so callers
        /// can Add to them at once. The setters can still replace these collections or set them to
        /// null later.
        /// </summary>
        public Merlin_ParametrosEmpresa_UnidadesDeNegocio()
        {
            Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
            Merlin_ParametrosEmpresa_CentrosDeCosto = new ObservableCollection<Merlin_ParametrosEmpresa_CentrosDeCosto>();
        }

        /// <summary>
        /// Every property follows the same pattern: a private field, a getter that returns the
        /// field, and a setter that goes through SetProperty rather than assigning the field
        /// directly.
        /// </summary>
        private int _IntIdUnidadDeNegocio;
        public int IntIdUnidadDeNegocio
        {
            get => _IntIdUnidadDeNegocio;
            set => SetProperty(ref _IntIdUnidadDeNegocio, value);
        }

        private string _StrNombreUnidadDeNegocio;
        public string StrNombreUnidadDeNegocio
        {
            get => _StrNombreUnidadDeNegocio;
            set => SetProperty(ref _StrNombreUnidadDeNegocio, value);
        }

        private DateTime _DatFechaCrea;
        public DateTime DatFechaCrea
        {
            get => _DatFechaCrea;
            set => SetProperty(ref _DatFechaCrea, value);
        }

        private string _StrUsuarioCrea;
        public string StrUsuarioCrea
        {
            get => _StrUsuarioCrea;
            set => SetProperty(ref _StrUsuarioCrea, value);
        }

        /// <summary>
        /// The creation date is a plain DateTime, so an unset value reads as DateTime.MinValue. The
        /// modification date is nullable, so null stands for "never set".
        /// </summary>
        private DateTime? _DatFechaModifica;
        public DateTime? DatFechaModifica
        {
            get => _DatFechaModifica;
            set => SetProperty(ref _DatFechaModifica, value);
        }

        private string _StrUsuarioModifica;
        public string StrUsuarioModifica
        {
            get => _StrUsuarioModifica;
            set => SetProperty(ref _StrUsuarioModifica, value);
        }

        /// <summary>
        /// Nullable bool, so this flag has three states: null, true and false. Code that reads it
        /// must handle null separately from false.
        /// </summary>
        private bool? _BitSoloCentrosDeCostosDeLaUnidad;
        public bool? BitSoloCentrosDeCostosDeLaUnidad
        {
            get => _BitSoloCentrosDeCostosDeLaUnidad;
            set => SetProperty(ref _BitSoloCentrosDeCostosDeLaUnidad, value);
        }

        /// <summary>
        /// The type is decimal? even though the name starts with Int, so the value can hold
        /// fractions and can be null.
        /// </summary>
        private decimal? _IntPorcentajeCifAsignado;
        public decimal? IntPorcentajeCifAsignado
        {
            get => _IntPorcentajeCifAsignado;
            set => SetProperty(ref _IntPorcentajeCifAsignado, value);
        }

        private string _StrCodigoCentroDeCostos;
        public string StrCodigoCentroDeCostos
        {
            get => _StrCodigoCentroDeCostos;
            set => SetProperty(ref _StrCodigoCentroDeCostos, value);
        }

        private ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        /// <summary>
        /// sqlite-net skips properties marked Ignore when it creates tables or reads and writes
        /// rows, so this collection is never filled by a table query on this class.
        /// </summary>
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }

        private ObservableCollection<Merlin_ParametrosEmpresa_CentrosDeCosto> _Merlin_ParametrosEmpresa_CentrosDeCosto;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_ParametrosEmpresa_CentrosDeCosto> Merlin_ParametrosEmpresa_CentrosDeCosto
        {
            get { return _Merlin_ParametrosEmpresa_CentrosDeCosto; }
            set { SetProperty(ref _Merlin_ParametrosEmpresa_CentrosDeCosto, value); }
        }
    }
}
