/*
 * Data model for a lodging type: an integer id, a description, a concept id, a per-guest rate
 * flag, and creation and change audit fields. It holds one in-memory collection of
 * Merlin_BR_Mesas, marked SQLite.Ignore.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.Collections.ObjectModel;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Hotel_TipoAlojamiento : BaseModel
    {
        private int _IdTipoAlojamiento;
        private string _DescripcionTipoAlojamiento;
        private decimal _NumIdConcepto;
        /// <summary>
        /// A plain bool. The class only stores it and does no rate calculation from it.
        /// </summary>
        private bool _TarifaPorHuesped;
        private string _UsuarioCrea;
        /// <summary>
        /// FechaCrea is required and defaults to DateTime.MinValue on a new instance. FechaModifica
        /// is nullable, so an unedited type has no change date.
        /// </summary>
        private DateTime _FechaCrea;
        private string _UsuarioModifica;
        private DateTime? _FechaModifica;

        public EvvaRex_Hotel_TipoAlojamiento()
        {
            // The collection is created empty so it can be filled without a null check. It is not
            // loaded by sqlite-net, since it is ignored.
            Merlin_BR_Mesas = new ObservableCollection<Merlin_BR_Mesas>();
        }
        public int IdTipoAlojamiento { get => _IdTipoAlojamiento; set => SetProperty(ref _IdTipoAlojamiento, value); }
        public string DescripcionTipoAlojamiento { get => _DescripcionTipoAlojamiento; set => SetProperty(ref _DescripcionTipoAlojamiento, value); }
        public decimal NumIdConcepto { get => _NumIdConcepto; set => SetProperty(ref _NumIdConcepto, value); }
        public bool TarifaPorHuesped { get => _TarifaPorHuesped; set => SetProperty(ref _TarifaPorHuesped, value); }
        public string UsuarioCrea { get => _UsuarioCrea; set => SetProperty(ref _UsuarioCrea, value); }
        public DateTime FechaCrea { get => _FechaCrea; set => SetProperty(ref _FechaCrea, value); }
        public string UsuarioModifica { get => _UsuarioModifica; set => SetProperty(ref _UsuarioModifica, value); }
        public DateTime? FechaModifica { get => _FechaModifica; set => SetProperty(ref _FechaModifica, value); }

        private ObservableCollection<Merlin_BR_Mesas> _Merlin_BR_Mesas;
        [SQLite.Ignore]
        public virtual ObservableCollection<Merlin_BR_Mesas> Merlin_BR_Mesas
        {
            get => _Merlin_BR_Mesas;
            set => SetProperty(ref _Merlin_BR_Mesas, value);

        }
    }
}
