/*
 * Model of a remittance batch with a decimal id, a date and the decimal id of the receiving
 * third-party entity. It groups billing document headers in an in-memory collection, which the
 * constructor starts empty. The Ignore attribute keeps that collection out of the table, so
 * membership is not saved with this row.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using System.Collections.ObjectModel;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_RIPS_Remision : BaseModel
    {
        public EvvaRex_Salud_RIPS_Remision()
        {
            Merlin_MovimientoDocumentosFacturacion_Enc = new ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc>();
        }

        decimal _IdRemision;
        public decimal IdRemision
        {
            get { return _IdRemision; }
            set { SetProperty(ref _IdRemision, value); }
        }
        /// <summary>
        /// Not nullable, so an unset remittance reads DateTime.MinValue.
        /// </summary>
        DateTime _FechaRemision;
        public DateTime FechaRemision
        {
            get { return _FechaRemision; }
            set { SetProperty(ref _FechaRemision, value); }
        }
        decimal _IdTerceroEntidad;
        public decimal IdTerceroEntidad
        {
            get { return _IdTerceroEntidad; }
            set { SetProperty(ref _IdTerceroEntidad, value); }
        }
        /// <summary>
        /// This holds several headers, while EvvaRex_Salud_FevRips_Envio points at a single header.
        /// Neither class fills these references from stored ids.
        /// </summary>
        ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> _Merlin_MovimientoDocumentosFacturacion_Enc;
        [IgnoreAttribute]
        public virtual ObservableCollection<Merlin_MovimientoDocumentosFacturacion_Enc> Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }
    }
}
