/*
 * Describes the header of a PPS document: module, contract, document id and date, a value and its
 * tax, and an observable collection of PPSDetalle rows. Stored fields write through the inherited
 * SetProperty, while ValorTotal is read-only and derived from two of them.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.PPS
{
    public class PPSEncabezado : BaseModel
    {

        private int _IntIdModulo;

        public int IntIdModulo
        {
            get { return _IntIdModulo; }
            set { SetProperty(ref _IntIdModulo, value); }
        }

        private decimal _NumIdContrato;

        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato, value); }
        }

        private string _StrIdDocumento;

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }

        private DateTime _DatFechaDocumento;

        public DateTime DatFechaDocumento
        {
            get { return _DatFechaDocumento; }
            set { SetProperty(ref _DatFechaDocumento, value); }
        }

        private decimal _NumValor;

        public decimal NumValor
        {
            get { return _NumValor; }
            set { SetProperty(ref _NumValor, value); }
        }

        private decimal _NumValorImpuesto;

        public decimal NumValorImpuesto
        {
            get { return _NumValorImpuesto; }
            set { SetProperty(ref _NumValorImpuesto, value); }
        }

        /// <summary>
        /// Recomputed on each read from the two backing fields; for example, NumValor 1000 and
        /// NumValorImpuesto 190 give 1190. It has no setter and no field of its own.
        /// </summary>
        public decimal ValorTotal
        {
            get
            {
                return _NumValor + _NumValorImpuesto;
            }
        }

        /// <summary>
        /// This class never creates the collection, so Detalle is null until a caller assigns one.
        /// </summary>
        private ObservableCollection<PPSDetalle> _Detalle;

        public ObservableCollection<PPSDetalle> Detalle
        {
            get { return _Detalle; }
            set { SetProperty(ref _Detalle, value); }
        }
    }
}
