/*
 * Carries one document line for a concept together with contract ids, delivery and pickup dates, a
 * quantity and a user's contact text, as a bindable model whose setters all go through BaseModel's
 * SetProperty. The delivery date is a required DateTime while the pickup date is nullable, so code
 * can tell a line with no pickup date from one that has it by checking HasValue. Both flags are
 * plain bools and default to false.
 */
using System;
using EvvaRex.Modelos.Shared.Base;

namespace EvvaRex.Modelos.Shared.Transaccional
{
    public class Merlin_vw_RA_ActivosNoDisponibles : BaseModel
    {
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento, value, "StrIdDocumento"); }
        }
        private bool _BitAfectaDisponibleRentaActivo;
        public bool BitAfectaDisponibleRentaActivo
        {
            get { return _BitAfectaDisponibleRentaActivo; }
            set { SetProperty(ref _BitAfectaDisponibleRentaActivo, value, "BitAfectaDisponibleRentaActivo"); }
        }
        private bool _Bit_AF_Alquiler;
        public bool Bit_AF_Alquiler
        {
            get { return _Bit_AF_Alquiler; }
            set { SetProperty(ref _Bit_AF_Alquiler, value, "Bit_AF_Alquiler"); }
        }
        /// <summary>
        /// A non-nullable DateTime starts as DateTime.MinValue on a new object, so a missing
        /// delivery date shows up as year 1 rather than null.
        /// </summary>
        private DateTime _DatFechaEntrega;
        public DateTime DatFechaEntrega
        {
            get { return _DatFechaEntrega; }
            set { SetProperty(ref _DatFechaEntrega, value, "DatFechaEntrega"); }
        }
        /// <summary>
        /// The same spelling is used in the property, in the literal passed to SetProperty and in
        /// the matching property of the Total class, so a rename has to change all of them to keep
        /// them consistent.
        /// </summary>
        private DateTime? _DatFehaRecogida;
        public DateTime? DatFehaRecogida
        {
            get { return _DatFehaRecogida; }
            set { SetProperty(ref _DatFehaRecogida, value, "DatFehaRecogida"); }
        }
        private decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto, value, "NumIdConcepto"); }
        }
        private string _StrObservacionConcepto;
        public string StrObservacionConcepto
        {
            get { return _StrObservacionConcepto; }
            set { SetProperty(ref _StrObservacionConcepto, value, "StrObservacionConcepto"); }
        }
        /// <summary>
        /// Nullable while NumIdConcepto is not, so a row can carry a concept id with no second id;
        /// read it through HasValue, or through GetValueOrDefault, which gives 0.
        /// </summary>
        private decimal? _NumIdConceptoActivo;
        public decimal? NumIdConceptoActivo
        {
            get { return _NumIdConceptoActivo; }
            set { SetProperty(ref _NumIdConceptoActivo, value, "NumIdConceptoActivo"); }
        }
        private string _StrDescripcionConceptoActivo;
        public string StrDescripcionConceptoActivo
        {
            get { return _StrDescripcionConceptoActivo; }
            set { SetProperty(ref _StrDescripcionConceptoActivo, value, "StrDescripcionConceptoActivo"); }
        }
        /// <summary>
        /// NumContratoNumero and NumIdContrato are two separate decimals, and nothing here derives
        /// one from the other.
        /// </summary>
        private decimal _NumContratoNumero;
        public decimal NumContratoNumero
        {
            get { return _NumContratoNumero; }
            set { SetProperty(ref _NumContratoNumero, value, "NumContratoNumero"); }
        }
        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato, value, "NumIdContrato"); }
        }
        /// <summary>
        /// The name, phone and address fields are free text with no format check, and StrTelefono
        /// and StrTeleFonoMoviltercero are independent strings.
        /// </summary>
        private string _StrNitUsuario;
        public string StrNitUsuario
        {
            get { return _StrNitUsuario; }
            set { SetProperty(ref _StrNitUsuario, value, "StrNitUsuario"); }
        }
        private string _StrNombreUsuario;
        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { SetProperty(ref _StrNombreUsuario, value, "StrNombreUsuario"); }
        }
        private string _StrTelefono;
        public string StrTelefono
        {
            get { return _StrTelefono; }
            set { SetProperty(ref _StrTelefono, value, "StrTelefono"); }
        }
        private string _StrDireccion;
        public string StrDireccion
        {
            get { return _StrDireccion; }
            set { SetProperty(ref _StrDireccion, value, "StrDireccion"); }
        }
        /// <summary>
        /// Non-nullable here, so an unset quantity reads as 0, whereas the Total class declares
        /// NumCantidad as decimal? and can hold null.
        /// </summary>
        private decimal _NumCantidad;
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad, value, "NumCantidad"); }
        }
        private decimal _NumIdTransaccion;
        public decimal NumIdTransaccion
        {
            get { return _NumIdTransaccion; }
            set { SetProperty(ref _NumIdTransaccion, value, "NumIdTransaccion"); }
        }
        private string _StrTeleFonoMoviltercero;
        public string StrTeleFonoMoviltercero
        {
            get { return _StrTeleFonoMoviltercero; }
            set { SetProperty(ref _StrTeleFonoMoviltercero, value, "StrTeleFonoMoviltercero"); }
        }
        private string _StrObservacionDocumento;
        public string StrObservacionDocumento
        {
            get { return _StrObservacionDocumento; }
            set { SetProperty(ref _StrObservacionDocumento, value, "StrObservacionDocumento"); }
        }
    }
}
