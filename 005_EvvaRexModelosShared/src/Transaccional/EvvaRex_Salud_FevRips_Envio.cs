/*
 * Model of one scheduled submission for a billing document, identified by IdEnvio and
 * StrIdDocumento. It tracks progress through three bool flags, two int status codes and text
 * fields for the generated JSON payload, the response and logs. Dates split into a required
 * scheduled date and a nullable sent date. The document header object is Ignore-marked and starts
 * null, so only StrIdDocumento is stored.
 */
using EvvaRex.Modelos.Shared.Base;
using System;
using System.ComponentModel.DataAnnotations.Schema;
using SQLite;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_Salud_FevRips_Envio : BaseModel
    {
        decimal _IdEnvio;
        public decimal IdEnvio
        {
            get { return _IdEnvio; }
            set { SetProperty(ref _IdEnvio, value); }
        }
        string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value); }
        }
        DateTime _FechaProgramado;
        public DateTime FechaProgramado
        {
            get { return _FechaProgramado; }
            set { SetProperty(ref _FechaProgramado, value); }
        }
        /// <summary>
        /// Null until a send is recorded. FechaProgramado has no such null state and reads
        /// DateTime.MinValue if never set.
        /// </summary>
        DateTime? _FechaEnviado;
        public DateTime? FechaEnviado
        {
            get { return _FechaEnviado; }
            set { SetProperty(ref _FechaEnviado, value); }
        }
        /// <summary>
        /// Generado, Enviado and Aprobado are set independently. This class does not stop Aprobado
        /// being true while Enviado is false, for example, so readers should not assume the flags
        /// form a sequence.
        /// </summary>
        bool _Generado;
        public bool Generado
        {
            get { return _Generado; }
            set { SetProperty(ref _Generado, value); }
        }
        bool _Enviado;
        public bool Enviado
        {
            get { return _Enviado; }
            set { SetProperty(ref _Enviado, value); }
        }
        bool _Aprobado;
        public bool Aprobado
        {
            get { return _Aprobado; }
            set { SetProperty(ref _Aprobado, value); }
        }
        /// <summary>
        /// EstadoEnvio and Status are separate ints whose values are not defined here. Both default
        /// to 0.
        /// </summary>
        int _EstadoEnvio;
        public int EstadoEnvio
        {
            get { return _EstadoEnvio; }
            set { SetProperty(ref _EstadoEnvio, value); }
        }
        int _Status;
        public int Status
        {
            get { return _Status; }
            set { SetProperty(ref _Status, value); }
        }
        string _JsonRips;
        public string JsonRips
        {
            get { return _JsonRips; }
            set { SetProperty(ref _JsonRips, value); }
        }
        string _Response;
        public string Response
        {
            get { return _Response; }
            set { SetProperty(ref _Response, value); }
        }
        string _StatusLog;
        public string StatusLog
        {
            get { return _StatusLog; }
            set { SetProperty(ref _StatusLog, value); }
        }
        string _Detalle;
        public string Detalle
        {
            get { return _Detalle; }
            set { SetProperty(ref _Detalle, value); }
        }
        Merlin_MovimientoDocumentosFacturacion_Enc _Merlin_MovimientoDocumentosFacturacion_Enc;
        [IgnoreAttribute]
        public virtual Merlin_MovimientoDocumentosFacturacion_Enc Merlin_MovimientoDocumentosFacturacion_Enc
        {
            get { return _Merlin_MovimientoDocumentosFacturacion_Enc; }
            set { SetProperty(ref _Merlin_MovimientoDocumentosFacturacion_Enc, value); }
        }
    }
}
