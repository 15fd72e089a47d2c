/*
 * Records one document annulment as flat values: a document id, an observation text, a date, the
 * users who authorise and generate it, and an IntIdArchivo value. Every setter goes through
 * BaseModel's SetProperty. No property is marked [Ignore] and none refers to another model, so
 * sqlite-net maps all six as columns.
 */
using EvvaRex.Modelos.Shared.Base;
using SQLite;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_MovimientoDocumentosFacturacion_Enc_DocsAnulados : BaseModel
    {

        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set
            {
                SetProperty(ref _StrIdDocumento, value, "StrIdDocumento");
            }
        }

        private string _StrObservacionDocumentoAnulado;
        public string StrObservacionDocumentoAnulado
        {
            get { return _StrObservacionDocumentoAnulado; }
            set
            {
                SetProperty(ref _StrObservacionDocumentoAnulado, value, "StrObservacionDocumentoAnulado");
            }
        }

        /// <summary>
        /// This is a non-nullable DateTime, so an instance that never had it assigned carries
        /// DateTime.MinValue rather than null.
        /// </summary>
        private DateTime _DatFechaDocumentoAnulado;
        public DateTime DatFechaDocumentoAnulado
        {
            get { return _DatFechaDocumentoAnulado; }
            set
            {
                SetProperty(ref _DatFechaDocumentoAnulado, value, "DatFechaDocumentoAnulado");
            }
        }

        private string _StrUsuarioAutoriza;
        public string StrUsuarioAutoriza
        {
            get { return _StrUsuarioAutoriza; }
            set
            {
                SetProperty(ref _StrUsuarioAutoriza, value, "StrUsuarioAutoriza");
            }
        }

        /// <summary>
        /// Despite its Int prefix this is a string, so the value is stored and compared as text.
        /// For example, "10" sorts before "9".
        /// </summary>
        private string _IntIdArchivo;
        public string IntIdArchivo
        {
            get { return _IntIdArchivo; }
            set
            {
                SetProperty(ref _IntIdArchivo, value, "IntIdArchivo");
            }
        }

        private string _StrUsuarioGenera;
        public string StrUsuarioGenera
        {
            get { return _StrUsuarioGenera; }
            set
            {
                SetProperty(ref _StrUsuarioGenera, value, "StrUsuarioGenera");
            }
        }

    }

}
