/*
 * Holds one control record for sending documents: an id, a year, a document type string, the
 * current send id as a decimal, and an optional acknowledgement date.
 */
using EvvaRex.Modelos.Shared.Base;
using System;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class EvvaRex_FACE_SendControl : BaseModel
    {
        private int _Id;
        private int _Anio;
        private string _TipoDocumentoFace;
        private decimal _IdDeEnvioActual;
        private DateTime? _FechaAcuseRecibo;

        public int Id { get => _Id; set => SetProperty(ref _Id, value); }
        public int Anio { get => _Anio; set => SetProperty(ref _Anio, value); }
        public string TipoDocumentoFace { get => _TipoDocumentoFace; set => SetProperty(ref _TipoDocumentoFace, value); }
        public decimal IdDeEnvioActual { get => _IdDeEnvioActual; set => SetProperty(ref _IdDeEnvioActual, value); }
        /// <summary>
        /// Nullable, so a record can exist with no acknowledgement date; a new instance starts with
        /// null.
        /// </summary>
        public DateTime? FechaAcuseRecibo { get => _FechaAcuseRecibo; set => SetProperty(ref _FechaAcuseRecibo, value); }
    }
}
