/*
 * Models one chart entry, with IdGrama, GramaMovimientoId, GramaIdPieza and IdParte as decimals,
 * IdSimbolo as a short, and [Ignore]d navigation to the symbol, the header, the part type, the
 * chart-type detail and worksheet rows. Because it implements IDatosGramaDetalle, a header's
 * GramaDetalle can cast each of its entries without failing.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Gramas_Movimiento : BaseModel, IDatosGramaDetalle
    {
        private decimal _IdGrama;
        private decimal _GramaMovimientoId;
        private decimal _GramaIdPieza;
        private decimal _IdParte;
        private short _IdSimbolo;
        private Merlin_Simbolos _Merlin_Simbolos;
        private EvvaRex_Gramas_Encabezado _EvvaRex_Gramas_Encabezado;
        private EvvaRex_Gramas_Partes_Tipos _EvvaRex_Gramas_Partes_Tipos;
        private EvvaRex_Gramas_Tipos_Detalle _EvvaRex_Gramas_Tipos_Detalle;
        private ObservableCollection<Merlin_Citas_HojaDeTrabajo> _Merlin_Citas_HojaDeTrabajo;

        /// <summary>
        /// Only the worksheet collection is created here. The four single navigations stay null
        /// until assigned, so code that reads them after a plain load must check for null.
        /// </summary>
        public EvvaRex_Gramas_Movimiento()
        {
            Merlin_Citas_HojaDeTrabajo = new ObservableCollection<Merlin_Citas_HojaDeTrabajo>();
        }

        public decimal IdGrama
        {
            get { return _IdGrama; }
            set { SetProperty(ref _IdGrama, value); }
        }

        public decimal GramaMovimientoId
        {
            get { return _GramaMovimientoId; }
            set { SetProperty(ref _GramaMovimientoId, value); }
        }

        public decimal GramaIdPieza
        {
            get { return _GramaIdPieza; }
            set { SetProperty(ref _GramaIdPieza, value); }
        }

        public decimal IdParte
        {
            get { return _IdParte; }
            set { SetProperty(ref _IdParte, value); }
        }

        /// <summary>
        /// A short, so symbol ids are limited to -32768 through 32767, a narrower range than the
        /// decimal ids beside it.
        /// </summary>
        public short IdSimbolo
        {
            get { return _IdSimbolo; }
            set { SetProperty(ref _IdSimbolo, value); }
        }

        [Ignore()]
        public virtual Merlin_Simbolos Merlin_Simbolos
        {
            get { return _Merlin_Simbolos; }
            set { SetProperty(ref _Merlin_Simbolos, value); }
        }

        /// <summary>
        /// Setting this does not add the entry to the header's EvvaRex_Gramas_Movimiento
        /// collection; the two sides are kept separately by whoever builds the objects.
        /// </summary>
        [Ignore()]
        public virtual EvvaRex_Gramas_Encabezado EvvaRex_Gramas_Encabezado
        {
            get { return _EvvaRex_Gramas_Encabezado; }
            set { SetProperty(ref _EvvaRex_Gramas_Encabezado, value); }
        }

        [Ignore()]
        public virtual EvvaRex_Gramas_Partes_Tipos EvvaRex_Gramas_Partes_Tipos
        {
            get { return _EvvaRex_Gramas_Partes_Tipos; }
            set { SetProperty(ref _EvvaRex_Gramas_Partes_Tipos, value); }
        }

        [Ignore()]
        public virtual EvvaRex_Gramas_Tipos_Detalle EvvaRex_Gramas_Tipos_Detalle
        {
            get { return _EvvaRex_Gramas_Tipos_Detalle; }
            set { SetProperty(ref _EvvaRex_Gramas_Tipos_Detalle, value); }
        }

        [Ignore()]
        public virtual ObservableCollection<Merlin_Citas_HojaDeTrabajo> Merlin_Citas_HojaDeTrabajo
        {
            get { return _Merlin_Citas_HojaDeTrabajo; }
            set { SetProperty(ref _Merlin_Citas_HojaDeTrabajo, value); }
        }
    }
}
