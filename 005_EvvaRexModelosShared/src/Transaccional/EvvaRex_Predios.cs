/*
 * Model of a land plot linked to a third party by IdTercero. It holds decimal ids for the plot and
 * its sector, a geographic code, an owner flag, an animal count, the extension and a name. Scalar
 * values go through BaseModel.SetProperty and are stored. The single Merlin_Contratos reference is
 * Ignore-marked and starts null.
 */
using EvvaRex.Modelos.Shared.Base;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Predios : BaseModel
    {
        decimal _IdTercero;
        public decimal IdTercero
        {
            get { return _IdTercero; }
            set { SetProperty(ref _IdTercero, value); }
        }
        decimal _IdPredio;
        public decimal IdPredio
        {
            get { return _IdPredio; }
            set { SetProperty(ref _IdPredio, value); }
        }
        decimal _IdSectorPredio;
        public decimal IdSectorPredio
        {
            get { return _IdSectorPredio; }
            set { SetProperty(ref _IdSectorPredio, value); }
        }
        string _CodigoGeoPredio;
        public string CodigoGeoPredio
        {
            get { return _CodigoGeoPredio; }
            set { SetProperty(ref _CodigoGeoPredio, value); }
        }
        /// <summary>
        /// Propietario defaults to false on a new instance, so an unset plot reads as not owned.
        /// </summary>
        bool _Propietario;
        public bool Propietario
        {
            get { return _Propietario; }
            set { SetProperty(ref _Propietario, value); }
        }
        decimal _CantidadAnimalesProductiva;
        public decimal CantidadAnimalesProductiva
        {
            get { return _CantidadAnimalesProductiva; }
            set { SetProperty(ref _CantidadAnimalesProductiva, value); }
        }
        decimal _ExtensionPredio;
        public decimal ExtensionPredio
        {
            get { return _ExtensionPredio; }
            set { SetProperty(ref _ExtensionPredio, value); }
        }
        string _Nombre;
        public string Nombre
        {
            get { return _Nombre; }
            set { SetProperty(ref _Nombre, value); }
        }
        /// <summary>
        /// EvvaRex_PH_Inmuebles holds a collection of contracts, but this side holds one contract
        /// object. No id field here records which contract it is, so the link exists only while the
        /// object is assigned in memory.
        /// </summary>
        Merlin_Contratos _Merlin_Contratos;
        [IgnoreAttribute]
        public virtual Merlin_Contratos Merlin_Contratos
        {
            get { return _Merlin_Contratos; }
            set { SetProperty(ref _Merlin_Contratos, value); }
        }
    }
}
