/*
 * Model of a public service row keyed by the string IdServicio and tied to a billing concept
 * through NumIdConcepto. It holds three independent charge flags and two decimal bases for
 * proportional charging. Every setter goes through BaseModel.SetProperty. The
 * Merlin_ConceptosFacturacion object is Ignore-marked, so only NumIdConcepto is stored.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_PH_ServiciosPublicos : BaseModel
    {
        string _IdServicio;
        public string IdServicio
        {
            get { return _IdServicio; }
            set { SetProperty(ref _IdServicio, value); }
        }
        decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value); }
        }
        /// <summary>
        /// CobroPorConsumo, CobroProporcional and CobroFijo are separate bools. Nothing here stops
        /// more than one, or none, from being true at the same time.
        /// </summary>
        bool _CobroPorConsumo;
        public bool CobroPorConsumo
        {
            get { return _CobroPorConsumo; }
            set { SetProperty(ref _CobroPorConsumo, value); }
        }
        bool _CobroProporcional;
        public bool CobroProporcional
        {
            get { return _CobroProporcional; }
            set { SetProperty(ref _CobroProporcional, value); }
        }
        bool _CobroFijo;
        public bool CobroFijo
        {
            get { return _CobroFijo; }
            set { SetProperty(ref _CobroFijo, value); }
        }
        decimal _ValorBaseProporcion;
        public decimal ValorBaseProporcion
        {
            get { return _ValorBaseProporcion; }
            set { SetProperty(ref _ValorBaseProporcion, value); }
        }
        decimal _AreaBaseProporcion;
        public decimal AreaBaseProporcion
        {
            get { return _AreaBaseProporcion; }
            set { SetProperty(ref _AreaBaseProporcion, value); }
        }
        /// <summary>
        /// Starts null and is not filled from NumIdConcepto by this class. Setting it does not
        /// change NumIdConcepto either.
        /// </summary>
        Merlin_ConceptosFacturacion _Merlin_ConceptosFacturacion;
        [IgnoreAttribute]
        public virtual Merlin_ConceptosFacturacion Merlin_ConceptosFacturacion
        {
            get { return _Merlin_ConceptosFacturacion; }
            set { SetProperty(ref _Merlin_ConceptosFacturacion, value); }
        }
    }
}
