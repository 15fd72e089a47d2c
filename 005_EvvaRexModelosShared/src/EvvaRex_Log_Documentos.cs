/*
 * Holds one entry that ties a document id and an integer version to a date, a user name and a
 * free-text detail, each set through the base class's SetProperty.
 */
#nullable disable
using System;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared
{
    public class EvvaRex_Log_Documentos : BaseModel
    {
        private string _strIdDocumento;
        public string StrIdDocumento
        {
            get => _strIdDocumento;
            set => SetProperty(ref _strIdDocumento, value);
        }

        /// <summary>
        /// An int that defaults to 0, so an entry built without assigning it reports version 0.
        /// </summary>
        private int _idVersion;
        public int IdVersion
        {
            get => _idVersion;
            set => SetProperty(ref _idVersion, value);
        }

        private DateTime _datFecha;
        public DateTime DatFecha
        {
            get => _datFecha;
            set => SetProperty(ref _datFecha, value);
        }

        private string _usuario;
        public string Usuario
        {
            get => _usuario;
            set => SetProperty(ref _usuario, value);
        }

        private string _detalle;
        public string Detalle
        {
            get => _detalle;
            set => SetProperty(ref _detalle, value);
        }
    }
}
