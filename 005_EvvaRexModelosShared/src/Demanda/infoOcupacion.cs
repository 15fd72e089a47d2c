/*
 * Flat model of one record combining two document ids, two dates, two concept ids with their
 * descriptions, a contract id, contact details, an observation and a quantity. Every property
 * writes through BaseModel's SetProperty, and none is computed from another.
 */
using System;

namespace EvvaRex.Modelos.Shared.Demanda
{
    using Shared.Base;
    using System.ComponentModel.DataAnnotations;

    public class InfoOcupacion : BaseModel
    {
        /// <summary>
        /// The start and final document ids are separate strings; nothing here checks their order
        /// or that both are set.
        /// </summary>
        string _StrIdDocumento;
        public string StrIdDocumento
        {
            get { return _StrIdDocumento; }
            set { SetProperty(ref _StrIdDocumento,value); }
        }

        string _StrIdDocumentoFinal;
        public string StrIdDocumentoFinal
        {
            get { return _StrIdDocumentoFinal; }
            set { SetProperty(ref _StrIdDocumentoFinal,value); }
        }


        /// <summary>
        /// DatFechaEntrega is non-nullable and defaults to DateTime.MinValue. DatFehaRecogida is
        /// nullable, so only the second can hold null.
        /// </summary>
        DateTime _DatFechaEntrega;
        public DateTime DatFechaEntrega
        {
            get { return _DatFechaEntrega; }
            set { SetProperty(ref _DatFechaEntrega,value); }
        }

        DateTime? _DatFehaRecogida;
        public DateTime? DatFehaRecogida
        {
            get { return _DatFehaRecogida; }
            set { SetProperty(ref _DatFehaRecogida,value); }
        }
        

        /// <summary>
        /// Each id is paired with a description field, but the two are set separately and nothing
        /// here keeps them matching.
        /// </summary>
        decimal _NumIdConcepto;
        public decimal NumIdConcepto
        {
            get { return _NumIdConcepto; }
            set { SetProperty(ref _NumIdConcepto,value); }
        }

        string _StrDescripcionConcepto;
        public string StrDescripcionConcepto
        {
            get { return _StrDescripcionConcepto; }
            set { SetProperty(ref _StrDescripcionConcepto,value); }
        }

        /// <summary>
        /// Defaults to 0 until set, and the code does not tell that apart from a real id of 0.
        /// </summary>
        decimal _NumIdConceptoActivo;
        public decimal NumIdConceptoActivo
        {
            get { return _NumIdConceptoActivo; }
            set { SetProperty(ref _NumIdConceptoActivo,value); }
        }

        string _StrDescripcionConceptoActivo;
        public string StrDescripcionConceptoActivo
        {
            get { return _StrDescripcionConceptoActivo; }
            set { SetProperty(ref _StrDescripcionConceptoActivo,value); }
        }

        decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get { return _NumIdContrato; }
            set { SetProperty(ref _NumIdContrato,value); }
        }

        /// <summary>
        /// The contact fields are stored as given, with no formatting or validation in the setters.
        /// </summary>
        string _StrNitUsuario;
        public string StrNitUsuario
        {
            get { return _StrNitUsuario; }
            set { SetProperty(ref _StrNitUsuario,value); }
        }

        string _StrNombreUsuario;
        public string StrNombreUsuario
        {
            get { return _StrNombreUsuario; }
            set { SetProperty(ref _StrNombreUsuario,value); }
        }

        string _StrDireccion;
        public string StrDireccion
        {
            get { return _StrDireccion; }
            set { SetProperty(ref _StrDireccion,value); }
        }

        string _StrTelefono;
        public string StrTelefono
        {
            get { return _StrTelefono; }
            set { SetProperty(ref _StrTelefono,value); }
        }

        string _StrTeleFonoMoviltercero;
        public string StrTeleFonoMoviltercero
        {
            get { return _StrTeleFonoMoviltercero; }
            set { SetProperty(ref _StrTeleFonoMoviltercero,value); }
        }

        string _StrObservacionDocumento;
        public string StrObservacionDocumento
        {
            get { return _StrObservacionDocumento; }
            set { SetProperty(ref _StrObservacionDocumento,value); }
        }

        /// <summary>
        /// Decimal, so fractional quantities are kept exactly; defaults to 0.
        /// </summary>
        decimal _NumCantidad;
        public decimal NumCantidad
        {
            get { return _NumCantidad; }
            set { SetProperty(ref _NumCantidad,value); }
        }


    }
}
