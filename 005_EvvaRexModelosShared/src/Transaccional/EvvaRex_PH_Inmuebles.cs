/*
 * Model of a property unit. Its scalar values are the id, type id, name, area, price list number
 * and two decimal amounts, each kept in a backing field that is written only through
 * BaseModel.SetProperty. Three navigation properties carry the SQLite Ignore attribute, so they
 * are never stored as columns. The constructor fills Merlin_Contratos with an empty collection.
 * Merlin_ListasPrecios and EvvaRex_PH_TipoInmueble start as null until code assigns them.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_PH_Inmuebles : BaseModel
    {
        public EvvaRex_PH_Inmuebles()
        {
            // Creating the collection up front lets callers add contracts at once without a null
            // check. A later set can still replace it, including with null.
            Merlin_Contratos = new ObservableCollection<Merlin_Contratos>();
        }

        decimal _IdInmueble;
        public decimal IdInmueble
        {
            get { return _IdInmueble; }
            set { SetProperty(ref _IdInmueble, value); }
        }
        /// <summary>
        /// IdTipoInmueble and the EvvaRex_PH_TipoInmueble object are held separately. Setting one
        /// never updates the other.
        /// </summary>
        int _IdTipoInmueble;
        public int IdTipoInmueble
        {
            get { return _IdTipoInmueble; }
            set { SetProperty(ref _IdTipoInmueble, value); }
        }
        string _NombreInMueble;
        public string NombreInMueble
        {
            get { return _NombreInMueble; }
            set { SetProperty(ref _NombreInMueble, value); }
        }
        decimal _AreaM2;
        public decimal AreaM2
        {
            get { return _AreaM2; }
            set { SetProperty(ref _AreaM2, value); }
        }
        /// <summary>
        /// ListaPreciosEESSPP is a plain int beside the Merlin_ListasPrecios object. As with the
        /// type pair, neither setter updates the other.
        /// </summary>
        int _ListaPreciosEESSPP;
        public int ListaPreciosEESSPP
        {
            get { return _ListaPreciosEESSPP; }
            set { SetProperty(ref _ListaPreciosEESSPP, value); }
        }
        decimal _ValorAdmon;
        public decimal ValorAdmon
        {
            get { return _ValorAdmon; }
            set { SetProperty(ref _ValorAdmon, value); }
        }
        decimal _ValorFijoEESSPP;
        public decimal ValorFijoEESSPP
        {
            get { return _ValorFijoEESSPP; }
            set { SetProperty(ref _ValorFijoEESSPP, value); }
        }
        /// <summary>
        /// Ignore keeps contracts out of this table, so they are loaded and saved apart from this
        /// row. Adding one here does not link it back to this unit.
        /// </summary>
        ObservableCollection<Merlin_Contratos> _Merlin_Contratos;
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_Contratos> Merlin_Contratos
        {
            get { return _Merlin_Contratos; }
            set { SetProperty(ref _Merlin_Contratos, value); }
        }
        Merlin_ListasPrecios _Merlin_ListasPrecios;
        [IgnoreAttribute]
        public virtual Merlin_ListasPrecios Merlin_ListasPrecios
        {
            get { return _Merlin_ListasPrecios; }
            set { SetProperty(ref _Merlin_ListasPrecios, value); }
        }
        EvvaRex_PH_TipoInmueble _EvvaRex_PH_TipoInmueble;
        [IgnoreAttribute]
        public virtual EvvaRex_PH_TipoInmueble EvvaRex_PH_TipoInmueble
        {
            get { return _EvvaRex_PH_TipoInmueble; }
            set { SetProperty(ref _EvvaRex_PH_TipoInmueble, value); }
        }
    }
}
