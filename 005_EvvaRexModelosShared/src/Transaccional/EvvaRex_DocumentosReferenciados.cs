/*
 * Links two documents. DocumentoQueReferencia and DocumentoReferenciado hold their ids as strings,
 * IdTipoReferencia holds the kind of link, FechaBase holds an optional date, and BitEstadoAnulado
 * flags the link as annulled. Two references of type Merlin_MovimientoDocumentosFacturacion_Enc
 * and one to EvvaRex_DocumentosReferenciados_Tipos are marked SQLite.Ignore, so sqlite-net leaves
 * them out of the table. Values go through the base class's SetProperty. The ids and the object
 * references are separate fields, and nothing here keeps them in step.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_DocumentosReferenciados : BaseModel
    {
        private bool _BitEstadoAnulado;
        public bool BitEstadoAnulado
        {
            get => _BitEstadoAnulado;
            set => SetProperty(ref _BitEstadoAnulado, value);
        }

        private decimal _Id;
        public decimal Id
        {
            get => _Id;
            set => SetProperty(ref _Id, value);
        }

        private string _DocumentoQueReferencia;
        public string DocumentoQueReferencia
        {
            get => _DocumentoQueReferencia;
            set => SetProperty(ref _DocumentoQueReferencia, value);
        }

        private string _DocumentoReferenciado;
        public string DocumentoReferenciado
        {
            get => _DocumentoReferenciado;
            set => SetProperty(ref _DocumentoReferenciado, value);
        }

        /// <summary>
        /// Setting IdTipoReferencia neither loads nor changes the
        /// EvvaRex_DocumentosReferenciados_Tipos reference below.
        /// </summary>
        private int _IdTipoReferencia;
        public int IdTipoReferencia
        {
            get => _IdTipoReferencia;
            set => SetProperty(ref _IdTipoReferencia, value);
        }

        private DateTime? _FechaBase;
        public DateTime? FechaBase
        {
            get => _FechaBase;
            set => SetProperty(ref _FechaBase, value);
        }

        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [SQLite.Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value);
        }

        /// <summary>
        /// A second reference of the same type as the one above, with its own field, so assigning
        /// one leaves the other unchanged.
        /// </summary>
        private Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc1;
        [SQLite.Ignore]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc1
        {
            get => _Merlin_MovimientoDocumentosFacturacion_Enc1;
            set => SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc1, value);
        }

        private EvvaRex_DocumentosReferenciados_Tipos _EvvaRex_DocumentosReferenciados_Tipos;
        [SQLite.Ignore]
        public virtual EvvaRex_DocumentosReferenciados_Tipos EvvaRex_DocumentosReferenciados_Tipos
        {
            get => _EvvaRex_DocumentosReferenciados_Tipos;
            set => SetProperty(ref _EvvaRex_DocumentosReferenciados_Tipos, value);
        }
    }
}
