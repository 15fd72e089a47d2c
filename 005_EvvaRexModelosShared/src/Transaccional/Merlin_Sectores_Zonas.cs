/*
 * Top level of the zone hierarchy: a zone id and name, plus an SQLite-ignored collection of its
 * sub-zones that the constructor starts empty so it can be enumerated at once.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Sectores_Zonas : BaseModel
    {
        private decimal _NumIdZona;
        public decimal NumIdZona
        {
            get => _NumIdZona;
            set => SetProperty(ref _NumIdZona, value);
        }

        private string _StrNombreZona;
        public string StrNombreZona
        {
            get => _StrNombreZona;
            set => SetProperty(ref _StrNombreZona, value);
        }

        /// <summary>
        /// Holds the objects only; each sub-zone's NumIdZona column ties it to this zone, and
        /// adding a sub-zone here does not set that value.
        /// </summary>
        private ObservableCollection<Merlin_Sectores_SubZonas> _Merlin_Sectores_SubZonas;
        [SQLite.Ignore()]
        public virtual ObservableCollection<Merlin_Sectores_SubZonas> Merlin_Sectores_SubZonas
        {
            get => _Merlin_Sectores_SubZonas;
            set => SetProperty(ref _Merlin_Sectores_SubZonas, value);
        }

        public Merlin_Sectores_Zonas()
        {
            Merlin_Sectores_SubZonas = new ObservableCollection<Merlin_Sectores_SubZonas>();
        }
    }
}
