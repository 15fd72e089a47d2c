/*
 * Records a subscriber by id, activation date, user and optional renewal date, and holds the
 * messages addressed to it in a collection that sqlite-net ignores. The constructor creates an
 * empty collection, but the message class leaves its back reference unset, so both sides have to
 * be linked by hand.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Messenger_SuscriptoresActivos : BaseModel
    {
        private string _GuidSuscriptor;
        public string GuidSuscriptor
        {
            get { return _GuidSuscriptor; }
            set { SetProperty(ref _GuidSuscriptor, value, "GuidSuscriptor"); }
        }
        private DateTime _FechaActivacion;
        public DateTime FechaActivacion
        {
            get { return _FechaActivacion; }
            set { SetProperty(ref _FechaActivacion, value, "FechaActivacion"); }
        }
        private string _Usuario;
        public string Usuario
        {
            get { return _Usuario; }
            set { SetProperty(ref _Usuario, value, "Usuario"); }
        }
        /// <summary>
        /// Nullable, so null stays distinct from any date, while the required FechaActivacion
        /// defaults to DateTime.MinValue.
        /// </summary>
        private DateTime? _FechaRenovacion;
        public DateTime? FechaRenovacion
        {
            get { return _FechaRenovacion; }
            set { SetProperty(ref _FechaRenovacion, value, "FechaRenovacion"); }
        }

        private ObservableCollection<Messenger_ColaDeMensajes> _Messenger_ColaDeMensajes;
        [Ignore]
        public virtual ObservableCollection<Messenger_ColaDeMensajes> Messenger_ColaDeMensajes
        {
            get { return _Messenger_ColaDeMensajes; }
            set { SetProperty(ref _Messenger_ColaDeMensajes, value, "Messenger_ColaDeMensajes"); }
        }

        public Messenger_SuscriptoresActivos()
        {
            Messenger_ColaDeMensajes = new ObservableCollection<Messenger_ColaDeMensajes>();
        }
    }
}
