/*
 * Records one entry in a document log: a document key string with a version number, the time and
 * user, free-text observation and detail, and an optional decimal document id. Every property is a
 * stored column set through BaseModel.SetProperty, with no navigation or logic.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Log_Documentos : BaseModel
    {
    

		#region Propiedades

        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { this.SetProperty(ref _StrIdDocumento, value); }
        }

        private int _IdVersion;
        public int IdVersion
        {
            get { return _IdVersion; }
            set { this.SetProperty(ref _IdVersion, value); }
        }

        private DateTime _DatFecha;
        public DateTime DatFecha
        {
            get { return _DatFecha; }
            set { this.SetProperty(ref _DatFecha, value); }
        }

        private string _Usuario;
        public string Usuario
        {
            get { return _Usuario; }
            set { this.SetProperty(ref _Usuario, value); }
        }

        private string _Observacion;
        public string Observacion
        {
            get { return _Observacion; }
            set { this.SetProperty(ref _Observacion, value); }
        }

        private string _Detalle;
        public string Detalle
        {
            get { return _Detalle; }
            set { this.SetProperty(ref _Detalle, value); }
        }

        /// <summary>
        /// This is the only nullable value here, and null means no value was set, which is not the
        /// same as 0. When left unset, IdVersion falls back to 0 and DatFecha to DateTime.MinValue.
        /// </summary>
        private Nullable<decimal> _IdDoc;
        public Nullable<decimal> IdDoc
        {
            get { return _IdDoc; }
            set { this.SetProperty(ref _IdDoc, value); }
        }

		#endregion
}

}
