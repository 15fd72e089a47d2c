/*
 * Sub-zone row under a zone, carrying the zone id, its own sub-zone id and its name. It has an
 * SQLite-ignored reference up to the zone and a collection down to sectors, which the constructor
 * starts empty. Zones, sub-zones and sectors thus form three levels joined through NumIdZona and
 * NumIdSubZona.
 */
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using System.ComponentModel.DataAnnotations;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_Sectores_SubZonas : BaseModel
    {
        private decimal _NumIdZona;
        public decimal NumIdZona
        {
            get => _NumIdZona;
            set => SetProperty(ref _NumIdZona, value);
        }

        private decimal _NumIdSubZona;
        public decimal NumIdSubZona
        {
            get => _NumIdSubZona;
            set => SetProperty(ref _NumIdSubZona, value);
        }

        private string _StrNombreSubZona;
        public string StrNombreSubZona
        {
            get => _StrNombreSubZona;
            set => SetProperty(ref _StrNombreSubZona, value);
        }

        private ObservableCollection<Merlin_Sectores> _Merlin_Sectores;
        [SQLite.Ignore()]
        public virtual ObservableCollection<Merlin_Sectores> Merlin_Sectores
        {
            get => _Merlin_Sectores;
            set => SetProperty(ref _Merlin_Sectores, value);
        }

        /// <summary>
        /// Not stored and not synced with NumIdZona; the zone's Merlin_Sectores_SubZonas collection
        /// is a separate list that must be updated on its own.
        /// </summary>
        private Merlin_Sectores_Zonas _Merlin_Sectores_Zonas;
        [SQLite.Ignore()]
        public virtual Merlin_Sectores_Zonas Merlin_Sectores_Zonas
        {
            get => _Merlin_Sectores_Zonas;
            set => SetProperty(ref _Merlin_Sectores_Zonas, value);
        }

        public Merlin_Sectores_SubZonas()
        {
            Merlin_Sectores = new ObservableCollection<Merlin_Sectores>();
        }
    }
}
