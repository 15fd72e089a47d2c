/*
 * Summary of one document: its ids in several forms, number, dates, voided flag, contract, the
 * third party and module it belongs to, control mode, collection warehouse, totals and free text.
 * Tercero and Modulo are nested summaries that are set as whole objects, and Totales is an
 * EngineTotals, the same type the purchase import uses. Some values appear twice: NumIdContrato
 * here and on Tercero, StrModoControlDocumental here and on Modulo, and the module id here as the
 * Modules enum and inside Modulo as an int. Nothing in this class keeps these pairs equal, so the
 * code that fills it must.
 */
using EvvaRex.Modelos.Shared.Base;
using EvvaRex.Modelos.Shared.Enums;
using System;

namespace EvvaRex.Modelos.Shared.Engine
{
    public class ResumenDocumento : BaseModel
    {
        private decimal _Id;
        public decimal Id
        {
            get
            {
                return _Id;
            }
            set
            {
                SetProperty(ref _Id, value);
            }
        }

        /// <summary>
        /// Document id as text. StrIdDocumentoFinal, StrIdDocumentoFactura and IdDoc are further
        /// string ids stored separately, and Id and IntIdDocumento are numeric ones.
        /// </summary>
        private string _StrIdDocumento;
        public string StrIdDocumento
        {
            get
            {
                return _StrIdDocumento;
            }
            set
            {
                SetProperty(ref _StrIdDocumento, value);
            }
        }

        private string _StrIdDocumentoFinal;
        public string StrIdDocumentoFinal
        {
            get => _StrIdDocumentoFinal;
            set => SetProperty(ref _StrIdDocumentoFinal, value);
        }

        /// <summary>
        /// Footer discount percentage as given. It is not worked out from Totales.
        /// </summary>
        private decimal _PorcentajeDescuentoPiePagina;
        public decimal PorcentajeDescuentoPiePagina
        {
            get => _PorcentajeDescuentoPiePagina;
            set => SetProperty(ref _PorcentajeDescuentoPiePagina, value);
        }

        private string _StrIdDocumentoFactura;
        public string StrIdDocumentoFactura
        {
            get => _StrIdDocumentoFactura;
            set => SetProperty(ref _StrIdDocumentoFactura, value);
        }

        private string _IdDoc;
        public string IdDoc
        {
            get => _IdDoc;
            set => SetProperty(ref _IdDoc, value);
        }

        /// <summary>
        /// Defaults to false, so a summary built without setting it reads as not voided.
        /// </summary>
        private bool _BitEstadoAnulado;
        public bool BitEstadoAnulado
        {
            get
            {
                return _BitEstadoAnulado;
            }
            set
            {
                SetProperty(ref _BitEstadoAnulado, value);
            }
        }


        private decimal _NumIdContrato;
        public decimal NumIdContrato
        {
            get
            {
                return _NumIdContrato;
            }
            set
            {
                SetProperty(ref _NumIdContrato, value);
            }
        }

        /// <summary>
        /// Third-party summary. It also holds a NumIdContrato of its own, which is separate from
        /// the one on this class.
        /// </summary>
        private ResumenDocumentoTercero _Tercero;
        public ResumenDocumentoTercero Tercero
        {
            get
            {
                return _Tercero;
            }
            set
            {
                SetProperty(ref _Tercero, value);
            }
        }

        private ResumenDocumentoModulo _Modulo;
        public ResumenDocumentoModulo Modulo
        {
            get
            {
                return _Modulo;
            }
            set
            {
                SetProperty(ref _Modulo, value);
            }
        }

        private int _IntIdDocumento;
        public int IntIdDocumento
        {
            get
            {
                return _IntIdDocumento;
            }
            set
            {
                SetProperty(ref _IntIdDocumento, value);
            }
        }

        private decimal _NumDocumentoNumero;
        public decimal NumDocumentoNumero
        {
            get
            {
                return _NumDocumentoNumero;
            }
            set
            {
                SetProperty(ref _NumDocumentoNumero, value);
            }
        }

        /// <summary>
        /// Both dates are non-nullable, so an unset date reads as DateTime.MinValue.
        /// </summary>
        private DateTime _DatFechaDocumento;
        public DateTime DatFechaDocumento
        {
            get
            {
                return _DatFechaDocumento;
            }
            set
            {
                SetProperty(ref _DatFechaDocumento, value);
            }
        }

        private DateTime _DatFechaVencimiento;
        public DateTime DatFechaVencimiento
        {
            get
            {
                return _DatFechaVencimiento;
            }
            set
            {
                SetProperty(ref _DatFechaVencimiento, value);
            }
        }

        private string _StrModoControlDocumental;
        public string StrModoControlDocumental
        {
            get
            {
                return _StrModoControlDocumental;
            }
            set
            {
                SetProperty(ref _StrModoControlDocumental, value);
            }
        }

        /// <summary>
        /// Nullable, so a document with no collection warehouse keeps null here instead of 0.
        /// </summary>
        private int? _IntIdbodegaAcopio;
        public int? IntIdbodegaAcopio
        {
            get
            {
                return _IntIdbodegaAcopio;
            }
            set
            {
                SetProperty(ref _IntIdbodegaAcopio, value);
            }
        }

        /// <summary>
        /// Typed as the Modules enum, while ResumenDocumentoModulo.IntIdModulo is a plain int, so
        /// moving a value between them takes a cast.
        /// </summary>
        private Modules _IntIdModulo;
        public Modules IntIdModulo
        {
            get
            {
                return _IntIdModulo;
            }
            set
            {
                SetProperty(ref _IntIdModulo, value);
            }
        }

        private EngineTotals _Totales;
        public EngineTotals Totales
        {
            get
            {
                return _Totales;
            }
            set
            {
                SetProperty(ref _Totales, value);
            }
        }

        /// <summary>
        /// Purchase reference, observation and cash register name are optional text and stay null
        /// until set.
        /// </summary>
        private string _StrDocReferenciaCompras;
        public string StrDocReferenciaCompras
        {
            get => _StrDocReferenciaCompras;
            set => SetProperty(ref _StrDocReferenciaCompras, value);
        }

        private string _StrObservacionDocumento;
        public string StrObservacionDocumento
        {
            get => _StrObservacionDocumento;
            set => SetProperty(ref _StrObservacionDocumento, value);
        }

        private string _NombreCaja;
        public string NombreCaja
        {
            get => _NombreCaja;
            set => SetProperty(ref _NombreCaja, value);
        }
    }
}
