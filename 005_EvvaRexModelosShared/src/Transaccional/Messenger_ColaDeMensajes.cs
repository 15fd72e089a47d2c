/*
 * Holds one queued message with its own id, subscriber and sender ids, text and scheduled date,
 * stored through sqlite-net except for the navigation property marked Ignore. The ids are plain
 * strings, so nothing here checks that they are valid GUIDs.
 */
using System;
using EvvaRex.Modelos.Shared.Base;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Messenger_ColaDeMensajes : BaseModel
    {
        private string _Guid;
        public string Guid
        {
            get { return _Guid; }
            set { SetProperty(ref _Guid, value, "Guid"); }
        }
        private string _GuidSuscriptor;
        public string GuidSuscriptor
        {
            get { return _GuidSuscriptor; }
            set { SetProperty(ref _GuidSuscriptor, value, "GuidSuscriptor"); }
        }
        private string _GuidEmisor;
        public string GuidEmisor
        {
            get { return _GuidEmisor; }
            set { SetProperty(ref _GuidEmisor, value, "GuidEmisor"); }
        }
        private string _Message;
        public string Message
        {
            get { return _Message; }
            set { SetProperty(ref _Message, value, "Message"); }
        }
        private DateTime _FechaProgramado;
        public DateTime FechaProgramado
        {
            get { return _FechaProgramado; }
            set { SetProperty(ref _FechaProgramado, value, "FechaProgramado"); }
        }
        /// <summary>
        /// No constructor sets this, so it is null until code links the subscriber object; it is
        /// not persisted, so GuidSuscriptor is the link that survives a save.
        /// </summary>
        private Messenger_SuscriptoresActivos _Messenger_SuscriptoresActivos;
        [Ignore]
        public virtual Messenger_SuscriptoresActivos Messenger_SuscriptoresActivos
        {
            get { return _Messenger_SuscriptoresActivos; }
            set { SetProperty(ref _Messenger_SuscriptoresActivos, value, "Messenger_SuscriptoresActivos"); }
        }

    }
}
