/*
 * Bindable model holding a document id and date, the generating user and date, a user name and a
 * module name. Every setter routes through the base class's SetProperty with its own backing
 * field, so assignments go through the base model's handling instead of writing the field
 * directly.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.DataRepository
{
    public class DummieInfo : BaseModel
    {
        private string _StrIdDocumento;
        /// <summary>
        /// Nullable, unlike DatFechaGenera, so a document date may be absent.
        /// </summary>
        private Nullable<DateTime> _DatFechaDocumento;
        private string _StrNombreUsuario;
        private string _StrUsuarioGenera;
        private DateTime _DatFechaGenera;
        private string _NombreModulo;

        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        public Nullable<DateTime> DatFechaDocumento
        {
            get { return _DatFechaDocumento; }
            set { SetProperty(ref _DatFechaDocumento, value); }
        }

        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { SetProperty(ref _StrNombreUsuario, value); }
        }
        public string StrUsuarioGenera
        {
            get { return _StrUsuarioGenera; }
            set { SetProperty(ref _StrUsuarioGenera, value); }
        }
        public DateTime DatFechaGenera
        {
            get { return _DatFechaGenera; }
            set { SetProperty(ref _DatFechaGenera, value); }
        }
        public string NombreModulo
        {
            get { return _NombreModulo; }
            set { SetProperty(ref _NombreModulo, value); }
        }

    }
}
